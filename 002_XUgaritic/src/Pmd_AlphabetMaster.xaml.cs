/*
 * Loads the alphabet page from its XAML and exposes its grid through a public field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Pmd_AlphabetMaster : ContentPage
	{
        public Grid alphabetGrid;
		public Pmd_AlphabetMaster ()
		{
			InitializeComponent ();
			// Assigned after InitializeComponent, which creates the named Grd_alphabet element.
			alphabetGrid = Grd_alphabet;
		}
	}
}
