/*
 * Implements a page with an on-screen keyboard of 30 Ugaritic letter keys and six function keys,
 * laid out in a 4 by 11 grid when the page appears and labelled for the Ugaritic, Arabic or Latin
 * layout. Each button's ClassId holds its Latin name. A press is mapped through that name's index
 * in the latein list to the Ugaritic sign added to the cuneiform text and a bracketed
 * transliteration added to a parallel string. Both texts and the active layout live in static
 * fields, so they survive leaving and reopening the page. Other handlers copy, paste, share, store
 * and reload both texts as one string joined by a blank line.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Linq;
using Xamarin.Essentials;

namespace X_Ugaritic {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Schreiben : ContentPage {

        //Eingabe-/Ausgabetext der Keilschriftzeichen (lateinisch u.a.) bzw. an welchen Stellen "Häkchen" gesetzt werden soll, welche das Zeichen betonen
        private static string _lateinText = "";
        private bool notoGezeigt = false;

        //static variables -> no change if exit page
        //text: Keilschrift
        private static string _oldCharText;
        /// <summary>
        /// Static, so the chosen layout persists across page instances; X_Clicked cycles it ug, ar,
        /// lt and BelegKeyboard reads it.
        /// </summary>
        public static string aktivKeyboard = "ug"; //["lt"=Latin, "ug"=Ugaritic, "ar"=Arabic]

        //alle Keilschriftzeichen
        List<string> keyboard;
        /// <summary>
        /// Latin names of the 36 keys in key order. The list also maps a button's ClassId to its
        /// index in the arabic and ugaritic lists, so all three lists must keep the same order and
        /// length. Entries 30 to 35 are the function keys shared by all layouts.
        /// </summary>
        List<string> latein = new List<string> {
                                       "ḍ", "ṣ", "ṯ", "q", "f", "ġ", "ʿ", "h", "ḫ", "ḥ",
                                       "g", "š", "s", "y", "b", "l", "a", "i", "t", "n",
                                        "m", "k", "u", "ẓ", "ṭ", "ḏ", "d", "z", "r", "w",
                                        "⎵", "⌫","🗑", "⎘", "📋", "Ⓐ"};
        List<string> arabic = new List<string> {
                                       "ض","ص","ث","ق","ف","غ","ع","ه","خ","ح",
                                       "ج","ش","س","ي","ب","ل","ا","إ","ت","ن",
                                        "م","ك","أُ","ظ","ط","ذ","د","ز","ر","و",
                                        "⎵", "⌫","🗑", "⎘", "📋", "Ⓐ"};
        List<string> ugaritic = new List<string> {
                                       "𐎝", "𐎕", "𐎘", "𐎖", "𐎔", "𐎙", "𐎓", "𐎅", "𐎃", "𐎈",
                                       "𐎂", "𐎌","𐎒", "𐎊", "𐎁", "𐎍", "𐎀", "𐎛", "𐎚", "𐎐",
                                        "𐎎", "𐎋","𐎜", "𐎑", "𐎉", "𐎏", "𐎄", "𐎇", "𐎗", "𐎆",
                                        "⎵", "⌫","🗑", "⎘", "📋", "Ⓐ"};
        /// <summary>
        /// 4 rows by 11 columns give 44 cells for 36 keys, so the last row holds only three
        /// buttons.
        /// </summary>
        int rows = 4;
        int clms = 11;

        public P_Schreiben() {
            InitializeComponent();
        }

        async void ContentPage_Appearing(object sender, EventArgs e) {
            if (App._alphabet == null) {
                // The alphabet is loaded only while App._alphabet is still null, and the file name
                // is chosen by the language setting.
                App._alphabet = await XStorage.GetEmbeddedXML<List<Keilschrift>>("Keilschrift_Ugarit_" + App._mySettings.sprache + ".xml");
            }

            // SetTastatur takes the key count and function-key glyphs from keyboard, and these are
            // identical in all three lists, so ugaritic serves before BelegKeyboard picks the
            // active layout.
            keyboard = ugaritic;
            // Order matters: the grid needs rows and columns before buttons are placed, and
            // BelegKeyboard indexes Grd_Tastatur.Children by position, so it must run after
            // SetTastatur.
            CreateKeyboard(rows, clms);
            SetTastatur();
            BelegKeyboard();
            Lbl_input.Text = _oldCharText;
            Lbl_latein.Text = _lateinText;
            this.BindingContext = this;
            // With Arabic as UI language the transliteration label runs right to left with a
            // slightly larger font.
            if (App._mySettings.sprache != "ar") {
                Lbl_latein.FlowDirection = FlowDirection.LeftToRight;
                Lbl_latein.FontSize = 10;
            } else {
                Lbl_latein.FlowDirection = FlowDirection.RightToLeft;
                Lbl_latein.FontSize = 12;
            }
        }

        //Positionierung der Tasten mit den Keilschriftbuchstaben
        private void CreateKeyboard(int rows, int clms) {
            // Clearing first keeps repeated Appearing events from stacking extra rows and columns.
            Grd_Tastatur.RowDefinitions.Clear();
            Grd_Tastatur.ColumnDefinitions.Clear();

            for (int r = 0; r < rows; r++) {
                Grd_Tastatur.RowDefinitions.Add(new RowDefinition());
            }
            for (int c = 0; c < clms; c++) {
                Grd_Tastatur.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }
        //die einzelnen Tasten erzeugen
        private void SetTastatur() {
            // Clearing also removes buttons from an earlier Appearing, so child t is again the
            // button for key t as BelegKeyboard expects.
            Grd_Tastatur.Children.Clear();
            int cnt;
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < clms; c++) {
                    // Break only leaves the inner loop, but every later cell has a larger index
                    // and stops at once, e.g. r=3, c=3 gives 36.
                    if (r * clms + c >= keyboard.Count) {
                        break;
                    }
                    cnt = r * clms + c;
                    if (keyboard[cnt] != "") {
                        CreateButton(cnt, r, c, keyboard[cnt], 1);
                    }
                }
            }
        }
        // die erzeugten Zeichen auf den Tasten
        private void CreateButton(int tstNr, int i, int j, string zeichen, int cSpan) {
            Button btn = new Button() {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                Margin = new Thickness(1, 2, 1, 1),
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                HeightRequest = 30
            };
            if(Device.RuntimePlatform == Device.Android) {
                btn.Style = (Style) Application.Current.Resources["UgariticButton"];
            }
            
            Grd_Tastatur.Children.Add(btn);
            // The ClassId is the Latin name whichever layout is shown, so X_Clicked handles a key
            // the same way in every layout.
            btn.ClassId = latein[tstNr];
            btn.SetValue(Grid.ColumnProperty, j);
            btn.SetValue(Grid.RowProperty, i);
            btn.SetValue(Grid.ColumnSpanProperty, cSpan);
            btn.Padding = new Thickness(-1, 0, -1, -1);
            btn.BorderWidth = 0;
            // Keys 30 to 35 are function keys and get their fixed glyph here; letter keys get
            // their text from BelegKeyboard.
            if (tstNr >= 30) //Funktionseinstellungen am Ende
            {
                // The layout toggle is drawn larger and orange; the other function keys are
                // smaller and light blue.
                if (zeichen == "Ⓐ") {
                    btn.VerticalOptions = LayoutOptions.EndAndExpand;
                    btn.Padding = new Thickness(2, 6, -1, -1);
                    btn.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                    btn.TextColor = Color.Orange;
                } else {
                    btn.VerticalOptions = LayoutOptions.Center;
                    btn.Padding = new Thickness(-1, -1, -1, -1);
                    btn.HeightRequest = 20;

                    btn.TextColor = Color.FromHex("#03A9F4");
                }
                btn.Text = zeichen;
            }
            // All keys share one handler, which tells them apart by ClassId.
            btn.Clicked += new EventHandler(X_Clicked);
        }

        private void BelegKeyboard() {
            if (aktivKeyboard == "ug") {
                keyboard = ugaritic;
            } else if (aktivKeyboard == "ar") {
                keyboard = arabic;
            } else {
                keyboard = latein;
            }
            // Only the first 30 children are relabelled, so the function keys keep the glyphs set
            // in CreateButton.
            for (int t = 0; t < 30; t++)
            {    // brauche nur die ersten 30 Tasten mit Keilschrift
                Button btn = Grd_Tastatur.Children[t] as Button;
                btn.Text = keyboard[t];
                if (aktivKeyboard == "lt") {
                    btn.FontAttributes = FontAttributes.None;
                } else {
                    btn.FontAttributes = FontAttributes.Bold; //sieht bei Keilschrift am besten aus...
                }
            }
        }

        //Tastatur: Buchstaben auf den Tatsen
        private async void X_Clicked(object sender, EventArgs e) {
            string klickedX = (sender as Button).ClassId;

            switch (klickedX) {
                // Each press advances ug to ar, ar to lt, and lt back to ug.
                case "Ⓐ": //Keyboard umschalten
                    if (aktivKeyboard == "ug") {
                        aktivKeyboard = "ar";
                    } else if (aktivKeyboard == "ar") {
                        aktivKeyboard = "lt";
                    } else {
                        aktivKeyboard = "ug";
                    }
                    BelegKeyboard();
                    break;

                case "⌫": // delete last character
                    // Every Ugaritic sign, the word divider included, lies outside the Basic
                    // Multilingual Plane and takes two UTF-16 chars, so below length 2 there is no
                    // whole sign to remove and a hint is shown. Example: "𐎀𐎁" has length 4 and
                    // becomes "𐎀", while "[a][b]" is cut at index 3 to "[a]".
                    if (String.IsNullOrEmpty(_oldCharText) || _oldCharText.Length < 2) {
                        await DisplayAlert("", App.GetResxText("deleteCharHint"), App.GetResxText("ok"));
                    } else {
                        Lbl_input.Text = _oldCharText = _oldCharText.Remove(_oldCharText.Length - 2, 2);
                        // Every key press appends one bracketed group ("[x]" for a letter, "[]"
                        // for a space), so cutting at the last '[' drops the transliteration of
                        // the same sign removed above. Pasted or loaded text without groups stays.
                        int klammer = _lateinText.LastIndexOf('[');
                        if (klammer >= 0) Lbl_latein.Text = _lateinText = _lateinText.Remove(klammer);
                    }
                    break;

                case "🗑": // delete all characters
                    // Both texts are cleared only after the user confirms.
                    if (await DisplayAlert(App.GetResxText("warning"), App.GetResxText("realyDelete"), App.GetResxText("ok"), App.GetResxText("no"))) {
                        Lbl_input.Text = _oldCharText = _lateinText = Lbl_latein.Text = "";
                    }
                    break;

                case "⎵": // add space character
                    // A space adds the word divider sign and an empty bracket group, keeping one
                    // group per sign.
                    _oldCharText += "𐎟";
                    Lbl_input.Text = _oldCharText;
                    _lateinText += "[]";
                    Lbl_latein.Text = _lateinText;
                    break;

                case "⎘": // copy to clipboard
                    if (!string.IsNullOrEmpty(Lbl_input.Text)) {
                        // Both texts are joined by a blank line, the same format that paste, share
                        // and store use.
                        await Clipboard.SetTextAsync(Lbl_input.Text + "\n\n" + Lbl_latein.Text);
                    }
                    break;

                case "📋": // paste from clipboard to this keyboard
                    string pasteText = await Clipboard.GetTextAsync();
                    if (!string.IsNullOrEmpty(pasteText)) {
                        // With RemoveEmptyEntries a clipboard holding only separators yields no
                        // parts.
                        string[] _pasteText = pasteText.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (_pasteText.Length == 0) break; // nur Trenner: nichts einzufügen
                        _oldCharText += _pasteText[0];
                        Lbl_input.Text = _oldCharText;
                        // A second part is taken as the transliteration; any further parts are
                        // ignored.
                        if (_pasteText.Length > 1) {
                            _lateinText += _pasteText[1];
                        } else {
                            // Without a transliteration, one "[]" is added per two chars, e.g.
                            // "𐎀𐎁" (length 4) adds "[][]", so ⌫ still removes one group per sign.
                            for (int t = 0; t < _pasteText[0].Length / 2; t++) { //jedes Keilschriftzeichen ist 2 Zeichen in der API
                                _lateinText += "[]";
                            }
                        }
                        Lbl_latein.Text = _lateinText;
                    }

                    // The combined text is written back, so afterwards the clipboard holds the
                    // whole cuneiform and transliteration texts.
                    if (!string.IsNullOrEmpty(Lbl_input.Text)) {
                        await Clipboard.SetTextAsync(Lbl_input.Text + "\n\n" + Lbl_latein.Text);
                    }
                    break;

                default:
                    // Example: key "b" has index 14, giving ugaritic[14] "𐎁" and arabic[14] "ب".
                    int l = latein.IndexOf(klickedX);
                    string ugTxt = ugaritic[l];
                    _oldCharText += ugTxt;
                    // The Arabic letter is used when the Arabic layout is active or the UI
                    // language is Arabic; otherwise the Latin name.
                    if ((aktivKeyboard == "ar") || (App._mySettings.sprache == "ar")) {
                        _lateinText += "[" + arabic[l] + "]";
                    } else {
                        _lateinText += "[" + klickedX + "]";
                    }
                    Lbl_input.Text = _oldCharText;
                    Lbl_latein.Text = _lateinText;
                    
                    break;
            }
        }

        private async void Btn_help_Activated (object sender, EventArgs e) {
            // The toolbar item's ClassId must hold an integer string; Convert.ToInt32 returns 0
            // for null and throws on other non-numeric text.
            int index = Convert.ToInt32((sender as ToolbarItem).ClassId);
            await this.Navigation.PushAsync(new P_About(index));
        }

        private async void Btn_share_Clicked(object sender, EventArgs e) {
            // Shares the static cuneiform text, the shown transliteration and a localized hint,
            // separated by blank lines.
            await Share.RequestAsync(new ShareTextRequest {
                Text = _oldCharText + "\n\n" + Lbl_latein.Text + "\n\n" + App.GetResxText("shareHint"),
                Title = "Ugaritic - Ugaritisch - اوغاريتي",
                Subject = "Ugaritic - Ugaritisch - اوغاريتي"
            });
        }

        private async void Btn_store_Clicked(object sender, EventArgs e) {
            // The resource string must hold at least two options separated by ';', as btn[0] and
            // btn[1] are read.
            string[] btn = App.GetResxText("localStorageOptions").Split(';');
            string action = await DisplayActionSheet(App.GetResxText("localStorageMessage"), "cancel", null, btn[0], btn[1]);

            // Both storage options start with an arrow glyph, so the choice is made by its first
            // char. "cancel" starts with 'c' and a dismissed sheet (null) matches no case.
            switch (action?[0].ToString()) {
                case "↩": //store
                    // The combined text is serialized as one JSON string under a fixed file name.
                    XStorage.WriteStorageFile(XStorage.SerializeJson(_oldCharText + "\n\n" + Lbl_latein.Text), "keilschriftText.jsn");
                    break;

                case "↪": //load
                    string gesText = await XStorage.ReadStorageFile("keilschriftText.jsn");
                    // If the read text contains the "**no*data" marker nothing is loaded.
                    if (!gesText.Contains("**no*data")) {
                        string[] t = XStorage.DeserializeJson<string>(gesText).Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
                        // Both parts are needed; otherwise the current texts stay unchanged.
                        if (t.Length > 1) {
                            Lbl_input.Text = _oldCharText = t[0];
                            Lbl_latein.Text = _lateinText = t[1];
                        }
                    }
                    break;
            }
        }
    }
}
