namespace JaldaTec.GrantFrameworks
{
    /// <summary>
    /// A two-dimensional table of T, read and written by its x and y keys.
    /// </summary>
    public interface IMatrix<T, TX, TY>
    {
        T this[TX x, TY y] { get; set; }
    }
}
