/*
 * Desktop storage contract; desktopUpdate implements it with an Entity Framework context and
 * inclusive price bounds in getRangeList.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Idesktop
    {
        void addDesktop(desktop l);
        List<desktop> getList();
        void deleteDesktop(int id);
        desktop findDesktop(int id);
        void updateDesktop(int id, desktop l);
        List<desktop> getRangeList(int min,int max);
    }
}
