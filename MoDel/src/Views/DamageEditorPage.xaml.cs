/*
 * Hosts an editor for one damage record by building a DamageEditorViewModel from the constructor
 * arguments and handing it to the ContentPageBase helpers. The view model is created and
 * initialised before InitializeComponent and loaded after it. When the damage list appears and
 * focusing was requested, the page scrolls to the last picture entry and focuses that cell's
 * comment editor, once.
 */
using MoDel.DataForms;
using MoDel.Models;
using MoDel.UI.Controls;
using MoDel.UI.Helpers;
using MoDel.ViewModels;
using P42.Utils;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Extensions.DependencyInjection;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DamageEditorPage : ContentPageBase
    {
        readonly DamageEditorViewModel _vm;


        /// <summary>
        /// Set from the constructor; despite the name, it targets the last cell's comment editor.
        /// </summary>
        bool _focusFirstItem = false;
        bool _enableBackButtonOverride = false;
        public override bool EnableBackButtonOverride
        {
            get => _enableBackButtonOverride;
            set => SetProperty(ref _enableBackButtonOverride, value);
        }

        public DamageEditorPage(DamageRecord damageRecord, FlatCarSource flatCarSource, long vehicleId, bool isReadonly, DataForms.EditingContext editingContext, bool focusFirstItem = false)
        {
            _focusFirstItem = focusFirstItem;

            _vm = new DamageEditorViewModel(damageRecord, flatCarSource, vehicleId, editingContext);
            InitViewModel(_vm);

            InitializeComponent();
            // Read-only is applied only after loading, so it is not part of the view model's
            // construction.
            LoadViewModel();

            _vm.IsReadOnly= isReadonly;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Registers this page with PageService each time it appears, not only the first time.
            PageService.SetCurrentPage(this);
        }


        void CollectionView_Appearing(object sender, EventArgs e)
        {
            if (_focusFirstItem)
            {

                // The last logical child is taken as the last entry's cell. If the list has no
                // children yet, this is null and the lookup is skipped.
                var lastCell = DamagesListView.LogicalChildren.LastOrDefault();
                var commentEditor = lastCell?.FindByName<MultilineEditor>("CommentEditor");
                if (commentEditor != null)
                {
                    DamagesListView.ScrollTo(_vm.DamagePictures.Count - 1, -1, ScrollToPosition.End, false);
                    commentEditor.Focus();
                    // Cleared only once an editor was found, so a later Appearing retries if cells
                    // were not yet created.
                    _focusFirstItem = false;

                }

            }
        }


    }
}
