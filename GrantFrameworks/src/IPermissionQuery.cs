using System.Collections.Generic;

namespace JaldaTec.GrantFrameworks
{
    /// <summary>
    /// Answers the permission setting of an account on an object, and lists the three axes.
    /// </summary>
    public interface IPermissionQuery<TObject, TAccount, TPermission>
    {
        PermissionSet this[TObject obj, TAccount account, TPermission permission] { get; }

        IList<TObject> ListObject();

        IList<TAccount> ListAccount();

        IList<TPermission> ListPermission();
    }
}
