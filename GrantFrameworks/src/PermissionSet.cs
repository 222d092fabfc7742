namespace JaldaTec.GrantFrameworks
{
    /// <summary>
    /// A permission's setting for an account on an object: not set, granted or denied.
    /// </summary>
    public enum PermissionSet
    {
        NotSet,
        Granted,
        Denied
    }
}
