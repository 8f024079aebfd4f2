/*
 * Replaces the user's password with its Crypto.HashPassword hash, which login later verifies, then
 * inserts the user through a context opened just for this call.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Helpers;

namespace eadp1.Models
{
    public class UserRepository : IUserRepository
    {
        public void save(User user1)
        {
            using (var db = new Database1Entities1())
            {
                user1.password = Crypto.HashPassword(user1.password);
                db.Users.Add(user1);
                db.SaveChanges();
            }
        }
    }
}
