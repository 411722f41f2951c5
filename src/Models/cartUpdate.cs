/*
 * Keeps cart rows in the database through its own Database1Entities3 context, which is created
 * with the instance. Each add method looks the product up by key with Find, copies its fields into
 * a new cart row with a fixed type label, and saves at once. getList and removeList work on every
 * row in the table.
 */
using onlineShoppingStore.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


namespace onlineShoppingStore.Models
{
    public class cartUpdate : Icart
    {
        Database1Entities3 db = new Database1Entities3();

        public List<cart> getList()
        {
            return db.carts.ToList();
        }
        public void removeList()
        {
            // Each removal is saved on its own, so a failure midway leaves the earlier rows
            // deleted.
            List<cart> l1 = getList();
            foreach (cart c in l1)
            {
                db.carts.Remove(c);
                db.SaveChanges();
            }
        }

        public void addMobileToCart(String user, int id)
        {
            // Find returns null for an unknown id, and reading m.Id then throws
            // NullReferenceException.
            mobile m = db.mobiles.Find(id);
            cart c = new cart();
            c.user = user;
            // The cart row takes the product's key as its own Id, and productId holds the
            // product's item number.
            c.Id = m.Id;
            c.productId = m.itemNum;
            c.price = m.price;
            c.productNmae = m.desc;
            c.productType = "Mobile";
            db.carts.Add(c);
            db.SaveChanges();
        }
        public void addDesktopToCart(String user, int id)
        {
            desktop d = db.desktops.Find(id);
            cart c = new cart();
            c.user = user;
            c.Id = d.Id;
            c.productId = d.itemNum;
            c.price = d.price;
            c.productNmae = d.desc;
            c.productType = "Desktop";
            db.carts.Add(c);
            db.SaveChanges();
        }
        public void addClothesToCart(String user, int id)
        {
            clothing clothes = db.clothings.Find(id);
            cart c = new cart();
            c.user = user;
            c.Id = clothes.Id;
            c.productId = clothes.itemNum;
            c.price = clothes.price;
            c.productNmae = clothes.desc;
            c.productType = "Clothes";
            db.carts.Add(c);
            db.SaveChanges();

        }
        public void addLaptopToCart(String user, int id)
        {
            laptop l = db.laptops.Find(id);
            cart c = new cart();
            c.user = user;
            c.Id = l.Id;
            c.productId = l.itemNum;
            // Laptops keep their price in price_.
            c.price = l.price_;
            c.productNmae = l.desc;
            c.productType = "Laptop";
            db.carts.Add(c);
            db.SaveChanges();
        }
        public void addFootWearToCart(String user, int id)
        {
            footWear f = db.footWears.Find(id);
            cart c = new cart();
            c.user = user;
            c.Id = f.Id;
            c.productId = f.itemNum;
            c.price = f.price;
            c.productNmae = f.desc;
            // Type labels are fixed strings, one per method; this one contains a space.
            c.productType = "Foot Wear";
            db.carts.Add(c);
            db.SaveChanges();
        }
    }
}
