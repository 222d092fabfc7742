/*
 * Works out the effective permission of an account on a forum by combining forum inheritance with
 * account-group inheritance. For every account and permission, it takes the direct setting from
 * the DaoPermissionQuery snapshot, climbing forum parents while the setting is NotSet. It then
 * folds the requested permission's values for the account and its ancestor groups through
 * CoverPermission, where Denied beats Granted and Granted beats NotSet. Each read rebuilds the
 * whole matrix and reads t_Groups again.
 */
using System.Collections.Generic;
using JaldaTec.GrantFrameworks;

namespace AccessGrant
{
    public class PermissionQuery : IPermissionQuery<int, int, int>
    {
        IPermissionQuery<int, int, int> query;
        DataService dataService;

        public PermissionQuery()
        {
            query = DaoPermissionQuery.Init();
            dataService = DataService.GetData();
        }

        public PermissionSet this[int obj, int account, int per]
        { 
            get
            {
                IList<int> accountList = ListAccount();
                IList<int> permissionList = ListPermission();
                IMatrix<PermissionSet, int, int> matrix = new DicMatrix();
                foreach (int acc in accountList)
                {
                    foreach (int permission in permissionList)
                    {
                        PermissionSet t_p = query[obj, acc, permission];
                        int current_obj = obj;
                        // The climb stops at the first Granted or Denied, or after looking up
                        // forum 0. For example, if forum 7 has no row and its parent 3 has a
                        // granted row, the result is Granted.
                        while (t_p == PermissionSet.NotSet && current_obj != 0)
                        {
                            current_obj = GetParentObjId(current_obj);
                            t_p = query[current_obj, acc, permission];
                        }

                        matrix[acc, permission] = t_p;
                    }
                }

                Dictionary<int, PermissionSet> accDic = new Dictionary<int, PermissionSet>();
                // Every account listed gets an entry; a permission missing from the permissions
                // table reads as NotSet.
                foreach (int accountId in ListAccount())
                {
                    accDic[accountId] = matrix[accountId, per];
                }

                PermissionSet current_p = PermissionSet.NotSet;

                // The list holds the account itself first, then its ancestor groups. Ids that are
                // not in the accounts table have no entry and are skipped.
                IList<int> parents = ListParentAccountId(account);

                foreach (int p in parents)
                {
                    if (accDic.ContainsKey(p))
                    {
                        current_p = CoverPermission(current_p, accDic[p]);
                    }
                }

                return current_p;
            } 
        }

        /// <summary>
        /// The fold gives Denied if any value is Denied, otherwise Granted if any is Granted,
        /// otherwise NotSet, so the order of parents does not change the result. For example,
        /// NotSet, Granted, Denied folds to Granted and then to Denied.
        /// </summary>
        private PermissionSet CoverPermission(PermissionSet target, PermissionSet newSet)
        {
            switch (target)
            { 
                case PermissionSet.NotSet:
                    return newSet;
                case PermissionSet.Granted:
                    {
                        switch (newSet)
                        { 
                            case PermissionSet.NotSet:
                                return PermissionSet.Granted;
                            case PermissionSet.Granted:
                                return PermissionSet.Granted;
                            case PermissionSet.Denied:
                                return PermissionSet.Denied;
                            default:
                                return PermissionSet.Granted;
                        }
                    }
                case PermissionSet.Denied:
                    return PermissionSet.Denied;
                default:
                    return PermissionSet.NotSet;
            }
        }

        public int GetParentObjId(int id)
        {
            return dataService.GetForumParentId(id);
        }

        /// <summary>
        /// Creates a new DataService on each call, so t_Groups is read again every time.
        /// </summary>
        public IList<int> ListParentAccountId(int id)
        {
            return DataService.GetData().ListAccountId(id);
        }

        public IList<int> ListObject()
        {
            return query.ListObject();
        }

        public IList<int> ListAccount()
        {
            return query.ListAccount();
        }

        public IList<int> ListPermission()
        {
            return query.ListPermission();
        }

        public IList<Permission> ListPermissions()
        {
            // The cast holds because the constructor always sets query from
            // DaoPermissionQuery.Init.
            return ((DaoPermissionQuery)query).ListPermissions();
        }
    }
}
