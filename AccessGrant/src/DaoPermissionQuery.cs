/*
 * Loads the permission-set, account, forum and permission tables once when an instance is built,
 * and answers every later lookup from those in-memory copies, so database changes made afterwards
 * are not seen by that instance. The id lists for accounts, forums and permissions are built from
 * the loaded tables right after loading. The indexer scans the permission-set rows for an exact
 * forum, account and permission match and turns its boolean column into Granted or Denied. If no
 * row matches, it returns NotSet.
 */
using System;
using System.Collections.Generic;
using JaldaTec.GrantFrameworks;
using System.Data;

namespace AccessGrant
{
    public class DaoPermissionQuery : IPermissionQuery<int, int, int>
    {
        DataTable dt_set;
        DataTable dt_account;
        DataTable dt_object;
        DataTable dt_per;

        List<int> accountList;
        List<int> objectList;
        List<int> perList;

        /// <summary>
        /// The constructor has no access modifier, so it is private and instances come only from
        /// Init. The four tables must be filled before the Init*List calls, because those calls
        /// read the rows.
        /// </summary>
        DaoPermissionQuery()
        {
            dt_set = DataService.FillTable("SELECT * FROM t_PermissionSets");
            dt_account = DataService.FillTable("SELECT * FROM t_Accounts");
            dt_object = DataService.FillTable("SELECT * FROM t_Forums");
            dt_per = DataService.FillTable("SELECT * FROM t_Permissions");

            InitAccountList();
            InitObjectList();
            InitPermissionList();
 
        }

        private void InitAccountList()
        {
            accountList = new List<int>();

            foreach (DataRow dr in dt_account.Rows)
            {
                accountList.Add((int)dr["AccountId"]);
            }
        }

        private void InitObjectList()
        {
            objectList = new List<int>();

            foreach (DataRow dr in dt_object.Rows)
            {
                objectList.Add((int)dr["ForumId"]);
            }
        }

        private void InitPermissionList()
        {
            perList = new List<int>();

            foreach (DataRow dr in dt_per.Rows)
            {
                perList.Add((int)dr["PermissionId"]);
            }
        }

        public static DaoPermissionQuery Init()
        {
            return new DaoPermissionQuery();
        }

        public PermissionSet this[int obj, int user, int per]
        {
            get 
            {
                // This is a linear scan in table order, so when several rows share the same forum,
                // account and permission, the first one decides. Each test is object equality on
                // the boxed column value, so it matches only when the column holds an Int32 equal
                // to the argument.
                foreach (DataRow dr in dt_set.Rows)
                {
                    if (dr["ForumId"].Equals(obj) && dr["AccountId"].Equals(user) && dr["PermissionId"].Equals(per))
                    {
                        if ((bool)dr["PermissionSet"])
                        {
                            return PermissionSet.Granted;
                        }
                        else
                        {
                            return PermissionSet.Denied;
                        }
                    }
                }

                return PermissionSet.NotSet;
            }
        }

        /// <summary>
        /// Returns the list instance built at construction, not a copy, so every caller shares it.
        /// </summary>
        public IList<int> ListObject()
        {
            return objectList;
        }

        public IList<int> ListAccount()
        {
            return accountList;
        }

        public IList<int> ListPermission()
        {
            return perList;
        }

        /// <summary>
        /// Builds a new list on each call, pairing each id with its Permission column. The local
        /// perList hides the field of the same name.
        /// </summary>
        public IList<Permission> ListPermissions()
        {
            List<Permission> perList = new List<Permission>();
            Permission per;
            foreach (DataRow dr in dt_per.Rows)
            {
                per = new Permission();
                per.PermissionId = (int)dr["PermissionId"];
                per.PermissionName = (string)dr["Permission"];
                perList.Add(per);
            }

            return perList;
        }
        
    }


}
