/*
 * Adds, lists, finds, updates, deletes and price-filters clothing rows through its own
 * Database1Entities3 context, saving after each change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class clothesUpdate :Iclothes
    {
        Database1Entities3 db = new Database1Entities3();

        public void addClothes(clothing l)
        {
            db.clothings.Add(l);
            db.SaveChanges();
        }

        public List<clothing> getList()
        {
            return db.clothings.ToList();
        }

        public void deleteClothes(int id)
        {
            clothing c = db.clothings.Find(id);
            // An unknown id removes nothing, so SaveChanges then has no change to write.
            if (c != null)
                db.clothings.Remove(c);
            db.SaveChanges();
        }

        public clothing findClothes(int id)
        {
            return db.clothings.Find(id);
        }

        public void updateClothes(int id, clothing l1)
        {
            // The found row is tracked by the context, so setting its fields and calling
            // SaveChanges writes them; an unknown id makes c null and throws.
            clothing c = db.clothings.Find(id);
            c.itemNum = l1.itemNum;
            c.desc = l1.desc;
            c.price = l1.price;
            c.image = l1.image;
            db.SaveChanges();
        }

        public List<clothing> getRangeList(int min, int max)
        {
            // Both bounds are inclusive, and the filter runs in the database query.
            var range = from x in db.clothings
                        where x.price >= min && x.price <= max
                        select x;
            return range.ToList();
        }
    }
}
