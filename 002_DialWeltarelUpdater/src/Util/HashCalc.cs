/*
 * Hashes a whole file with MD5, SHA1 or SHA512 on a started task and formats the digest as
 * lowercase hex; each public method only picks the algorithm, and the shared ComputeHash does the
 * reading and formatting.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;


namespace Dial.Weltarel.Updater.Util
{
    /// <summary>
    /// Compute validation hash for any file
    /// </summary>
    public class HashCalc
    {
        /// <summary>
        /// Keep the dash separator between the bytes of the hash
        /// For example, if set to false, the hash should look like:
        /// a5bc81930e028261
        /// If set to true the same hash will look like:
        /// a5-bc-81-93-0e-02-82-61
        /// </summary>
        public bool KeepHashDelimiter { get; set; }

        /// <summary>
        /// Compute the MD5 hash of the given file
        /// </summary>
        public Task<string> GetCheckSumMd5(string filePath)
        {
            // Each call creates a new algorithm instance, so concurrent calls share no hash state.
            return Task.Factory.StartNew(() => ComputeHash(MD5.Create(), filePath));
        }

        /// <summary>
        /// Compute the SHA1 hash of the given file
        /// </summary>
        public Task<string> GetCheckSumSha1(string filePath)
        {
            return Task.Factory.StartNew(() => ComputeHash(SHA1.Create(), filePath));
        }

        /// <summary>
        /// Compute the SHA512 hash of the given file
        /// </summary>
        public Task<string> GetCheckSumSha512(string filePath)
        {
            return Task.Factory.StartNew(() => ComputeHash(SHA512.Create(), filePath));
        }

        /// <summary>
        /// Compute the hash of a given file
        /// </summary>
        protected string ComputeHash(HashAlgorithm hashAlgorithm, string filePath)
        {
            // Disposes the passed-in algorithm as well as the file stream once the digest is read,
            // so callers must not reuse it.
            using (hashAlgorithm)
            using (var filestream = File.OpenRead(filePath))
            {
                // BitConverter yields uppercase pairs such as A5-BC; lowering gives a5-bc, and
                // without the delimiter option it becomes a5bc.
                var hash = BitConverter.ToString(hashAlgorithm.ComputeHash(filestream)).ToLower();
                return KeepHashDelimiter ? hash : hash.Replace("-", string.Empty);
            }
        }
    }
}
