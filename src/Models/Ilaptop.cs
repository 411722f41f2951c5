/*
 * Laptop storage contract; laptopUpdate implements it and filters getRangeList on the price_
 * column, with both bounds included.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Ilaptop
    {
        void addLaptop(laptop l);
        List<laptop> getList();
        void deleteLaptop(int id);
        laptop findLaptop(int id);
        void updateLaptop(int id, laptop l);
        List<laptop> getRangeList(int min,int max);
    }
}
