using System;
using System.IO;
using System.Security.Cryptography;
using Dial.Weltarel.Data.Model.Base;

namespace Dial.Weltarel.Data.Extensions
{
    /// <summary>
    ///     Erweiterungsmethoden eines Datei Objekts.
    /// </summary>
    public static class FileExtensions
    {
        #region Methods

        /// <summary>
        ///     Berechnet ein Md5 Hash der angehegener Datei.
        /// </summary>
        /// <param name="file">Datei</param>
        /// <returns>Md5 Hash der Datei.</returns>
        public static string CalculateMd5Hash(this IFile file)
        {
            // Shares the hashing path with the IFileBinary overload so both produce identical
            // strings.
            return GetMd5Hash(file.Content);
        }

        /// <summary>
        ///     Berechnet ein Md5 Hash der angehegener Datei.
        /// </summary>
        /// <param name="file">Datei</param>
        /// <returns>Md5 Hash der Datei.</returns>
        public static string CalculateMd5Hash(this IFileBinary file)
        {
            return GetMd5Hash(file.Content);
        }

        /// <summary>
        ///     Berechnet ein Md5 Hash des angehegenen byte Arrays.
        /// </summary>
        /// <param name="byteArray">ByteArray, für das der MD5 Hash erstellt werden soll.</param>
        /// <returns>Md5 Hash des angehegenen byte Arrays.</returns>
        private static string GetMd5Hash(byte[] byteArray)
        {
            // Null content yields an empty string instead of a hash, so callers must expect an
            // empty result; an empty array still gets a real hash.
            if(byteArray == null)
            {
                return string.Empty;
            }

            // The MD5 instance is disposable, so it is created per call and released afterwards.
            using(var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(byteArray);
                // BitConverter gives uppercase pairs joined by dashes; stripping dashes and
                // lowercasing yields 32 lowercase hex characters.
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
            }
        }
        #endregion
    }
}
