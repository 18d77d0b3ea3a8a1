/*
 * Default updater that passes metadata retrieval to UpdateDownloader and, after each download,
 * hands the saved file to UpdateValidator for an MD5 check against the metadata.
 */
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Abstract;
using Dial.Weltarel.Updater.Model;

namespace Dial.Weltarel.Updater.Impl
{
    public class AppUpdater : IAppUpdater
    {
        private readonly UpdateDownloader _updateDownloader;
        private readonly UpdateValidator _updateValidator;

        public AppUpdater()
        {
            _updateDownloader = new UpdateDownloader();
            _updateValidator = new UpdateValidator();
        }

        public async Task<UpdateInfo> GetUpdateInfo(string url)
        {
            return await _updateDownloader.GetUpdateInfo(url);
        }

        /// <summary>
        /// Validation starts only after the download finishes. A checksum mismatch does not throw;
        /// it is returned as IsValid false along with the saved path.
        /// </summary>
        public async Task<DownloadResult> DownloadUpdate(UpdateInfo updateInfo, DownloadOptions downloadOptions)
        {
            var filePath = await _updateDownloader.GetUpdate(updateInfo, downloadOptions);
            var isValid = await _updateValidator.ValidateDownload(filePath, updateInfo.CheckSumMd5);

            return new DownloadResult(filePath, isValid);
        }
    }
}
