/*
 * Lists every vehicle in the local data context as compound stopover entries and drives the popups
 * used to act on them. ReloadView reads all vehicle ids, and ReadVehicles loads each vehicle's
 * short details through the entity cache, maps them to CompoundStopoverDetails, fills blank text
 * fields with a placeholder and sorts the result, which replaces Vehicles. Reloads run when the
 * view appears, on pull-to-refresh and when the stopover form sends "PushedJobRemoved". Tapping an
 * item first asks for an action in one popup, then pushes a form popup for that vehicle and
 * action.
 */
using MoDel.Data;
using MoDel.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Microsoft.Extensions.DependencyInjection;
using MoDel.DataLayer.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MoDel.Extensions;
using MoDel.Shared.Extensions;
using System.Collections.Generic;
using www.ralrador.com.MoDel.Entities;
using MoDel.Views.Popup;
using MoDel.Helpers;
using System.Windows.Input;
using MoDel.Views;
using MoDel.ViewModels.Popup;
using MoDel.Resx;
using AutoMapper;
using System.Windows;
using Microsoft.Extensions.Logging;
using Rg.Plugins.Popup.Services;

namespace MoDel.ViewModels
{
    public class CompoundStopoverViewModel : ViewModelBase
    {
        /// <summary>
        /// Adds the address fields the list shows on top of the short vehicle details; instances
        /// are produced by mapping a VehicleDetailsShort in ReadVehicles.
        /// </summary>
        public class CompoundStopoverDetails : VehicleDetailsShort
        {
            public string CollectionAddress { get; set; }
            public string DeliveryAddress { get; set; }
            /// <summary>
            /// Recomputed on each read from the mapped JobProfile.
            /// </summary>
            public bool IsOnSiteInspection => JobProfile == JobProfileType.OnSiteInspection;
        }
        #region Public Properties

        private List<CompoundStopoverDetails> _vehicles;
        private ICommand _itemTappedCommand;
        private ICommand _openFactoryOptionsCommand;

        public List<CompoundStopoverDetails> Vehicles
        {
            get => _vehicles;
            set => SetProperty(ref _vehicles, value);
        }

        public ICommand ItemTappedCommand
        {
            get => _itemTappedCommand;
            set => SetProperty(ref _itemTappedCommand, value);
        }
        public ICommand OpenFactoryOptionsCommand
        {
            get => _openFactoryOptionsCommand;
            set => SetProperty(ref _openFactoryOptionsCommand, value);
        }

        /// <summary>
        /// The list stays shown; with no vehicles its empty view offers to reload.
        /// </summary>
        public bool HasAnyJob => true;

        /// <summary>
        /// Each read builds a new command object around ReloadView.
        /// </summary>
        public ICommand PullToRefreshCommand => new Command(AsyncCommand(ReloadView), CanExecuteCommand);

        public CompoundStopoverViewModel()
        {
            // A removal reported by the form view model triggers a full reload; the event
            // arguments are not used.
            MessagingCenterHelper.SubscribeOnce<CompoundStopoverFormViewModel, VehicleRemovedEventArgs>(this, "PushedJobRemoved", async (source, args) =>
            {
                await OnVehicleRemoved();
            });

            ItemTappedCommand = new Command<CompoundStopoverDetails>(AsyncCommand<CompoundStopoverDetails>(async vehDetails =>
            {
                var page = new CompoundStopoverActionPopupPage();
                // The chosen action is awaited first, so the form popup is built with
                // result.Action.
                var result = await page.ShowPopupWithResult<CompoundStopoverActionPopupPage.ViewModel, CompoundStopoverActionPopupPage.Result>(this);

                var formPage = new CompoundStopoverFormPopupPage(vehDetails, result.Action);
                PopupNavigation.Instance.PushAsync(formPage);
            }));


            OpenFactoryOptionsCommand = new Command<CompoundStopoverDetails>(AsyncCommand<CompoundStopoverDetails>(async vehDetails =>
            {
                using var scope = App.CreateScope();
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                // Only the vehicle id is passed; the helper is left to find that vehicle's
                // options.
                await vehicleHelper.OpenVehicleOptionsPopupFor(vehDetails.Id);
            }));
        }

        private async Task OnVehicleRemoved()
        {
            await ReloadView();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            ReloadView();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        #endregion Public Properties

        #region Public Methods
        public async Task ReloadView()
        {
            // The using block stays open across the awaits, so the cache and its context remain
            // usable until ReadVehicles returns.
            using var scope = App.CreateScope();
            var entityCache = ContextFactory.GetService<EntityCache>(scope);
            DataContext context = entityCache.Context;
            // No filter is applied, so every vehicle stored in the context is listed.
            var vehicleIds = await context.Vehicles.Select(v => v.Id).ToListAsync();

            Vehicles = await ReadVehicles(vehicleIds, entityCache);
        }

        #endregion Public Methods

        #region Private Methods

        private async Task<List<CompoundStopoverDetails>> ReadVehicles(List<long> ids, EntityCache cache)
        {

            var vehicles = new List<CompoundStopoverDetails>();

            DataContext context = cache.Context;

            foreach (var vehicleId in ids)
            {
                // Links each vehicle to the current identity's Guid before its details are read.
                cache.AddVehicleUserGuid(vehicleId, App.CurrentIdentity.Guid);
                // Details are read without decrypting the vehicle; a null result skips that
                // vehicle instead of adding an empty entry.
                VehicleDetailsShort vehicleDetail = await cache.GetVehicleDetails<VehicleDetailsShort>(vehicleId, populateDocumentDescriptions: true, decryptVehicle: false);
                if (vehicleDetail == null)
                    continue;

                CompoundStopoverDetails vehicle = Mapper.Map<CompoundStopoverDetails>(vehicleDetail);
                SetDefaults(vehicle);
                vehicles.Add(vehicle);
            }

            // Orders by RequiredDateValue with the arguments swapped, the reverse of the
            // tie-breaker's direction, then by DeliveryTimeOrder. With CompareTo-style results,
            // required dates on day 5 and day 3 put day 5 first, and two entries on day 5 are
            // ordered by delivery time order.
            vehicles.Sort((v1, v2) =>
            {
                var c = v2.RequiredDateValue.Compare(v1.RequiredDateValue);
                if (c != 0)
                    return c;

                return v1.DeliveryTimeOrder.Compare(v2.DeliveryTimeOrder);

            });

            return vehicles;
        }

        private void SetDefaults(CompoundStopoverDetails details)
        {
            // The " -" placeholder takes the place of missing text in these three fields so the
            // list has something to show.
            details.CollectionAddress = details.CollectionAddress.TextOrDefault(" -");
            details.DeliveryAddress = details.DeliveryAddress.TextOrDefault(" -");
            details.AvailableDate = details.AvailableDate.TextOrDefault(" -");
        }


        #endregion Private Methods

    }
}
