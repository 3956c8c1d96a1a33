/*
 * Creates the folder at path together with any missing parent folders; an existing folder is kept.
 */
using System.IO;
using System.Web;

namespace EvreTix.Common
{
    public class FileSystemObject
    {
        public static void CreateFileFolder(string path, HttpContext context)
        {
            Directory.CreateDirectory(path);
        }
    }
}
