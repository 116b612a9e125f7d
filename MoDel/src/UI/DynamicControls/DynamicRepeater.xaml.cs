/*
 * Shows a repeater field from the editing document as a flat list of entries, each with a title, a
 * comment and a photo. OnInitialized reads the field's value from the document and walks it
 * recursively with RenderRepeaterNested, which keeps only the innermost entries. PhotoHelper then
 * fills in image sources for the whole list before it is published on the main thread. Tapping an
 * entry opens a preview popup. The value handed back through GetSelectedValue is whatever SetValue
 * last stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Entities;
using System.Collections.ObjectModel;
using MoDel.Models;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using MoDel.Data;
using FieldValueBase = www.ralrador.com.MoDel.Entities.FieldValueBase2;
using RepeaterFieldValue = www.ralrador.com.MoDel.Entities.RepeaterFieldValue2;
using PictureFieldValue = www.ralrador.com.MoDel.Entities.PictureFieldValue2;
using StringFieldValue = www.ralrador.com.MoDel.Entities.StringFieldValue2;
using DocumentDataSet = www.ralrador.com.MoDel.Entities.DocumentDataSet2;
using MoDel.Helpers;

namespace MoDel.UI.DynamicControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicRepeater : DynamicControlBase
	{
		#region Private Fields

		private const string DESCRIPTION = "Description";
		private const string PICTURE = "Picture";
		private const string COMMENTS = "Comments";

		/// <summary>
		/// Only written by SetValue and read by GetSelectedValue; the rendered list comes from the
		/// document dataset instead.
		/// </summary>
		private RepeaterFieldValue _value;
		private ObservableCollection<RepeaterControlsContext> _repeaterControls;

		#endregion

		#region Constructors

		public DynamicRepeater ()
		{
			InitializeComponent ();
		}

		#endregion

		#region DynamicControlBase

		protected override async Task OnInitialized()
		{
			await base.OnInitialized();

			// If the configuration is of another kind, or the dataset holds no repeater value
			// under ControlKey, RepeaterControls stays null and nothing is shown.
			if (Configuration is RepeaterConfiguration repeaterConfig)
			{
				var document = await EditingContext.GetDocument();
				if (document.DataSet.TryGetValue(ControlKey, out var value) &&
					value is RepeaterFieldValue repeaterValue)
				{
					var repeaterControls = new List<RepeaterControlsContext>();

					// This root context, built from EditingContext, becomes the parent of every
					// first-level entry.
					RenderRepeaterNested(repeaterValue, new RepeaterControlsContext(EditingContext), repeaterControls);						

					var photoHelper = ContextFactory.GetService<PhotoHelper>(EditingContext.Scope);

					photoHelper.CreateImageSources(repeaterControls, EditingContext.VehicleId);

					// The list is published only after its image sources exist, and the property
					// change is raised on the main thread.
					App.BeginInvokeOnMainThread(() =>
					{
						RepeaterControls = new ObservableCollection<RepeaterControlsContext>(repeaterControls);
					});			
				}
			}
		}

		#endregion
			
		#region Public Properties

		public ObservableCollection<RepeaterControlsContext> RepeaterControls 
		{
			get => _repeaterControls;
			set => SetProperty(ref _repeaterControls, value);
		}

		public override bool IsEmpty => false;

		public override bool IsReadOnly 
		{
			get => false;
			// Assigned values are discarded, so the control always reports itself as editable.
			set {}
		}

		#endregion

		#region Public Commands

		public ICommand ItemTappedCommand
		{
			// Each read of the property builds a new Command.
			get => new Command(
				async (object obj) =>
				{
					if (obj is RepeaterControlsContext context)
					{
						var previewPage = new RepeaterPreviewPopupPage(context);

						await PopupNavigation.Instance.PushAsync(previewPage);					
					}
				});
		}

		#endregion

		#region Public Methods

		public override Task<FieldValueBase> GetSelectedValue()
		{
			return Task.FromResult((FieldValueBase)_value);
		}

		public override void SetValue(FieldValueBase controlValue, bool fromDataset)
		{
			_value = (RepeaterFieldValue)controlValue;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds one context per entry that has no non-empty nested repeater, recursing into nested
		/// repeaters with the current entry's context as parent.
		/// </summary>
		private void RenderRepeaterNested(RepeaterFieldValue repeaterValue, RepeaterControlsContext repeaterContext, ICollection<RepeaterControlsContext> repeaterControls)
		{
			var dataSets = repeaterValue.Value;
			var parentContext = repeaterContext;

			foreach (var dataSet in dataSets)
			{
				// Set once any field of this entry is a non-empty nested repeater, so the entry
				// acts as a grouping level and is left out of the list.
				var isPreviewNotLastNested = false;

				if( parentContext == null)
				{
					repeaterContext = new RepeaterControlsContext(EditingContext);
				}
				else
				{
					repeaterContext = new RepeaterControlsContext(parentContext);
				}

				foreach (var fields in dataSet)
				{
					
					var key = fields.Key;
					if (DESCRIPTION.Equals(key))
					{
						var stringField = (StringFieldValue)fields.Value;
						// For example, "Door.Left" becomes the title "Door - Left".
						var text = stringField.Value?.Replace(".", " - ");
						repeaterContext.Title = text;
					}
					else if (COMMENTS.Equals(key))
					{
						var stringField = (StringFieldValue)fields.Value;
						repeaterContext.Comment = stringField.Value;
					}
					else if (PICTURE.Equals(key))
					{
						var pictureField = (PictureFieldValue)fields.Value;
						repeaterContext.DamagePhotoGuid = pictureField.Guid;
					}
					else
					{
						var fieldsRepeater = fields.Value as RepeaterFieldValue;
						if (fieldsRepeater != null)
						{
							// An empty nested repeater does not count, so its entry is still added
							// as a leaf.
							if (fieldsRepeater.Value.Length > 0)
							{
								RenderRepeaterNested(fieldsRepeater, repeaterContext, repeaterControls);
								isPreviewNotLastNested = true;
							}
						}
					}
				}

				if (!isPreviewNotLastNested)
				{
					repeaterControls.Add(repeaterContext);
				}
			}
		}		

		#endregion
	}
}
