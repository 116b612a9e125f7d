/*
 * Popup view model telling the user that a pushed job was removed. It has a single button,
 * labelled Ok, whose command closes the popup and then calls the supplied action with the stored
 * notification, so the caller decides what happens next.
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
    public class PushJobRemovedViewModel : PushJobDownloadBaseViewModel
    {
        private Action<Notification> okAction;
        private Notification notification;

        public PushJobRemovedViewModel(PushJobDownloadPopupPage.DataModel data, Notification notification, string title, Action<Notification> okAction) : base(data, false, true)
        {
            Title = title;
            this.notification = notification;
            this.okAction = okAction;
        }

        public override string CancelText => TextResources.Ok;
        public override ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            await CloseView();
            okAction(notification);
        }), CanExecuteCommand);
    }
}
