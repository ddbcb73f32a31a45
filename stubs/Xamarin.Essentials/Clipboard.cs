// Stand-in for Xamarin.Essentials.Clipboard: keeps the text as the phone's clipboard does.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        static string text;

        public static Task SetTextAsync(string value)
        {
            text = value;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }
}
