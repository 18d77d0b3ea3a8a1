/*
 * Checks a downloaded file by comparing its MD5 hex digest with the expected one, ignoring letter
 * case.
 */
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Util;

namespace Dial.Weltarel.Updater.Impl
{
    internal class UpdateValidator
    {
        public async Task<bool> ValidateDownload(string filePath, string checkSumMd5)
        {
            var fileCheckSum = await GetCheckSumMd5(filePath);
            // A null expected checksum throws NullReferenceException here.
            return fileCheckSum.ToLower().Equals(checkSumMd5.ToLower());
        }

        public Task<string> GetCheckSumMd5(string filePath)
        {
            var hashCalc = new HashCalc();
            return hashCalc.GetCheckSumMd5(filePath);
        }
    }
}
