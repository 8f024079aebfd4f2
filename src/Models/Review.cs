using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace eadp1.Models
{
    public class Review
    {
        public int Id { get; set; }

        public string name { get; set; }
    }
}
