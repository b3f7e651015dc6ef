using System;
using System.IO;
using System.Linq;
using System.Web;

namespace myMovieStore.Models
{
    // Uploads are saved under a new name of their own, so that none overwrites another, and only with the extensions given.
    public static class UploadName
    {
        public static readonly string[] Videos = { ".mp4", ".m4v", ".webm", ".ogv", ".ogg", ".mov", ".mkv", ".avi" };
        public static readonly string[] Images = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        // A new name with the file's own extension, or null where that extension is not one of these.
        public static string For(HttpPostedFileBase file, string[] extensions)
        {
            string extension = Path.GetExtension(file.FileName).ToLowerInvariant();
            return extensions.Contains(extension) ? Guid.NewGuid().ToString("N") + extension : null;
        }
    }
}
