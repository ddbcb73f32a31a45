// The start: the app on the stand-in phone, its main page printed as the phone shows it, then sleep.
using System;
using System.Linq;
using Xamarin.Forms;

namespace X_Ugaritic.AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            var app = AndroidHost.Start();
            var page = ((NavigationPage)app.MainPage).CurrentPage;
            Console.WriteLine($"== {page.Title} ({App._mySettings.sprache})");
            foreach (var item in page.ToolbarItems)
                Console.WriteLine($"[{item.Order}] {item.Text}");
            Console.WriteLine(page.FindByName<Label>("Lbl_welcome").Text);
            Console.WriteLine(page.FindByName<Label>("Lbl_welcomeText").Text);
            app.SendSleep();
        }
    }
}
