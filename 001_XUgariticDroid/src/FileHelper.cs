/*
 * Registered with DependencyService through the assembly attribute, it answers IFileHelper on
 * Android by joining a file name onto the Personal special folder.
 */
using System;
using System.IO;
using Xamarin.Forms;
using X_Ugaritic.Droid;

[assembly: Dependency(typeof(FileHelper))]
namespace X_Ugaritic.Droid
{
    // Lokale Dateien liegen im privaten Ordner der App
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(path, filename);
        }
    }
}
