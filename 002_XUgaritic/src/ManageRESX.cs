/*
 * XAML markup extension that fills a property with the resource string named by Text, looked up in
 * the language stored in App._mySettings.sprache.
 */
using System;
using System.Reflection;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Resources;

namespace X_Ugaritic
{
    [ContentProperty("Text")]
    class ManageRESX : IMarkupExtension
    {
        const string ResourceId = "X_Ugaritic.Resx.Resources";
         
        /// <summary>
        /// Lazy builds the ResourceManager once, on first lookup, from this assembly's resources.
        /// </summary>
        private static readonly Lazy<ResourceManager> ResMgr = new Lazy<ResourceManager>(
            () => new ResourceManager(ResourceId,
            typeof(ManageRESX).GetTypeInfo().Assembly));

        public string Text { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns an empty string when no key is given or the settings are not loaded yet, so
            // no lookup runs.
            if (Text == null || App._mySettings == null)
                return "";

            // Aus globalen Daten die aktuell gewählte Sprche genauelenen und als Wert zurückgeben
            CultureInfo ci = new CultureInfo(App._mySettings.sprache);
            return ResMgr.Value.GetString(Text, ci);
        }

    }
}
