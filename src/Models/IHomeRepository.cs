/*
 * Contract supplying the home page's product list, bound to HomeRepository per request.
 */
using System.Collections.Generic;
using System.Web;

namespace eadp1.Models
{
    public interface IHomeRepository
    {
        List<Product> showHome();

    }
}
