/*
 * Splits a form's sections into pages and moves between them, saving each page on the way.
 * Initialize groups sections into pages at page breaks and may insert a generated vehicle type
 * selector section around the first section that has a flat car control; all pages share one
 * renderer and one loader. Next validates and saves before advancing, Back saves without
 * validation, and both then pass over selector pages that the flat car helper says to skip. Page
 * property changes are relayed so InvalidControl and IsLoaded follow the pages. Initialize must
 * run before any member that reads the pages or the form.
 */
using MoDel.Data;
using MoDel.DataForms.Renderers;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using www.ralrador.com.MoDel.Entities;
using Form = www.ralrador.com.MoDel.Entities.Form2;
using FormSection = www.ralrador.com.MoDel.Entities.FormSection2;
using FormControl = www.ralrador.com.MoDel.Entities.FormControl2;
using FlatCarConfiguration = www.ralrador.com.MoDel.Entities.FlatCarConfiguration2;
using EmailFieldValue = www.ralrador.com.MoDel.Entities.EmailFieldValue2;
using SignatureFieldValue = www.ralrador.com.MoDel.Entities.SignatureFieldValue2;

namespace MoDel.DataForms
{
    public class DataFormNavigation : BindableViewModelBase, IDisposable
    {
        private readonly EditingContext _editingContext;
        /// <summary>
        /// Filled only once Initialize finishes; index 0 is the first page.
        /// </summary>
        private List<DataFormPageModel> _pages;

        private Form _form;
        /// <summary>
        /// Index into _pages of the page shown; Next and Back check the ends before changing it.
        /// </summary>
        private int _currentIndex;
        private bool _isInitialized;

        private ControlSequenceRenderer _renderer;

        /// <summary>
        /// One loader shared by all pages, so its modified flag and pending signature value are
        /// shared too.
        /// </summary>
        private readonly DataFormLoader _formLoader;
        private UI.DynamicControls.IDynamicControl _invalidControl;
        private bool _isLoaded;
        
        /// <summary>
        /// Passed only to expenses pages, which use them to add and remove items.
        /// </summary>
        private Func<UI.DynamicControls.IDynamicControl, int, bool, Task> _addItemAction;
        private Func<UI.DynamicControls.IDynamicControl, bool, Task> _removeItemAction;
        public DataFormNavigation(EditingContext editingContext, Func<UI.DynamicControls.IDynamicControl, int, bool, Task> addItemAction, Func<UI.DynamicControls.IDynamicControl, bool, Task> removeItemAction)
        {
            _editingContext = editingContext;
            _formLoader = new DataFormLoader(editingContext);
            _addItemAction = addItemAction;
            _removeItemAction = removeItemAction;
        }

        public bool IsStart => _currentIndex == 0;
        /// <summary>
        /// With a single page, IsStart and IsEnd are both true.
        /// </summary>
        public bool IsEnd => _currentIndex == LastPageIndex;
        public int LastPageIndex => _pages.Count - 1;
        public string FormName => _form.Name;

        public UI.DynamicControls.IDynamicControl InvalidControl
        {
            get => _invalidControl;
            set => SetProperty(ref _invalidControl, value);
        }

        public bool IsLoaded
        {
            get => _isLoaded;
            set => SetProperty(ref _isLoaded, value);
        }

        /// <summary>
        /// Reads the page's own flag, while IsLoaded only follows the current page through the
        /// PropertyChanged relay.
        /// </summary>
        public bool IsCurrentPageLoaded => _pages[_currentIndex].IsLoaded;

        #region Form Rendering
        public async Task Initialize()
        {
            // The flag is set before the first await, so a second call made while the first is
            // still running returns at once, before pages exist.
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;

            _form = await _editingContext.GetForm();
            _renderer = new ControlSequenceRenderer(_editingContext, _form.Name);

            List<FormSection> pageSections;
            List<DataFormPageModel> pages = new List<DataFormPageModel>();
            FormSection[] sections = _form.Sections;

            int currentSectionIdx = 0;
            bool flatcarSelectorAdded = false;

            // Each pass builds one page: sections are taken in order until one with a page break
            // has been added or a flat car rule ends the page early.
            do
            {
                pageSections = new List<FormSection>();
                while (currentSectionIdx < sections.Length)
                {
                    var section = sections[currentSectionIdx];

                    // Flat car handling happens only until one of its branches sets
                    // flatcarSelectorAdded; later flat car sections are treated as ordinary
                    // sections.
                    if (!flatcarSelectorAdded)
                    {
                        var flatCarHelper = ContextFactory.GetService<FlatCarHelper>(this._editingContext.Scope);
                        var flatCarControl = flatCarHelper.GetFlatCarControl(section);
                        if (flatCarControl != null)
                        {
                            var config = flatCarControl.Configuration as FlatCarConfiguration;

                            var flatCarSelectorGroup = await flatCarHelper.GetFlatCarSelectorGroup(config);
                            // With exactly one selector, no selector is shown: the choice is
                            // stored in the document if not already there, and the page closes
                            // before the flat car section, which opens the next page because the
                            // index was not advanced. Sections A then B, with B holding the
                            // control, give page [A] then a page starting with B.
                            if (flatCarSelectorGroup?.Selectors.Length == 1)
                            {
                                var doc = await _editingContext.GetDocument();
                                if (doc["VehicleTypeSelector"] == null)
                                {
                                    await flatCarHelper.SaveVehicleTypeSelector(flatCarSelectorGroup, _editingContext);
                                }
                                flatcarSelectorAdded = true;
                                break;
                            }
                            else if (!String.IsNullOrWhiteSpace(config.Selector))
                            {
                                // If any flat car in the document is already skipped, no selector
                                // is added and the page likewise ends just before this section.
                                bool flatCarSkipped = false;
                                var doc = await _editingContext.GetDocument();
                                foreach (var flatCar in doc.FlatCars)
                                {
                                    if (flatCar.IsSkipped)
                                    {
                                        flatcarSelectorAdded = true;
                                        flatCarSkipped = true;
                                        break;
                                    }
                                }

                                if (flatCarSkipped)
                                    break;

                                // The generated section holds only the flat car control and
                                // carries the name ShouldSkip looks for; it closes the current
                                // page, and the flat car section opens the next one.
                                FormSection selectorSection = new FormSection()
                                {
                                    Name = "VehicleTypeSelector",
                                    Controls = new FormControl[] { flatCarControl},
                                    Title = Resx.TextResources.v4_item_type
                                };
                                flatcarSelectorAdded = true;
                                pageSections.Add(selectorSection);
                                break;
                            }
                        }
                    }

                    pageSections.Add(section);
                    currentSectionIdx++;
                    if (section.HasPageBreak)
                    {
                        break;
                    }
                }

                // A pass that added nothing, such as one ended by a flat car rule before any
                // section, produces no page; continue still tests the loop condition, so the same
                // section is taken on the next pass.
                if (pageSections.Count <= 0)
                {
                    continue;
                }

                DataFormPageModel page;
                // Expenses forms get the page type that adds and removes items through the two
                // actions.
                if (DocumentHelper.IsExpensesForm(this._form))
                {
                    page = new DataFormExpensesPageModel(pageSections, this._renderer, this._formLoader, this._editingContext, _addItemAction,_removeItemAction);
                }
                else
                {
                    page = new DataFormPageModel(pageSections, this._renderer, this._formLoader, this._editingContext);
                }

                // Invalid controls are relayed from any page, but IsLoaded only from the page that
                // is current when it changes.
                page.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(InvalidControl))
                    {
                        InvalidControl = ((DataFormPageModel)sender).InvalidControl;
                    }
                    else if (args.PropertyName == nameof(IsLoaded))
                    {
                        DataFormPageModel source = (DataFormPageModel)sender;
                        DataFormPageModel current = _pages[_currentIndex];
                        if (current == source)
                        {
                            IsLoaded = source.IsLoaded;
                        }
                    }
                };

                pages.Add(page);
            } while (currentSectionIdx < sections.Length);

            this._pages = pages;
        }

        /// <summary>
        /// A page counts as skippable only if its first section is the generated selector and the
        /// flat car helper says so.
        /// </summary>
        private async Task<bool> ShouldSkip()
        {
            var page = await GetCurrentPage(false);
            if ("VehicleTypeSelector".Equals(page.Sections.FirstOrDefault()?.Name))
            {
                var flatCarHelper = ContextFactory.GetService<FlatCarHelper>(this._editingContext.Scope);
                return await flatCarHelper.ShouldSkipSelector(_editingContext);
            }
            return false;
        }

        /// <summary>
        /// Try to move to next page.
        /// </summary>
        /// <remarks>This method will set _currentIndex to _currentIndex +1. This method will skip the page if necessary.</remarks>
        /// <returns> Returns True only if the page moved. </returns>
        public async Task<bool> Next(ICommand closeCommand = null)
        {
            bool isMoved = false;
            // At the end there is nothing to advance to; the close command runs and false is
            // returned.
            if (IsEnd)
            {
                closeCommand?.Execute(null);
                return isMoved;
            }
            // Validate and save current page:
            string error = await ValidateAndSaveCurrentPageControls();
            // A validation error keeps the index where it is and the close command unrun; the skip
            // loop below then looks at the unchanged page.
            if (error == null)
            {
                // Move the page
                _currentIndex++;
                isMoved = true;
                closeCommand?.Execute(null);
            }

            // Passes over skippable pages but stops on the last page even if it would be skipped.
            while (await ShouldSkip())
            {
                if (IsEnd)
                {
                    return isMoved;
                }
                _currentIndex++;
                isMoved = true;
            }
            return isMoved;
        }

        /// <summary>
        /// Try to move to back page.
        /// </summary>
        /// <remarks>This method will set _currentIndex to _currentIndex -1. and this method will also skip the page if necessary.</remarks>
        /// <returns> Returns True if the page moved.</returns>
        public async Task<bool> Back()
        {
            bool isMoved = false;
            if (IsStart)
            {
                return isMoved;
            }
            // Going back saves without validation, so unfinished input is kept.
            await SaveCurrentPageControls();
            _currentIndex--;
            isMoved = true;

            // Skippable pages are passed the same way, stopping at the first page; isMoved is
            // already true from the first step.
            while (await ShouldSkip())
            {
                if (IsStart)
                {
                    return isMoved;
                }
                _currentIndex--;
            }
            return isMoved;
        }

        public async Task<DataFormPageModel> GetPage(int index, bool ensureLoaded)
        {
            // Loading is optional; callers that only save or inspect sections pass false.
            DataFormPageModel page = this._pages[index];
            if (ensureLoaded)
            {
                await page.EnsureLoaded();
            }
            return page;
        }

        public async Task ReloadCurrentPage()
        {
            DataFormPageModel currentPage = await GetCurrentPage(false);
            await currentPage.Load();
        }

        public async Task<DataFormPageModel> GetCurrentPage(bool ensureLoaded = false)
        {
            return await GetPage(this._currentIndex, ensureLoaded);
        }

        public async Task<string> ValidateAndSaveCurrentPageControls()
        {
            var currentPage = await GetCurrentPage(false);
            return await currentPage.ValidateAndSave();
        }

        public async Task SaveCurrentPageControls()
        {
            var currentPage = await GetCurrentPage(false);
            await currentPage.Save();
        }

        /// <summary>
        /// Refreshes the first first-signature control, across all pages, whose key matches
        /// case-insensitively and whose value the document holds; the vehicle's default CC address
        /// is put on the email part before the value is set. Pages without controls are passed
        /// over.
        /// </summary>
        public async Task UpdateControlValue(string controlKey)
        {
            UI.DynamicControls.IHasControlKey controlKeyControl;
            bool signatureCleared = false;
            foreach (var page in _pages)
            {
                if (page.Controls == null)
                    continue;
                // Once one control has been refreshed the remaining pages are not searched; the
                // inner break only ends the current page's loop.
                if (signatureCleared)
                    break;
                foreach (var control in page.Controls)
                {
                    if (control.FormControl != null
                        && control.Type == FormControlType.FirstSignature
                        && (controlKeyControl = control as UI.DynamicControls.IHasControlKey) != null)
                    {
                        if (!string.IsNullOrWhiteSpace(controlKeyControl.ControlKey) && controlKeyControl.ControlKey.Equals(controlKey, StringComparison.OrdinalIgnoreCase))
                        {
                            var document = await _editingContext.GetDocument();
                            // A matching key with no stored value is not a match, so the search
                            // goes on.
                            if (document.DataSet.TryGetValue(controlKey, out var value))
                            {
                                var vehicle = await _editingContext.GetVehicle();
                                if (value is EmailFieldValue emailValue)
                                {
                                    emailValue.DefaultCCEmail = vehicle.DefaultCCEmail;
                                }
                                else
                                {
                                    var signatureField = value as SignatureFieldValue;
                                    if (signatureField != null && signatureField.Email != null)
                                        signatureField.Email.DefaultCCEmail = vehicle.DefaultCCEmail;

                                }
                                control.SetValue(value, false);
                                signatureCleared = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes only controls that pages have created and that implement IDisposable; the pages
        /// themselves are not disposed.
        /// </summary>
        public void Dispose()
        {
            foreach (var page in this._pages)
            {
                if (page.Controls != null)
                {
                    foreach (var control in page.Controls)
                    {
                        if (control is IDisposable disposableControl)
                        {
                            disposableControl.Dispose();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
