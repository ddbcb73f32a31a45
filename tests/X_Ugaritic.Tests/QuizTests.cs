/*
 * Drives the quiz page through the Phone helper: each test starts the app with chosen letters
 * marked learned in the saved progress, opens the quiz from the current top page, and then presses
 * buttons and taps answer rows. The tests check that each question offers four distinct answers
 * with exactly one right one, and that answering updates the right and wrong counts and the
 * last-result flag on the matching learning-list element. They also check that the results page
 * lists only letters that have answers, and that the quiz buttons are disabled until five letters
 * are learned. Dialog texts are read back from AndroidHost.AndroidHost.Dialogs.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class QuizTests
    {
        // a start whose saved progress has these letters learned
        static App StartLearned(params int[] letters) =>
            Phone.StartWith(s => { foreach (int i in letters) s.lernenAlphabet[i].gelernt = true; });

        /// <summary>
        /// Taps the "Quiz" item on the current top page and casts the page that becomes top, so the
        /// cast throws if that tap did not push a P_Quiz.
        /// </summary>
        static P_Quiz OpenQuiz(App app)
        {
            Phone.Tap(Phone.Top(app), "Quiz");
            return (P_Quiz)Phone.Top(app);
        }

        [Fact]
        public void QuestionsOverLearnedLettersCountRightAndWrongAnswers()
        {
            var app = StartLearned(0, 1, 2, 3, 4, 5);
            var quiz = OpenQuiz(app);
            var list = quiz.FindByName<ListView>("LV_antworten");
            var learned = App._alphabet.Take(6).ToList();

            for (int n = 0; n < 12; n++)
            {
                ((IButtonController)quiz.FindByName<Button>("btn_nxtQuestion")).SendClicked();
                var frage = (Frage)quiz.BindingContext;
                Assert.Equal(4, frage.fAntworten.Select(a => a.aText).Distinct().Count());
                var right = frage.fAntworten.Single(a => a.aStatus);
                // The question shows a letter either as its hex code or as "arabisch ... latein";
                // Single also fails if two learned letters match.
                var letter = learned.Single(k => frage.fObjekt == k.code_hex || frage.fObjekt == k.arabisch + " ... " + k.latein);
                Assert.Contains(right.aText, new[] { letter.arabisch + " ... " + letter.latein, letter.code_hex, letter.name });
                // The right answer shows the letter in a form other than the one asked.
                Assert.NotEqual(frage.fObjekt, right.aText);
                var element = App._mySettings.lernenAlphabet.Single(l => l.id == letter.code_hex);
                int richtig = element.anzRichtig, falsch = element.anzFalsch;

                bool answerRight = n % 2 == 0;
                var tapped = answerRight ? right : frage.fAntworten.First(a => !a.aStatus);
                // The list is enabled again after each next-question press and disabled after one
                // tap, so each question takes one answer.
                Assert.True(list.IsEnabled);
                list.NotifyRowTapped(frage.fAntworten.IndexOf(tapped));
                Assert.False(list.IsEnabled);
                Assert.StartsWith(answerRight ? "\"%{frage}%\" richtig" : "\"%{frage}%\"  unrichtig", AndroidHost.AndroidHost.Dialogs.Last());
                Assert.Contains(right.aText, AndroidHost.AndroidHost.Dialogs.Last());
                Assert.Equal(richtig + (answerRight ? 1 : 0), element.anzRichtig);
                Assert.Equal(falsch + (answerRight ? 0 : 1), element.anzFalsch);
                Assert.Equal(answerRight, element.zuLetzt);
            }
            Assert.Equal(6, App._mySettings.lernenAlphabet.Sum(l => l.anzRichtig));
            Assert.Equal(6, App._mySettings.lernenAlphabet.Sum(l => l.anzFalsch));
            // Letters past index 5 were never asked, so they have no counts.
            Assert.Equal(0, App._mySettings.lernenAlphabet.Skip(6).Sum(l => l.anzRichtig + l.anzFalsch));
        }

        [Fact]
        public void ResultsListAnsweredLettersFromQuizAndMainPage()
        {
            var app = StartLearned(0, 1, 2, 3, 4);
            // Letter 1 gets 2 right with a last answer that was right, and letter 3 gets 1 wrong;
            // the other learned letters have no answers and so get no rows.
            App._mySettings.lernenAlphabet[1].anzRichtig = 2;
            App._mySettings.lernenAlphabet[1].zuLetzt = true;
            App._mySettings.lernenAlphabet[3].anzFalsch = 1;
            var quiz = OpenQuiz(app);

            ((IButtonController)quiz.FindByName<Button>("btn_results")).SendClicked();
            // Results open as the only modal page over the quiz.
            var results = (P_Qergebnisse)app.MainPage.Navigation.ModalStack.Single();
            var list = results.FindByName<ListView>("LV_antworten");
            // Rows follow learning-list order, and each gives the letter's sign, the right count,
            // the wrong count and the last result as "yes" or "no".
            Assert.Equal(new[] { new[] { "𐎁", "2", "0", "yes" }, new[] { "𐎃", "0", "1", "no" } }, Phone.Rows(list));
            // The last label in each row is green when the last answer was right and red when it
            // was wrong.
            var last = ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>().Select(c => Phone.All<Label>(c.View).Last().TextColor);
            Assert.Equal(new[] { Color.Green, Color.Red }, last);

            // A back press closes the modal and leaves the quiz on top.
            AndroidHost.AndroidHost.Back(app);
            Assert.Empty(app.MainPage.Navigation.ModalStack);
            Assert.Same(quiz, Phone.Top(app));

            ((NavigationPage)app.MainPage).PopAsync().Wait();
            Phone.Tap(Phone.Top(app), "Results");
            Assert.Equal(2, Phone.Rows(Phone.Top(app).FindByName<ListView>("LV_antworten")).Count);
        }

        [Fact]
        public void FewerThanFiveLearnedDisablesTheQuiz()
        {
            // Two learned letters are below the five needed, so only the info dialog appears,
            // giving the count 2.
            var app = StartLearned(7, 8);
            var quiz = OpenQuiz(app);
            Assert.Equal("Info | 5 minitues: at least five letters must be learned, 2 so far. | OK", AndroidHost.AndroidHost.Dialogs.Single());
            Assert.False(quiz.FindByName<Button>("btn_nxtQuestion").IsEnabled);
            Assert.False(quiz.FindByName<Button>("btn_results").IsEnabled);
        }
    }
}
