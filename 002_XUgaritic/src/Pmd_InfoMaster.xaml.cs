/*
 * A content page that exposes its XAML list view through a public field and fills it from
 * App._info whenever the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Pmd_InfoMaster : ContentPage
	{
		public ListView listView;
		public Pmd_InfoMaster ()
		{
			InitializeComponent ();
			listView = LV_menuItems;
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Assigned on each appearance, so the list reflects App._info as it stands at that
			// moment.
			listView.ItemsSource = App._info;
		}
	}
}
