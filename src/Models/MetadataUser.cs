/*
 * Buddy class for User's validation: email and password are required here, and name, which has no
 * attribute here, is still required by User itself.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace eadp1.Models
{
    public class MetadataUser
    {
        public int Id { get; set; }
        public string name { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string email { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string password { get; set; }
    }
}
