/*
 * Login contract: save an account, test a name and password pair, or test whether a name exists.
 */
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Ilogin
    {
        void save(login l);
        bool isExist(login l);
        bool checkUserName(string n);



    }
}
