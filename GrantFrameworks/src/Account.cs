namespace JaldaTec.GrantFrameworks
{
    /// <summary>
    /// A user or a group that permissions are set for.
    /// </summary>
    public class Account
    {
        public int AccountId { get; set; }

        public string AccountName { get; set; }
    }
}
