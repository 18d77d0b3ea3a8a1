/*
 * Turns an assembly's CodeBase URI into a local path and derives its folder and bare file name
 * from it; both helpers depend on GetAssemblyFilePath.
 */
using System.IO;
using System.Reflection;

namespace Dial.Weltarel.Updater.Util
{
    public static class AssemblyPathExtensions
    {
        /// <summary>
        /// Finds the file path of the assembly file. Always returns the path without the file: protocol, even if Assembly.CodeBase returns it.
        /// </summary>
        public static string GetAssemblyFilePath(this Assembly assembly)
        {
            string codeBase = assembly.CodeBase;
            // UriBuilder parses the URI so that only its path part is kept and the scheme is
            // dropped.
            var uri = new System.UriBuilder(codeBase);
            // The path is still URL-escaped, so %20 must be turned back into a space before file
            // APIs can use it.
            var path = System.Uri.UnescapeDataString(uri.Path);
            return path;
        }

        /// <summary>
        /// Finds the file path of the directory containing the assembly file.
        /// </summary>
        public static string GetAssemblyFolder(this Assembly assembly)
        {
            var path = assembly.GetAssemblyFilePath();
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Finds the file name, without its extension, of the assembly file.
        /// </summary>
        public static string GetAssemblyFileNameWithoutExtension(this Assembly assembly)
        {
            var path = assembly.GetAssemblyFilePath();
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
