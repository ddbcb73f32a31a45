using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class PadTests
    {
        static Page OpenPad(App app)
        {
            P_Schreiben.aktivKeyboard = "ug";
            Phone.Tap(Phone.Top(app), "Write");
            var pad = Phone.Top(app);
            Phone.Key(pad, "🗑");
            AndroidHost.AndroidHost.Dialogs.Clear();
            return pad;
        }

        static string Signs(Page pad) => pad.FindByName<Label>("Lbl_input").Text;
        static string Latin(Page pad) => pad.FindByName<Label>("Lbl_latein").Text;

        static void Type(Page pad, params string[] keys)
        {
            foreach (var key in keys)
                Phone.Key(pad, key);
        }

        [Fact]
        public void TypingBackspaceClearingLabelsAndHelp()
        {
            var app = Phone.StartFresh();
            var pad = OpenPad(app);
            var keys = pad.FindByName<Grid>("Grd_Tastatur").Children.OfType<Button>().ToList();
            // The keyboard grid holds 36 buttons.
            Assert.Equal(36, keys.Count);

            Type(pad, "b", "t", "⎵", "ḫ");
            // Each key adds a sign and a bracket group with its Latin letter; the space key adds
            // the divider 𐎟 with an empty group.
            Assert.Equal("𐎁𐎚𐎟𐎃", Signs(pad));
            Assert.Equal("[b][t][][ḫ]", Latin(pad));
            // Each backspace removes one sign and its bracket group.
            Type(pad, "⌫", "⌫");
            Assert.Equal("𐎁𐎚", Signs(pad));
            Assert.Equal("[b][t]", Latin(pad));

            // Ⓐ: ug → ar → lt → ug; the keys type the same signs, in brackets the Arabic letter while Arabic is on
            Type(pad, "Ⓐ");
            // With Arabic on, key 14, the b key, shows ب; typing it still gives the b sign.
            Assert.Equal("ب", keys[14].Text);
            Type(pad, "b");
            Assert.Equal("𐎁𐎚𐎁", Signs(pad));
            Assert.Equal("[b][t][ب]", Latin(pad));
            // A second Ⓐ shows Latin letters on the keys, and a third shows the signs again.
            Type(pad, "Ⓐ");
            Assert.Equal("b", keys[14].Text);
            Type(pad, "Ⓐ");
            Assert.Equal("𐎁", keys[14].Text);

            // Answering no to the delete prompt keeps the text; the dialog lists OK and no.
            AndroidHost.AndroidHost.Answers.Enqueue("no");
            Type(pad, "🗑");
            Assert.Equal("Warning | Realy Delete? | OK / no", AndroidHost.AndroidHost.Dialogs.Single());
            Assert.Equal("𐎁𐎚𐎁", Signs(pad));
            // Unanswered, the prompt is accepted and the pad cleared; backspace on the empty pad
            // then shows a help dialog with an empty title.
            Type(pad, "🗑", "⌫");
            Assert.Equal("", Signs(pad));
            Assert.Equal("", Latin(pad));
            Assert.StartsWith(" | Clears the previous entered sign", AndroidHost.AndroidHost.Dialogs.Last());

            // This toolbar item opens the tabbed About page on its third tab.
            Phone.Tap(pad, "Use your pad");
            var about = (TabbedPage)Phone.Top(app);
            Assert.Same(about.Children[2], about.CurrentPage);
        }

        [Fact]
        public void CopyPasteAndShare()
        {
            var app = Phone.StartFresh();
            var pad = OpenPad(app);
            Type(pad, "m", "l", "k");
            // Copy puts the signs, a blank line and the bracketed Latin on the clipboard.
            Type(pad, "⎘");
            Assert.Equal("𐎎𐎍𐎋\n\n[m][l][k]", Clipboard.GetTextAsync().Result);

            // Paste appends both parts, read back from that text.
            Type(pad, "📋");
            Assert.Equal("𐎎𐎍𐎋𐎎𐎍𐎋", Signs(pad));
            Assert.Equal("[m][l][k][m][l][k]", Latin(pad));

            Type(pad, "🗑");
            // A clipboard holding only signs pastes with an empty bracket group per sign, and
            // afterwards the pad's full text stands on the clipboard.
            Clipboard.SetTextAsync("𐎁𐎚").Wait();
            Type(pad, "📋");
            Assert.Equal("𐎁𐎚", Signs(pad));
            Assert.Equal("[][]", Latin(pad));
            Assert.Equal("𐎁𐎚\n\n[][]", Clipboard.GetTextAsync().Result);

            Assert.Contains("𐎁𐎚\n\n[][]\n\nshare %{expression}% with:", Phone.Printed(() => Phone.Tap(pad, "Share Alphabet by:")));

            // a transliteration without bracket groups stays as it is on backspace
            Type(pad, "🗑");
            Clipboard.SetTextAsync("𐎁𐎚\n\nbt").Wait();
            Type(pad, "📋", "⌫");
            Assert.Equal("𐎁", Signs(pad));
            Assert.Equal("bt", Latin(pad));
        }

        [Fact]
        public void LoadBeforeAnyStoreKeepsThePadThenStoreAndLoad()
        {
            var app = Phone.StartFresh();
            var pad = OpenPad(app);
            Type(pad, "y", "m");
            AndroidHost.AndroidHost.Answers.Enqueue("↪ Load");
            Phone.Tap(pad, "File");
            // Load before any Store leaves the pad as it is; the sheet has no message and offers
            // Store, Load and cancel.
            Assert.Equal("Do you realy want to: |  | ↩ Store state / ↪ Load / cancel", AndroidHost.AndroidHost.Dialogs.Single());
            Assert.Equal("𐎊𐎎", Signs(pad));
            Assert.Equal("[y][m]", Latin(pad));

            // the sheet dismissed with the back button
            AndroidHost.AndroidHost.Answers.Enqueue(null);
            Phone.Tap(pad, "File");
            Assert.Equal("𐎊𐎎", Signs(pad));

            AndroidHost.AndroidHost.Answers.Enqueue("↩ Store state");
            // Store saves the current two signs.
            Phone.Tap(pad, "File");
            Type(pad, "n");
            Phone.Tap(pad, "File");
            Assert.Equal("𐎊𐎎𐎐", Signs(pad));
            AndroidHost.AndroidHost.Answers.Enqueue("↪ Load");
            // Load brings back the stored state and drops the sign typed after it.
            Phone.Tap(pad, "File");
            Assert.Equal("𐎊𐎎", Signs(pad));
            Assert.Equal("[y][m]", Latin(pad));
        }
    }
}
