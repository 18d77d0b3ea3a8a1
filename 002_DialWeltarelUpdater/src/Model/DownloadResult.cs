/*
 * Outcome of a download: where the file was saved and whether its MD5 matched the metadata.
 */
namespace Dial.Weltarel.Updater.Model
{
    public class DownloadResult
    {
        public string LocalFilePath { get; set; }
        public bool IsValid { get; set; }

        public DownloadResult(string localFilePath, bool isValid)
        {
            LocalFilePath = localFilePath;
            IsValid = isValid;
        }
    }
}
