// Stand-in for Xamarin.Essentials.Share: prints what the share sheet would be handed.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title} | {request.Subject} | {request.Text}");
            return Task.CompletedTask;
        }
    }

    public class ShareRequestBase
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// Lacks the library's Uri property and its constructors.
    /// </summary>
    public class ShareTextRequest : ShareRequestBase
    {
        public string Subject { get; set; }
        public string Text { get; set; }
    }
}
