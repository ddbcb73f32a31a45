// Stand-in for Xamarin.Essentials.Launcher: prints the address that the browser would open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.CompletedTask;
        }
    }
}
