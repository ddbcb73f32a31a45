using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace X_Ugaritic
{
    public class XStorage
    {       // Read-Write Datei-Handling

        // Lese Ableitung der gesuchte Datei aus Embedded
        internal static Task<T> GetEmbeddedXML<T>(string file)
        {
            // The match is case-insensitive and by substring, and the first matching manifest name
            // wins. The file argument needs to be specific enough to pick one resource.
            file = file.ToLower();
            var assembly = typeof(App).GetTypeInfo().Assembly;
            var resourceName = assembly.GetManifestResourceNames().Where(f => f.ToLower().Contains(file)).FirstOrDefault();
            Stream stream = assembly.GetManifestResourceStream(resourceName);


            try { using (TextReader reader = new StreamReader(stream))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    // Deserialisation runs synchronously. The result is only wrapped in a finished
                    // task.
                    return Task.FromResult((T)serializer.Deserialize(reader)); // async
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is handed on in the task, so awaiting it throws.
                return Task.FromException<T>(ex);
            }
        }

        // XMl Methoden erfordern List<T> - Listen
        // SparArt Datei handling
        internal static Task WriteXML<T>(string file, T content)
        {
            var serializer = new XmlSerializer(typeof(T));
            // FileMode.Create overwrites any existing file with the same name.
            using (Stream stream = new FileStream(file, FileMode.Create))
            {
                serializer.Serialize(stream, content);
                return Task.FromResult<object>(null);
            }
        }

        /// <summary>
        /// The argument is the XML text itself, not a file path.
        /// </summary>
        internal static Task<T> ReadStoredXML<T>(string file)
        {
            var serializer = new XmlSerializer(typeof(T));
            try
            { 
                using (StringReader reader=new StringReader(file)) 
                {
                    return Task.FromResult((T)serializer.Deserialize(reader)); // async
                }
            }
            catch (Exception ex)
            {   
                // A parse failure is handed on in the task, so awaiting it throws.
                return Task.FromException<T>(ex);
            }
        }

        //  *.txt Handling ===
        internal static Task<string> ReadStorageFile(string localFilename)
        {
            // The platform-specific IFileHelper service resolves the local path.
            string localFn = DependencyService.Get<IFileHelper>().GetLocalFilePath(localFilename);
            if ( File.Exists(localFn))
            {
                return Task.FromResult(File.ReadAllText(localFn));
            }
            // A missing file yields the marker "**no*data", so the caller keeps its text.
            return Task.FromResult("**no*data");
        }

        internal static Task<bool> WriteStorageFile(string data, string localFilename)
        {   
            string localFn = DependencyService.Get<IFileHelper>().GetLocalFilePath(localFilename);

            // Any existing file is replaced completely.
            File.WriteAllText(localFn, data);
            return Task.FromResult(true);
        }

        internal static string SerializeJson<T>(T data)
        {
            return JsonConvert.SerializeObject(data);
        }

        internal static T DeserializeJson<T>(string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
