/*
 * Mobile repository over its own context; each write method saves at once instead of batching.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class mobileUpdate:Imobile
    {
        private Database1Entities3 db = new Database1Entities3();
        public void addMobile(mobile l)
        {
            db.mobiles.Add(l);
            db.SaveChanges();
        }
        public List<mobile> getList()
        {
            return db.mobiles.ToList();
        }
        /// <summary>
        /// Removes the row only if Find returns one; SaveChanges then writes the delete, or
        /// nothing.
        /// </summary>
        public void deleteMobile(int id)
        {
            mobile m = db.mobiles.Find(id);
            if (m != null)
                db.mobiles.Remove(m);
            db.SaveChanges();
        }
        public mobile findMobile(int id)
        {
            return db.mobiles.Find(id);
        }
        /// <summary>
        /// Copies itemNum, desc, price and image onto the tracked row; if the id is unknown, the
        /// null row makes the first copy throw.
        /// </summary>
        public void updateMobile(int id,mobile l1)
        {

            mobile l = db.mobiles.Find(id);

            l.itemNum = l1.itemNum;
            l.desc = l1.desc;
            l.price = l1.price;
            l.image = l1.image;

            db.SaveChanges();

        }
        /// <summary>
        /// Inclusive range: with min 200 and max 300, prices 200 to 300 match, and a null price
        /// never does.
        /// </summary>
        public List<mobile> getRangeList(int min,int max)
        {
            return db.mobiles.Where(x => x.price >= min && x.price <= max).ToList();
        }
    }
}
