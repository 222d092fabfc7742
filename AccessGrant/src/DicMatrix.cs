/*
 * Stores PermissionSet values for integer pairs in a dictionary keyed by the string "x_y". A pair
 * that was never set reads as the enum's default value.
 */
using System.Collections.Generic;
using JaldaTec.GrantFrameworks;

namespace AccessGrant
{
    public class DicMatrix : IMatrix<PermissionSet, int, int>
    {
        Dictionary<string, PermissionSet> dic;

        public DicMatrix()
        {
            dic = new Dictionary<string, PermissionSet>(); 
        }

        public PermissionSet this[int x, int y]
        {
            get
            {
                string key = GetKey(x, y);
                // Reading a pair that was never set gives NotSet.
                PermissionSet result;
                dic.TryGetValue(key, out result);
                return result;
            }
            set
            {
                string key = GetKey(x, y);
                // Setting a pair again overwrites its earlier value.
                dic[key] = value;
            }
        }

        private string GetKey(int x, int y)
        {
            // For example, (3, 12) gives "3_12". The separator keeps (1, 23) and (12, 3) apart as
            // "1_23" and "12_3".
            return x + "_" + y;
        }
    }
}
