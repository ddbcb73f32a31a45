// Stand-in for the Android platform (Xamarin.Forms.Platform.Android and the phone): it shows the app's pages
// in the order a phone does, answers its dialogs and keeps its properties. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_Ugaritic.AndroidHost
{
    public static class AndroidHost
    {
        // Every dialog shown, as printed: title | message | buttons
        public static readonly List<string> Dialogs = new List<string>();
        // The labels the user presses in the next dialogs; with none, an alert's accept button and an action sheet's cancel;
        // a queued null dismisses an action sheet (back button or a tap outside), which answers null
        public static readonly Queue<string> Answers = new Queue<string>();

        // MessagingCenter keeps only a weak reference to its subscriber
        static readonly object subscriber = new object();
        static readonly HashSet<Page> hooked = new HashSet<Page>();
        static bool initialised;

        public static void Init()
        {
            if (initialised)
                return;
            initialised = true;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new DeviceScreen();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, PropertyStore>();

            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, a) =>
            {
                string answer = Show(a.Title, a.Message, a.Accept, a.Cancel) ?? a.Accept ?? a.Cancel;
                a.SetResult(a.Accept != null && answer == a.Accept);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, a) =>
            {
                bool answered = Answers.Count > 0;
                string answer = Show(a.Title, null, a.Buttons.Concat(new[] { a.Destruction, a.Cancel }).ToArray());
                a.SetResult(answered ? answer : a.Cancel);
            });
        }

        static string Show(string title, string message, params string[] buttons)
        {
            string dialog = $"{title} | {message} | {string.Join(" / ", buttons.Where(b => b != null))}";
            Dialogs.Add(dialog);
            Console.WriteLine("[dialog] " + dialog);
            return Answers.Count > 0 ? Answers.Dequeue() : null;
        }

        // Starts the app as the phone does and shows its main page
        public static App Start()
        {
            Init();
            hooked.Clear();
            SynchronizationContext.SetSynchronizationContext(new MainThread());
            // the app's private folder, which a phone always has
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            var app = new App();
            app.PageAppearing += (s, page) => Shown(page);
            app.ModalPushed += (s, e) => { Below(app, e.Modal).SendDisappearing(); e.Modal.SendAppearing(); };
            app.ModalPopped += (s, e) => { e.Modal.SendDisappearing(); Below(app, null).SendAppearing(); };
            app.SendStart();
            app.MainPage.SendAppearing();
            return app;
        }

        // The page under a modal page, or the top page with null
        static Page Below(App app, Page modal)
        {
            var stack = app.MainPage.Navigation.ModalStack.Where(p => p != modal).ToList();
            return stack.Count > 0 ? stack.Last() : app.MainPage;
        }

        // A page on screen gets its renderer; containers show their pages
        static void Shown(Page page)
        {
            page.IsPlatformEnabled = true;
            if (!hooked.Add(page))
                return;
            if (page is NavigationPage nav)
            {
                nav.Pushed += (s, e) =>
                {
                    var stack = nav.Navigation.NavigationStack;
                    stack[stack.Count - 2].SendDisappearing();
                    e.Page.SendAppearing();
                };
                nav.Popped += (s, e) => { e.Page.SendDisappearing(); nav.CurrentPage.SendAppearing(); };
            }
            else if (page is FlyoutPage flyout)
            {
                Page detail = flyout.Detail;
                flyout.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName != nameof(FlyoutPage.Detail))
                        return;
                    detail.SendDisappearing();
                    detail = flyout.Detail;
                    detail.SendAppearing();
                };
                flyout.Flyout.SendAppearing();
                detail.SendAppearing();
            }
        }

        // The phone's back button goes to the page on top, a modal one first
        public static void Back(App app)
        {
            var modals = app.MainPage.Navigation.ModalStack;
            (modals.Count > 0 ? modals.Last() : app.MainPage).SendBackButtonPressed();
        }
    }
}
