/*
 * Plain holder that pairs a provision's version number and name with its list of table names; the
 * constructor stores the list reference it is given.
 */
using System.Collections.Generic;

namespace TorviDex
{
    class ProvisionTables
    {
        public ProvisionTables(int ProvisionVersion, string ProvisionName, List<string> TableNames)
        {
            this.ProvisionVersion = ProvisionVersion;
            this.ProvisionName = ProvisionName;
            this.TableNames = TableNames;
        }

        public int ProvisionVersion { get; set; }
        public string ProvisionName { get; set; }
        public List<string> TableNames { get; set; }
    }
}
