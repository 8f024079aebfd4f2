/*
 * Contract for the admin product operations; AdminRepository implements it and AdminController
 * receives it through Ninject.
 */
using System.Collections.Generic;
using System.Web;

namespace eadp1.Models
{
    public interface IAdminRepository
    {
        void delete(int id = 0);

        List<Product> showAdminHome();

        void add(Product p);

        void editSave(Product p);

        List<Product> showMen();

        List<Product> showWomen();

    }
}
