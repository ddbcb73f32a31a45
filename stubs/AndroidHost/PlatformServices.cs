// Stand-in for the Android platform services of Xamarin.Forms: the calling thread is the main thread,
// named font sizes are Android's, and nothing is drawn.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_Ugaritic.AndroidHost
{
    public class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Runs the action at once on the caller; Android's version posts it to the main looper for
        /// later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>
        /// Throws; the library's version calls back at each interval while the callback returns
        /// true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => Console.WriteLine($"[browser] {uri}");

        public void QuitApplication() { }
    }
}
