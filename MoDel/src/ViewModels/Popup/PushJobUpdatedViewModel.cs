/*
 * Popup view model announcing that a pushed job was updated. It sets the title, and its only
 * action, the cancel command, just closes the popup.
 */
using System;
using System.ServiceModel;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    public class PushJobUpdatedViewModel : PushJobDownloadBaseViewModel
    {
        public PushJobUpdatedViewModel(PushJobDownloadPopupPage.DataModel data) : base(data, false, true)
        {
            Title = TextResources.v4_job_updated;
        }
        public override ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            await CloseView();
        }), CanExecuteCommand);

    }
}
