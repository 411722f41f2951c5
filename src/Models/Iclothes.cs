/*
 * Contract for clothing storage: add, list, find, update and delete by id, plus getRangeList
 * taking min and max integers.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Iclothes
    {
        void addClothes(clothing l);
        List<clothing> getList();
        void deleteClothes(int id);
        clothing findClothes(int id);
        void updateClothes(int id, clothing l);
        List<clothing> getRangeList(int min, int max);
    }
}
