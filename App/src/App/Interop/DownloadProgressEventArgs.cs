using System;

namespace App.Interop
{
    /// <summary>
    /// Download progress change event arguments.
    ///
    /// It encapsulates the properties related to a download progress change event.
    /// </summary>
    public sealed class DownloadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored exactly as given; nothing checks that they are non-negative or
        /// that bytesReceived stays at or below totalBytes.
        /// </summary>
        private readonly long bytesReceived;
        private readonly long totalBytes;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadProgressEventArgs" /> class.
        /// </summary>
        /// <param name="bytesReceived">The received file download size in bytes.</param>
        /// <param name="totalBytes">The remote file size in bytes.</param>
        public DownloadProgressEventArgs(long bytesReceived, long totalBytes)
        {
            // A percentage derived from these values, such as 512 of 2048 bytes giving 25, needs a
            // guard for a totalBytes of zero.
            this.bytesReceived = bytesReceived;
            this.totalBytes = totalBytes;
        }

        /// <summary>
        /// Gets the received file download size in bytes.
        /// </summary>
        /// <value>The size of the received file.</value>
        public long BytesReceived
        {
            get
            {
                return bytesReceived;
            }
        }

        /// <summary>
        /// Gets the remote file size in bytes.
        /// </summary>
        /// <value>The size of the remote file.</value>
        public long TotalBytes
        {
            get
            {
                return totalBytes;
            }
        }
    }
}
