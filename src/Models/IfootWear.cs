/*
 * Footwear storage contract, implemented by footWearUpdate, whose getRangeList keeps items priced
 * from min to max inclusive.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface IfootWear
    {

        void addFootWear(footWear l);
        List<footWear> getList();
        void deleteFootWear(int id);
        footWear findFootWear(int id);
        void updateFootWear(int id, footWear l);
        List<footWear> getRangeList(int min,int max);
    }
}
