// Stand-in for the Android system resources of Xamarin.Forms: no system styles.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_Ugaritic.AndroidHost
{
    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
