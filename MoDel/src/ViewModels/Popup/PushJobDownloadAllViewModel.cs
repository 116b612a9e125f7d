/*
 * Downloads a list of vehicles one after another in a popup and shows progress. OnAppearing
 * subscribes to ProgressReporter messages on a fixed id and starts DownloadJobs. For each vehicle
 * it downloads the vehicle, prepares its job data while reporting progress under that id, and
 * notifies the server. When the loop ends or an exception stops it, the popup closes and sends
 * AddJobPopupPageClosed with the vehicles finished so far. OnDisappearing removes the
 * subscription.
 */
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Models;
using MoDel.Resx;
using static MoDel.Views.Popup.PushJobDownloadAllPopupPage;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels.Popup
{
	public class PushJobDownloadAllViewModel : ViewModelBase
	{
		private float _progress;
		private string _proressText;

		public string Error { get; private set; }

		public float Progress
		{
			get => _progress;
			set => SetProperty(ref _progress, value);
		}

		public string ProgressText
		{
			get => _proressText;
			set => SetProperty(ref _proressText, value);
		}

		private const string progressId = "PushJobDownloadAllProgress";

		private int _totalJobs;
		private int _jobsDone;
		private List<MoDel.Views.Popup.PushJobDownloadAllPopupPage.DataModel> _vehicles;

		public int JobsDone
		{
			get => _jobsDone;
			set
			{
				SetProperty(ref _jobsDone, value, () =>
				{
					OnPropertyChanged(nameof(ProgressText));
				});
			}
		}

		private VehicleDownloadHelper downloadHelper = new VehicleDownloadHelper();

		private Command _cancelCommand;

		public Command CancelCommand
		{
			get => _cancelCommand;
			set => SetProperty(ref _cancelCommand, value);
		}

		public PushJobDownloadAllViewModel(List<DataModel> vehicles)
		{
			_vehicles = vehicles;
			_totalJobs = vehicles.Count;
			_jobsDone = 0;
			Title = TextResources.v4_new_job;

			CancelCommand = new Command(() =>
			{
				downloadHelper.CancelProcess();
			});
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			MessagingCenter.Subscribe<ProgressReporter, int>(
				this,
				progressId,
				(pSender, progress) =>
				{
					UpdateProgress(progress);
				});

			DownloadJobs();
		}

		public override void OnDisappearing()
		{
			base.OnDisappearing();
			MessagingCenter.Unsubscribe<ProgressReporter>(this, progressId);
		}

		/// <summary>
		/// The incoming value is a percentage, so 40 gives a Progress of 0.4. The text shows
		/// completed jobs over the total, such as 2 / 5.
		/// </summary>
		private void UpdateProgress(float progress)
		{
			float tempProgress = progress / 100;
			Progress = tempProgress;
			ProgressText = $"{_jobsDone} / {_totalJobs}";
		}

		public async void DownloadJobs()
		{
			UpdateIsBusy(true);

			try
			{
				for (int i = 0; i < _vehicles.Count; ++i)
				{
					var model = _vehicles[i];
					var serverVehicle = await downloadHelper.DownloadVehicle(model.RegNo, null, model.Guid);

					await downloadHelper.PrepareJobData(serverVehicle, progressId);
					await downloadHelper.NotifyJobDownloaded(
						serverVehicle.BaseUniqueId ?? serverVehicle.UniqueId,
						true);
					// Counts finished vehicles; after the third, GetRange(0, 3) later returns the
					// first three models.
					_jobsDone = i + 1;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.StackTrace);
			}

			UpdateIsBusy(false);
			await CloseView();
			MessagingCenter.Send(this, "AddJobPopupPageClosed", _vehicles.GetRange(0, _jobsDone));
		}
	}
}
