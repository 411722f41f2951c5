/*
 * Report repository over its own context: addReport inserts and saves immediately, and getList
 * reads every report row into a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace onlineShoppingStore.Models
{
    public class reportUpdate : Ireport
    {
        private Database1Entities3 db = new Database1Entities3();
        public void addReport(report r)
        {
            db.reports.Add(r);
            db.SaveChanges();
        }
        public List<report> getList()
        {
            return db.reports.ToList();
        }
    }
}
