using System.ComponentModel.DataAnnotations;
using System.Web;

namespace eadp1.Models
{
    public class UserRepository : IUserRepository
    {
        public void save(User user1)
        {
            using (var db = new Database1Entities1())
            {
                db.Users.Add(user1);
                db.SaveChanges();
            }
        }
    }
}
