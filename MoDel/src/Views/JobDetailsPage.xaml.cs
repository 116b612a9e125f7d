/*
 * Shows job details for a vehicle by binding a JobDetailsViewModel, which gets a callback that
 * shows a localized alert when a call cannot be placed.
 */
using System;
using MoDel.Models;
using MoDel.Resx;
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobDetailsPage : ContentPageBase
    {
        public JobDetailsPage(VehicleDetails vehicleDetails)
        {
            InitViewModel(new JobDetailsViewModel(vehicleDetails, DisplayCallError));
            InitializeComponent();
            LoadViewModel();
        }

        /// <summary>
        /// Returns void so it fits the view model's parameterless callback, which means callers do
        /// not wait for the alert to close.
        /// </summary>
        public async void DisplayCallError()
        {
            await DisplayAlert(TextResources.error, TextResources.v4_cant_call, TextResources.ok_upper);
        }
    }
}
