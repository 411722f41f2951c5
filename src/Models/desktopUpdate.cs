/*
 * Desktop repository over its own context; each write calls SaveChanges at once, so every call is
 * a separate save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class desktopUpdate:Idesktop
    {
        private Database1Entities3 db = new Database1Entities3();
        public void addDesktop(desktop l)
        {
            db.desktops.Add(l);
            db.SaveChanges();
        }
        public List<desktop> getList()
        {
            return db.desktops.ToList();
        }
        /// <summary>
        /// An unknown id removes nothing, and SaveChanges then has no changes to write.
        /// </summary>
        public void deleteDesktop(int id)
        {
            desktop d = db.desktops.Find(id);
            if (d != null)
                db.desktops.Remove(d);
            db.SaveChanges();
        }
        public desktop findDesktop(int id)
        {
            return db.desktops.Find(id);
        }
        /// <summary>
        /// Copies four fields onto the tracked row and saves, ignoring l1.Id; for an unknown id
        /// Find returns null and the first assignment throws.
        /// </summary>
        public void updateDesktop(int id, desktop l1)
        {

            desktop l = db.desktops.Find(id);

            l.itemNum = l1.itemNum;
            l.desc = l1.desc;
            l.price = l1.price;
            l.image = l1.image;

            db.SaveChanges();

        }
        /// <summary>
        /// Bounds are inclusive: with min 100 and max 500, prices 100 and 500 stay and 501 is
        /// dropped.
        /// </summary>
        public List<desktop> getRangeList(int min, int max)
        {
            return db.desktops.Where(x => x.price >= min && x.price <= max).ToList();
        }
    }
}
