/*
 * Footwear repository over its own context, saving after each add, delete or update so every call
 * stands alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class footWearUpdate:IfootWear
    {
        private Database1Entities3 db = new Database1Entities3();
        public void addFootWear(footWear l)
        {
            db.footWears.Add(l);
            db.SaveChanges();
        }
        public List<footWear> getList()
        {
            return db.footWears.ToList();
        }
        public void deleteFootWear(int id)
        {
            footWear d = db.footWears.Find(id);
            if (d != null)
                db.footWears.Remove(d);
            db.SaveChanges();
        }
        /// <summary>
        /// Find first checks rows this context already tracks, then queries, and returns null when
        /// no row has the id.
        /// </summary>
        public footWear findFootWear(int id)
        {
            return db.footWears.Find(id);
        }
        /// <summary>
        /// Only itemNum, desc, price and image are copied onto the found row; a null from Find
        /// makes the first assignment throw.
        /// </summary>
        public void updateFootWear(int id, footWear l1)
        {

            footWear l = db.footWears.Find(id);

            l.itemNum = l1.itemNum;
            l.desc = l1.desc;
            l.price = l1.price;
            l.image = l1.image;

            db.SaveChanges();

        }
        /// <summary>
        /// Keeps prices from min to max inclusive, e.g. min 50 and max 50 returns only rows priced
        /// exactly 50; null prices never match.
        /// </summary>
        public List<footWear> getRangeList(int min, int max)
        {
            return db.footWears.Where(x => x.price >= min && x.price <= max).ToList();
        }
    }
}
