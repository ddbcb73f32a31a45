/*
 * Checks the Android head's FileHelper. After a fresh start, DependencyService hands it out for
 * IFileHelper, and storing the pad writes keilschriftText.jsn under the test's Home folder.
 */
using System.IO;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class AndroidHeadTests
    {
        [Fact]
        public void PadStoresItsFileInThePrivateFolderThroughTheHeadsFileHelper()
        {
            var app = Phone.StartFresh();
            Assert.IsType<X_Ugaritic.Droid.FileHelper>(DependencyService.Get<IFileHelper>());

            Phone.Tap(Phone.Top(app), "Write");
            var pad = Phone.Top(app);
            Phone.Key(pad, "🗑");
            Phone.Key(pad, "m");
            Phone.Key(pad, "l");
            Phone.Key(pad, "k");
            // The queued answer picks Store in the File action sheet.
            AndroidHost.AndroidHost.Answers.Enqueue("↩ Store state");
            Phone.Tap(pad, "File");

            string file = Path.Combine(Phone.Home, "Documents", "keilschriftText.jsn");
            // The file holds one JSON string: the signs, a blank line, then the bracketed Latin.
            Assert.Equal("\"𐎎𐎍𐎋\\n\\n[m][l][k]\"", File.ReadAllText(file));
        }
    }
}
