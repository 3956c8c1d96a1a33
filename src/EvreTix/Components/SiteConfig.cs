using System.Configuration;

namespace EvreTix.Components
{
    public class SiteConfig
    {
        public static SiteOption SiteOption
        {
            // A new object on each get. Its properties read appSettings every time they are used.
            get { return new SiteOption(); }
        }
    }
    /// <summary>The site's settings, from Web.config's appSettings</summary>
    public class SiteOption
    {
        public string UploadDir
        {
            // Null when appSettings has no UploadDir key.
            get { return ConfigurationManager.AppSettings["UploadDir"]; }
        }
        /// <summary>The extensions a file may be uploaded with, joined by '|'</summary>
        public string UploadFileExts
        {
            get { return ConfigurationManager.AppSettings["UploadFileExts"]; }
        }
    }
}
