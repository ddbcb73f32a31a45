using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace X_Ugaritic.Tests
{
    // Starts the app on the stand-in phone, each test with a fresh private folder
    static class Phone
    {
        public static string Home;

        public static App StartFresh()
        {
            Home = Path.Combine(Path.GetTempPath(), "xug-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            return Restart();
        }

        // a second start, after a first one whose settings were changed as given and saved on sleep
        public static App StartWith(Action<AppSettings> saved)
        {
            var app = StartFresh();
            saved(App._mySettings);
            app.SendSleep();
            return Restart();
        }

        // a new start of the app on the same phone
        public static App Restart()
        {
            // a new process has no topics loaded yet
            App._info = null;
            AndroidHost.AndroidHost.Dialogs.Clear();
            AndroidHost.AndroidHost.Answers.Clear();
            return AndroidHost.AndroidHost.Start();
        }

        // the page on top of the main NavigationPage
        public static Page Top(App app) => ((NavigationPage)app.MainPage).CurrentPage;

        // a toolbar item, by its x:Name or its text
        public static void Tap(Page page, string toolbarItem) =>
            ((IMenuItemController)(page.FindByName<ToolbarItem>(toolbarItem) ?? page.ToolbarItems.Single(t => t.Text == toolbarItem))).Activate();

        // the elements of type T below root, in the order of the page
        public static IEnumerable<T> All<T>(Xamarin.Forms.Element root) =>
            ((IElementController)root).LogicalChildren.SelectMany(e => (e is T t ? new[] { t } : new T[0]).Concat(All<T>(e)));

        // the texts of the labels in a list's rows, row by row
        public static List<string[]> Rows(ListView list) =>
            ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>().Select(c => All<Label>(c.View).Select(l => l.Text).ToArray()).ToList();

        // a finger on a view with a tap gesture
        public static void Touch(View view) =>
            view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

        // what the stand-ins print while the action runs
        public static string Printed(Action action)
        {
            var printed = new StringWriter();
            var console = Console.Out;
            Console.SetOut(printed);
            try { action(); }
            finally { Console.SetOut(console); }
            return printed.ToString();
        }

        // a key of the writing pad, by its Latin name
        public static void Key(Page pad, string key) =>
            ((IButtonController)pad.FindByName<Grid>("Grd_Tastatur").Children.OfType<Button>().Single(b => b.ClassId == key)).SendClicked();
    }
}
