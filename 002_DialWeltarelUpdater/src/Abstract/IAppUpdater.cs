/*
 * Contract for fetching update metadata from a URL, then downloading and verifying the described
 * file.
 */
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Model;

namespace Dial.Weltarel.Updater.Abstract
{
    public interface IAppUpdater
    {
        Task<UpdateInfo> GetUpdateInfo(string url);
        Task<DownloadResult> DownloadUpdate(UpdateInfo updateInfo, DownloadOptions downloadOptions);
    }
}
