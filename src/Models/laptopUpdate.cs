/*
 * Laptop repository over its own context; every add, delete and update saves immediately.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class laptopUpdate:Ilaptop
    {
        private Database1Entities3 db = new Database1Entities3();
        public void addLaptop(laptop l)
        {
            db.laptops.Add(l);
            db.SaveChanges();
        }
        public List<laptop> getList()
        {
            return db.laptops.ToList();
        }
        /// <summary>
        /// SaveChanges runs even when no row matched, and then writes nothing.
        /// </summary>
        public void deleteLaptop(int id)
        {
            laptop d = db.laptops.Find(id);
            if (d != null)
                db.laptops.Remove(d);
            db.SaveChanges();
        }
        public laptop findLaptop(int id)
        {
            return db.laptops.Find(id);
        }
        /// <summary>
        /// Change tracking picks up the four copied fields, including price_; an unknown id leaves
        /// Find's result null, so the first assignment throws.
        /// </summary>
        public void updateLaptop(int id, laptop l1)
        {

            laptop l = db.laptops.Find(id);

            l.itemNum = l1.itemNum;
            l.desc = l1.desc;
            l.price_ = l1.price_;
            l.image = l1.image;

            db.SaveChanges();

        }
        /// <summary>
        /// Filters on price_ with both bounds included; rows whose price_ is null fall outside
        /// every range.
        /// </summary>
        public List<laptop> getRangeList(int min, int max)
        {
            return db.laptops.Where(x => x.price_ >= min && x.price_ <= max).ToList();
        }
    }
}
