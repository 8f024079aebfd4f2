/*
 * Product entity stored and listed by the repositories. price and type are nullable so an empty
 * form field binds as null and fails Required, instead of silently becoming zero.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace eadp1.Models
{
    [MetadataType(typeof(MetadataProduct))]   
    public class Product
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string brandName { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public Nullable<int> price { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public Nullable<int> type { get; set; }

        [Required(ErrorMessage = "Field must contain a value")]
        public string imgLink { get; set; }
    }
}
