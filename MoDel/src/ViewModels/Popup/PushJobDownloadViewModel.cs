/*
 * Popup view model that turns a pushed job into a downloaded one. Confirming downloads the
 * vehicle, asks the user to confirm it, prepares the job data while showing progress, and then
 * closes the popup. Progress arrives through MessagingCenter under a fixed key, so subscribe and
 * unsubscribe calls bracket the preparation step. Each way of closing broadcasts
 * AddJobPopupPageClosed with a Result, telling listeners whether the job was confirmed, cancelled
 * or removed.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    public class PushJobDownloadViewModel : PushJobDownloadBaseViewModel
    {
        /// <summary>
        /// Given both to PrepareJobData and to the MessagingCenter subscribe and unsubscribe calls,
        /// so these must use the same value.
        /// </summary>
        private const string progressId = "PushJobDownloadProgress";

        private VehicleDownloadHelper downloadHelper = new VehicleDownloadHelper();

        public PushJobDownloadViewModel(PushJobDownloadPopupPage.DataModel data, bool withRemoveButton) : base(data, withRemoveButton, false)
        {
            Title = TextResources.v4_new_job;
        }

        public override ICommand ConfirmCommand => new Command(AsyncCommand(async () =>
        {
            SetMode(Mode.Loading);

            Vehicle2 vehicle = null;

            try
            {
                vehicle = await downloadHelper.DownloadVehicle(this.Data.RegNo, null, this.Data.Guid); ;
            }
            catch (Exception e)
            {
                // Helper exceptions carry a user-facing message; any other failure shows the
                // generic connection text. Either way vehicle stays null and the popup returns to
                // preview.
                if (e is VehicleDownloadHelper.VehicleHelperException || e is VehicleDownloadHelper.VehicleHelperNetworkException)
                    Error = e.Message;
                else
                    Error = TextResources.check_internet_connection;
            }

            if (vehicle == null)
            {
                SetMode(Mode.Preview);
                return;
            }

            // The callback receives the user's answer; declining returns to preview without
            // preparing any job data.
            await downloadHelper.DisplayVehicleConfirmationdialog(vehicle, async (result) =>
            {
                if (!result)
                {
                    SetMode(Mode.Preview);
                    return;
                }

                SubscribeProgress();

                bool hasCompleted = false;

                try
                {
                    hasCompleted = await downloadHelper.PrepareJobData(vehicle, progressId);
                    // Reports the download against the base unique id when there is one, otherwise
                    // against the vehicle's own id.
                    await downloadHelper.NotifyJobDownloaded(vehicle.BaseUniqueId ?? vehicle.UniqueId, true);
                    await this.CloseView();
                    // Unsubscribes after the view is closed. If an exception is thrown before this
                    // line, the catch below unsubscribes and puts the popup back in preview.
                    UnsubscribeProgress();
                
                    // Only a completed preparation removes the pushed entry for this Data.Guid,
                    // through a VehicleHelper from a fresh scope, and broadcasts Confirm.
                    if (hasCompleted)
                    {
                        using (var scope = App.CreateScope())
                        {
                            var vehicleHelper = scope.GetService<VehicleHelper>();
                            await vehicleHelper.RemoveDownloaded(new List<Guid> { Data.Guid });
                        }

                        MessagingCenter.Send(this, "AddJobPopupPageClosed", Result.Confirm);
                    }
                }
                catch (VehicleDownloadHelper.VehicleHelperException e)
                {
                    UnsubscribeProgress();
                    Error = e.Message;
                    SetMode(Mode.Preview);
                }
                catch (Exception e)
                {
                    UnsubscribeProgress();
                    // A cancellation sets no error text; any other failure shows the connection
                    // message.
                    if (!(e is OperationCanceledException))
                        Error = TextResources.check_internet_connection;
                    SetMode(Mode.Preview);
                }
            });
        }), CanExecuteCommand);

        public override ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            // Stops the helper's running process before the popup closes and Cancel is broadcast.
            downloadHelper.CancelProcess();
            await this.CloseView();
            MessagingCenter.Send(this, "AddJobPopupPageClosed", Result.Cancel);
        }), CanExecuteCommand);

        public override ICommand RemoveCommand => new Command(AsyncCommand(async () =>
        {
            await this.CloseView();
            MessagingCenter.Send(this, "AddJobPopupPageClosed", Result.Remove);
        }), CanExecuteCommand);

        public void SubscribeProgress()
        {
            // A report of 0 switches the popup to downloading. Each report sets Progress as a
            // fraction and the label as a percent; for example, 45 gives 0.45 and 45%.
            MessagingCenter.Subscribe<ProgressReporter, int>(this, progressId, (pSender, progress) =>
            {
                if (progress == 0)
                    SetMode(Mode.Downloading);

                var progressValue = progress / 100f;
                Progress = progressValue;
                ProgressText = $"{progress}%";
            });
        }

        public void UnsubscribeProgress()
        {
            MessagingCenter.Unsubscribe<ProgressReporter, int>(this, progressId);
        }

        public enum Result
        {
            Cancel,
            Confirm,
            Remove
        }
    }
}
