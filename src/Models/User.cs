/*
 * Account entity with name, email and password all required at binding; password holds the typed
 * text on registration and the Crypto hash once saved.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace eadp1.Models
{
    [MetadataType(typeof(MetadataUser))]
    public class User
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string name { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string email { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string password { get; set; }
    }
}
