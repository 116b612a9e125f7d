/*
 * Holds the details of a vehicle job as a plain nested class on the popup page; it has no logic of
 * its own and carries only settable properties.
 */
using System;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using P42.Utils;


namespace MoDel.Views.Popup
{
	public partial class PushJobDownloadPopupPage : PopupPageBase
	{
        public class DataModel
        {
            public String RegNo { get; set; }
            public Guid Guid { get; set; }
            public String CollectionPostcode { get; set; }
            public String DeliveryPostcode { get; set; }
            /// <summary>
            /// Nullable, so a job can carry no required date at all.
            /// </summary>
            public DateTime? RequiredDate { get; set; }
            public String Make { get; set; }
            public String Model { get; set; }
            public String Derivative { get; set; }
            public String Color { get; set; }
            /// <summary>
            /// Not initialised here, so this stays null until set, rather than empty.
            /// </summary>
            public www.ralrador.com.MoDel.Entities.VehicleOption2[] VehicleOptions { get; set; }
            public www.ralrador.com.MoDel.Entities.JobProfileType JobProfile { get; set; }
        }
	}
}
