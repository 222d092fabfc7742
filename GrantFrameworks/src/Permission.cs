/*
 * Holds a permission's numeric id and its display name.
 */
namespace JaldaTec.GrantFrameworks
{
    public class Permission
    {
        public int PermissionId { get; set; }

        public string PermissionName { get; set; }
    }
}
