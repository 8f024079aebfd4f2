/*
 * Contract for category listings and a single product lookup by id, bound to ProductRepository.
 */
using System.Collections.Generic;
using System.Web;

namespace eadp1.Models
{
    public interface IProductRepository
    {
        List<Product> showMen();

        List<Product> showWomen();

        Product showDetail(int i);
    }
}
