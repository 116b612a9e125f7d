/*
 * A resource dictionary whose entries come from the matching compiled XAML; the home view merges a
 * new instance into its own resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;


using MoDel.UI.Effects;
using MoDel.UI.Controls;
using MoDel.Localization;
using PCLAppConfig;
using Xamarin.Essentials;
using P42.Utils;
using static System.Reflection.IntrospectionExtensions;
using XF.Material.Forms.UI;

namespace MoDel.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	partial class DefaultStyles : Xamarin.Forms.ResourceDictionary
	{
		public DefaultStyles()
		{
			// InitializeComponent loads the XAML-defined entries into this dictionary.
			InitializeComponent();
		}
	}
}
