using System;

namespace App.Interop
{
    /// <summary>
    /// File download complete event arguments.
    ///
    /// It encapsulates the properties corresponding to a file download complete event.
    /// </summary>
    public sealed class DownloadCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set only through private setters in the constructor, so an instance
        /// never changes after construction.
        /// </summary>
        private bool downloadResult;
        private Exception exceptionObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadCompletedEventArgs" /> class.
        /// </summary>
        /// <param name="downloadResult">if set to <c>true</c>, the file download was successful.</param>
        /// <param name="exceptionObject">The exception that occurred during the download, if any.</param>
        public DownloadCompletedEventArgs(bool downloadResult, Exception exceptionObject = null)
        {
            DownloadResult = downloadResult;
            ExceptionObject = exceptionObject;
        }

        /// <summary>
        /// Gets a value indicating whether the file download was successful or not.
        /// </summary>
        /// <value><c>true</c> if the file download was successful; otherwise, <c>false</c>.</value>
        public bool DownloadResult
        {
            get
            {
                return downloadResult;
            }

            private set
            {
                downloadResult = value;
            }
        }

        /// <summary>
        /// Gets a the exception object, if any error has occurred during the process of file download.
        /// </summary>
        /// <value>The exception object; <c>null</c>, if no exception occurred.</value>
        public Exception ExceptionObject
        {
            // Handlers should check for null before using the exception, since null is the
            // documented value when no error occurred.
            get
            {
                return exceptionObject;
            }

            private set
            {
                exceptionObject = value;
            }
        }
    }
}
