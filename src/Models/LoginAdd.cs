using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class loginAdd:Ilogin
    {
        private Database1Entities3 db = new Database1Entities3();
        public void save(login l)
        {
            db.logins.Add(l);
            db.SaveChanges();
        }
        public bool isExist(login l)
        {
            login a = db.logins.FirstOrDefault(x => x.user == l.user && x.password == l.password);
            if (a != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool checkUserName(string n)
        {

            IQueryable<login> a = db.logins.Where(x => x.user == n);
            if (a.Any())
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
