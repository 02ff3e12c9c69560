using System;

namespace FendaTor.MindPad.DataModel.Persistance
{
    public partial class StorageException : Exception
    {
        /// <summary>
        /// Keeps the underlying failure as InnerException when wrapping a lower-level error.
        /// </summary>
        public StorageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
