/*
 * Results page that, each time it appears, sets its text direction from the localized resources
 * and lists the alphabet entries already practiced.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using X_Ugaritic.Resx;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Qergebnisse : ContentPage
    {
        public P_Qergebnisse()
        {
            InitializeComponent();
        }
        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // set language
            FlowDirection = X_Ugaritic.Resx.Resources.flowDirection.Contains("ToLeft") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            // Entries with zero right and zero wrong answers are left out. The query is deferred,
            // so the counts are read when the list enumerates it.
            LV_antworten.ItemsSource = App._mySettings.lernenAlphabet.Where(c => c.anzRichtig + c.anzFalsch > 0);

        }

    }
}
