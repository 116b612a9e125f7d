/*
 * Builds the expenses screen's grouped list of vehicles. ReloadView reads every vehicle id and
 * loads short details through EntityCache. ReadVehicles drops vehicles that fail to load, were
 * removed before the expenses availability window, or have no expenses document, then sorts the
 * rest into today, this week and older groups. UpdateFilteredData rebuilds the bound Vehicles list
 * from the cached _allVehicles whenever the search text or ExcludeSubmitted changes, so nothing is
 * shown until a reload has finished. Tapping an item opens a data-form page for the vehicle's
 * expenses document, and that page's service scope stays open until the page is popped.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.EntityFrameworkCore;
using P42.Utils;
using Xamarin.Forms;
using MoDel.DataLayer.Data;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Shared.Extensions;
using MoDel.Resx;

namespace MoDel.ViewModels
{
    public class ExpensesViewModel : ViewModelBase
    {
        private string _searchText;
        private bool _isClearButtonVisible;
        private List<VehicleDetailsList> _vehicles;
        /// <summary>
        /// Unfiltered grouped result of the last reload; every filter pass starts from it, and it
        /// is null until the first ReloadView completes.
        /// </summary>
        private List<VehicleDetailsList> _allVehicles;
        /// <summary>
        /// Set once in the constructor from the current culture's first day of the week;
        /// DateIsThisWeek compares against it.
        /// </summary>
        private DateTime _startOfTheWeek;

        public ICommand SearchTextChangedCommand { get; set; }
        public ICommand ClearSearchCommand { get; set; }
        public ICommand ItemTappedCommand { get; set; }
        public ICommand OpenFactoryOptionsCommand { get; set; }

        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        public bool IsClearButtonVisible
        {
            get => _isClearButtonVisible;
            set => SetProperty(ref _isClearButtonVisible, value);
        }

        public List<VehicleDetailsList> Vehicles
        {
            get => _vehicles;
            set => SetProperty(ref _vehicles, value);
        }

        private bool _excludeSubmitted = true;
        public bool ExcludeSubmitted
        {
            get => _excludeSubmitted;
            // The callback makes a change of this flag re-run the filter straight away.
            set => SetProperty(ref _excludeSubmitted, value, () => UpdateFilteredData());
        }


        public ExpensesViewModel()
        {
            OpenFactoryOptionsCommand = new Command<VehicleDetailsShort>(AsyncCommand<VehicleDetailsShort>(async (vehDetails) =>
            {
                using (var scope = App.CreateScope())
                {
                    VehicleHelper _vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                    await _vehicleHelper.OpenVehicleOptionsPopupFor(vehDetails.Id);

                }
            }));

            SearchTextChangedCommand = new Command(() =>
            {
                // A length of exactly 1 means the first character of a new search was typed, so
                // the event is sent once per search rather than on every keystroke.
                if (SearchText.Length == 1)
                    new AnalyticsHelper().SendEvent("expenses_search_used");
                IsClearButtonVisible = !string.IsNullOrEmpty(SearchText);
                UpdateFilteredData();
            });

            ClearSearchCommand = new Command(() =>
            {
                SearchText = string.Empty;
                IsClearButtonVisible = !string.IsNullOrEmpty(SearchText);
                UpdateFilteredData();
            });

            ItemTappedCommand = new Command<VehicleDetailsShort>(AsyncCommand<VehicleDetailsShort>(async (v) =>
            {
                // Not wrapped in using because the editing context and the page keep using the
                // scope after this method returns; PagePoppedAction disposes it.
                var scope = App.CreateScope();
                EntityCache cache = ContextFactory.GetService<EntityCache>(scope);
                // The user guid is registered before the detail load, and UserGuid must have a
                // value here.
                cache.AddVehicleUserGuid(v.Id, v.UserGuid.Value);
                VehicleDetails vehicle = await cache.GetVehicleDetails<VehicleDetails>(v.Id, true, true);
                DocumentDescription document = vehicle.ExpensesDescription;
                var editingContext = new DataForms.EditingContext(document, scope);
                await editingContext.Initialize();
                var page = new Views.DataFormPage(vehicle, editingContext)
                {
                    PagePoppedAction = () =>
                    {
                        scope.Dispose();
                    }
                };
                editingContext.Navigation = Navigation;
                await Navigation.PushAsync(page);
            }));
            // Days back to the culture's week start. With Wednesday (3) and a Monday start (1):
            // (7+3-1)%7 = 2. Adding 7 keeps the result non-negative when today's index is below
            // the start's: Sunday (0) with a Monday start gives (7+0-1)%7 = 6.
            int daysSinceStartOfWeek = (7 + (int)DateTime.Today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7;
            _startOfTheWeek = DateTime.Today.AddDays(-daysSinceStartOfWeek);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The returned task is discarded so OnAppearing returns at once; Vehicles updates when
            // the reload finishes.
            _ = ReloadView();
        }


        public async Task ReloadView()
        {
            using (var scope = App.CreateScope())
            {
                EntityCache entityCache = ContextFactory.GetService<EntityCache>(scope);
                DataContext context = entityCache.Context;
                // Only ids are queried here; ReadVehicles loads each vehicle's details from the
                // cache by id.
                List<long> vehicleIds = await context.AllVehicles.Select(v => v.Id).ToListAsync();
                _allVehicles = await ReadVehicles(vehicleIds, entityCache);
                UpdateFilteredData();
            }
        }



        async Task<List<VehicleDetailsList>> ReadVehicles(List<long> ids, EntityCache cache)
        {
            var groupedJobs = new List<VehicleDetailsList>();

            List<VehicleDetailsShort> todaysJobsList = new List<VehicleDetailsShort>(), thisWeeksJobsList = new List<VehicleDetailsShort>(), lastWeeksJobsList = new List<VehicleDetailsShort>();

            // Cutoff in UTC: a vehicle removed before now minus ExpensesAvailabilityTime is
            // skipped, while one removed more recently is still listed.
            var maxAge = DateTime.UtcNow - App.ExpensesAvailabilityTime;
            foreach (var vehicleId in ids)
            {
                var vehicleDetail = await cache.GetVehicleDetails<VehicleDetailsShort>(vehicleId, true);
                if (vehicleDetail == null)
                {
                    continue;
                }
                if (vehicleDetail.RemovedAt != null && vehicleDetail.RemovedAt < maxAge)
                {
                    continue;
                }
                //if vehicle hasnt expenses dont show it on the list
                if (!VehicleHasExpenses(vehicleDetail))
                {
                    continue;
                }
                // Checks run in order, so a date of today never lands in the week group. Other
                // dates on or after the week start, including future ones, go to this week.
                // Earlier dates and a null RequiredDateValue fall into the last group.
                if (DateIsToday(vehicleDetail.RequiredDateValue))
                    todaysJobsList.Add(vehicleDetail);
                else if (DateIsThisWeek(vehicleDetail.RequiredDateValue))
                    thisWeeksJobsList.Add(vehicleDetail);
                else
                    lastWeeksJobsList.Add(vehicleDetail);
            }

            // Groups are appended in a fixed order; PrepareJobsList skips any group that is empty.
            PrepareJobsList(groupedJobs, todaysJobsList, TextResources.v4_todays_jobs);
            PrepareJobsList(groupedJobs, thisWeeksJobsList, TextResources.v4_this_weeks_jobs);
            PrepareJobsList(groupedJobs, lastWeeksJobsList, TextResources.v4_last_weeks_jobs);
            return groupedJobs;
        }

        bool VehicleHasExpenses(VehicleDetailsBase vehicle)
        {
            return vehicle.ExpensesDescription != null;
        }
        bool ShouldExpensesBeNotSubmitted(VehicleDetailsBase vehicle)
        {
            // Relies on enum order: any status below Submitted counts as not yet submitted.
            return vehicle.ExpensesDescription != null && vehicle.ExpensesDescription.Status < MoDel.DataLayer.Entities.SubmitDocumentStatus.Submitted;
        }

        void UpdateFilteredData()
        {
            // With no search and no exclusion, Vehicles becomes the same list instance as
            // _allVehicles, without copying.
            if (string.IsNullOrWhiteSpace(SearchText) && !ExcludeSubmitted)
            {
                Vehicles = _allVehicles;
            }
            else
            {
                var filteredItems = new List<VehicleDetailsList>();
                var hasSearch = !string.IsNullOrWhiteSpace(SearchText);
                // Both the search text and RegNo are lower-cased invariantly, so the match ignores
                // case.
                string search = hasSearch ? SearchText.ToLowerInvariant() : null;
                // Before the first reload this leaves filteredItems empty, so the list shows
                // nothing.
                if (_allVehicles != null)
                {
                    foreach (var jobGroup in _allVehicles)
                    {
                        // Rebuilds each group under its original key; groups left empty by the
                        // filter are dropped. The search matches RegNo case-insensitively; an
                        // item with no RegNo does not match a search.
                        PrepareJobsList(filteredItems, jobGroup
                            .Where(item => (!hasSearch || (item.RegNo != null &&
                                           item.RegNo.ToLowerInvariant().Contains(search))) &&
                                            (!ExcludeSubmitted || ShouldExpensesBeNotSubmitted(item))).Select(item =>
                                            {
                                                // Add 'isNotLoaded' visual clue for the vehicle as user doesn't change the status
                                                // and to inform user this relates to the expense item it is just so they understand why the expense listed
                                                item.IsNotLoaded = !ShouldExpensesBeNotSubmitted(item);
                                                return item;
                                            }).Select(item => item as VehicleDetailsShort).ToList(), jobGroup.Key);
                    }
                }
                // Assigning a new list through SetProperty gives the view a changed reference to
                // rebind to.
                Vehicles = filteredItems;
            }
        }

        /// <summary>
        /// Sorts jobsList in place, with the latest RequiredDateValue first and ties broken by
        /// ascending DeliveryTimeOrder, then appends it as one group keyed by title. A null or
        /// empty list adds no group.
        /// </summary>
        void PrepareJobsList(List<VehicleDetailsList> group, List<VehicleDetailsShort> jobsList, string title)
        {
            if (jobsList is null || jobsList.Count == 0)
                return;

            jobsList.Sort((v1, v2) =>
            {
                var c = v2.RequiredDateValue.Compare(v1.RequiredDateValue);
                if (c != 0)
                    return c;

                return v1.DeliveryTimeOrder.Compare(v2.DeliveryTimeOrder);
            });

            var list = new VehicleDetailsList { Key = title };
            list.AddRange(jobsList);
            group.Add(list);
        }

        bool DateIsToday(DateTime? date) => date.HasValue && date.Value.Date == DateTime.Today;
        /// <summary>
        /// Only the lower bound is checked, so callers must test DateIsToday first to keep today's
        /// items out of this group.
        /// </summary>
        bool DateIsThisWeek(DateTime? date) => date.HasValue && date.Value.Date >= _startOfTheWeek;
    }
}
