/*
 * Report contract: add one report row or read all of them.
 */
using System.Collections.Generic;
using System.Web;

namespace onlineShoppingStore.Models
{
    public interface Ireport
    {
        void addReport(report r);
        List<report> getList();
    }
}
