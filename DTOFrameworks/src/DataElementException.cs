using System;

namespace DTOFrameworks
{
    /// <summary>
    /// Thrown when a data element cannot give, take or convert a value.
    /// </summary>
    public class DataElementException : Exception
    {
        public DataElementException(string message)
            : base(message)
        {
        }

        public DataElementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
