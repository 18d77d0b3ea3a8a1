/*
 * Progress snapshot passed to the caller; TotalBytes stays null when the response does not report
 * its length.
 */
namespace Dial.Weltarel.Updater.Model
{
    public class DownloadProgressArgs
    {
        public long BytesTransferred { get; set; }
        public long? TotalBytes { get; set; }

        public DownloadProgressArgs(long bytesTransferred, long? totalBytes)
        {
            BytesTransferred = bytesTransferred;
            TotalBytes = totalBytes;
        }
    }
}
