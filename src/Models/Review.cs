/*
 * Simple entity holding an Id and a name, with no validation attributes.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace eadp1.Models
{
    public class Review
    {
        public int Id { get; set; }

        public string name { get; set; }
    }
}
