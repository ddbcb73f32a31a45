/*
 * Shows the info screen as a master-detail page. The info list is loaded once per app run into
 * App._info from an embedded XML file for the current language, and then one entry is selected.
 * Selecting an entry, whether by the code or by the user, builds a new detail page bound to that
 * Info.
 */
using System;
using System.Collections.Generic;
using X_Ugaritic.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Pmd_Info : MasterDetailPage
	{
		public Pmd_Info()
		{
			InitializeComponent();

			// The handler is attached before OnAppearing runs, so the selection set there already
			// builds the first detail page.
			MasterPage.listView.ItemSelected += ListView_ItemSelected;
		}
		protected async override void OnAppearing()
		{
			// Layoutrichtung z.B. wegen Arabisch
			this.FlowDirection = Resx.Resources.flowDirection.Contains("ToLeft") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
			if (App._info == null)
				App._info = await XStorage.GetEmbeddedXML<List<Info>>($"Info_{App._mySettings.sprache}.xml");
			// aktRubrik is used directly as an index into App._info. A value of zero shows the
			// first entry and also opens the menu.
			if (App._mySettings.aktRubrik != 0)
				MasterPage.listView.SelectedItem = App._info[App._mySettings.aktRubrik];
			else
			{
				MasterPage.listView.SelectedItem = App._info[0];
				this.IsPresented = true;
			}

			this.Title = Resx.Resources.appName;
			// On Android the back toolbar button is removed.
			if (Xamarin.Forms.Device.RuntimePlatform == Device.Android)
				this.ToolbarItems.Remove(Btn_goBack);

			base.OnAppearing();
		}

		void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = e.SelectedItem as Info;
			if (item == null)
				return;

			// Content Page neu erstellen
			var page = new Pmd_InfoDetail();
			page.Title = item.hinweis;

			// Seitenkontext zur Bindung angeben
			page.BindingContext = item;
			Detail = new NavigationPage(page);

			IsPresented = false;
			// Clearing the selection lets the same entry be picked again. It also raises
			// ItemSelected with null, which the null check above ignores.
			MasterPage.listView.SelectedItem = null;
		}

		async void btn_goBack_Clicked(object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}

		void Btn_hamburger_Clicked(object sender, EventArgs e)
		{
			this.IsPresented = true;
		}
	}
}
