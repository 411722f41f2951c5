/*
 * Declares cart operations: getList of cart rows, removeList, and one add method per product kind,
 * each given a user string and an int id.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Icart
    {
        List<cart> getList();
        void removeList();
        void addMobileToCart(string user,int id);
        void addDesktopToCart(string user, int id);
        void addClothesToCart(string user, int id);
        void addLaptopToCart(string user, int id);
        void addFootWearToCart(string user, int id);
    }
}
