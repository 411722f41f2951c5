/*
 * Stores logins with hashed passwords and checks names and passwords against the logins table
 * through its own context.
 */
using System.Linq;
using System.Web;
using System.Web.Helpers;

namespace onlineShoppingStore.Models
{
    public class loginAdd:Ilogin
    {
        private Database1Entities3 db = new Database1Entities3();
        /// <summary>
        /// Overwrites the caller's password with its hash before saving, so the object passed in
        /// holds the hash afterwards.
        /// </summary>
        public void save(login l)
        {
            l.password = Crypto.HashPassword(l.password);
            db.logins.Add(l);
            db.SaveChanges();
        }
        /// <summary>
        /// Rows for the name are loaded with ToList first because Crypto.VerifyHashedPassword
        /// cannot run in SQL; the result is true if any row's password matches.
        /// </summary>
        public bool isExist(login l)
        {
            // A password saved before passwords were hashed (anything but the 68 characters of a hash) is compared as it stands.
            login a = db.logins.Where(x => x.user == l.user).ToList()
                .FirstOrDefault(x => x.password.Length == 68 ? Crypto.VerifyHashedPassword(x.password, l.password) : x.password == l.password);
            if (a != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when at least one login row has this user value.
        /// </summary>
        public bool checkUserName(string n)
        {

            if (db.logins.Where(x => x.user == n).Any())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
