/*
 * Mobile storage contract; mobileUpdate implements it, and its getRangeList includes both the min
 * and the max price.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Imobile
    {
        void addMobile(mobile l);
        List<mobile> getList();
        void deleteMobile(int id);
        mobile findMobile(int id);
        void updateMobile(int id, mobile l);
        List<mobile> getRangeList(int min,int max);
    }
}
