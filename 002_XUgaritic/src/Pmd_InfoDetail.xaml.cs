/*
 * Code-behind of a precompiled XAML page; it only loads its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Pmd_InfoDetail : ContentPage
	{
		public Pmd_InfoDetail ()
		{
			InitializeComponent ();
		}
	}
}
