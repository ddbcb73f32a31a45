// Stand-in for the Android deserializer of Xamarin.Forms: keeps Application.Properties in the file
// PropertyStore.forms in the app's private folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace X_Ugaritic.AndroidHost
{
    public class PropertyStore : IDeserializer
    {
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PropertyStore.forms");

        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(null);
            // An unreadable file throws here; the Xamarin.Forms deserializer catches such errors
            // and answers null.
            using (var stream = File.OpenRead(FilePath))
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(FilePath))
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }
}
