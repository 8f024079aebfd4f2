/*
 * Contract for storing a newly registered user, bound to UserRepository.
 */
using System.Web;

namespace eadp1.Models
{
    public interface IUserRepository
    {
        void save(User u);
    }
}
