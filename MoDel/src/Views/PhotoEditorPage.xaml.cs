/*
 * Builds a photo editing page bound to a PhotoEditorViewModel made from the vehicle id, service
 * scope and editing context. The constructor wires and loads the view model and sets its read-only
 * flag. In the background it then appends any new photo to the context's document and saves it,
 * and only after that runs InitPhotoEditor. This order lets the editor see the added picture.
 */
using System;

using AutoMapper;
using ContextMenu.Views;
using FFImageLoading.Forms;
using Forms9Patch;
using MoDel.Data;
using MoDel.Models;
using MoDel.ViewModels;
using MoDel.Localization;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.UI.Controls;
using MoDel.UI.Effects;
using MoDel.UI.Helpers;

using XF.Material.Forms.UI;
using XF.Material.Forms.UI.Dialogs;

using Microsoft.Extensions.DependencyInjection;
using SkiaSharp;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoEditorPage : ContentPageBase
    {
        private readonly PhotoEditorViewModel _vm;
        private bool _enableBackButtonOverride;


        public PhotoEditorPage(long vehicleId, bool isReadonly, IServiceScope scope, PictureRecord newPhoto, MoDel.DataForms.EditingContext editingContext)
        {
            _vm = new PhotoEditorViewModel(vehicleId, scope, editingContext);
            InitViewModel(_vm);

            InitializeComponent();
            LoadViewModel();

            _vm.IsReadOnly = isReadonly;

            // The constructor returns without waiting, so the page can be shown before the save
            // and the editor setup finish.
            TaskHelper.RunUnattended(async () =>
            {
                if (newPhoto != null)
                {
                    var doc = await editingContext.GetDocument();
                    var picture = Mapper.Map<www.ralrador.com.MoDel.Entities.PictureFieldValue2>(newPhoto);
                    doc.Pictures.Add(picture);
                    doc.AddImageGuid(picture);
                    await editingContext.SaveDocument(doc, false);                   
                }
                // Sent back to the main thread because the awaits above may resume off it.
                await App.InvokeOnMainThreadAsync(_vm.InitPhotoEditor);
            });
        }

        public override bool EnableBackButtonOverride { get => _enableBackButtonOverride; set => SetProperty(ref _enableBackButtonOverride, value); }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the page becomes current again after navigating
            // back to it.
            PageService.SetCurrentPage(this);
        }
    }
}
