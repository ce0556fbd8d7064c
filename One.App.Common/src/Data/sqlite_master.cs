/*
 * Maps rows of SQLite's built-in schema table; the lower-case property names match its column
 * names.
 */
using One.App.Common.Data.Models;
using SQLite.Net.Async;

namespace One.App.Common.Data
{
    internal class sqlite_master
    {
        public string name { get; set; }
        public string rootpage { get; set; }
        public string sql { get; set; }
        public string tbl_name { get; set; }
        public string type { get; set; }
    }
}
