/*
 * Extends a data form page with user-added expense amounts and a read-only Total field that sums
 * them. After the base render, it inserts a "+" button before Total when editing is allowed, locks
 * Total, and recreates one expense field for each dataset key containing the expense name. Each
 * expense control is inserted into the flat Controls list and into a section list, in front of an
 * anchor control, then passed to the add callback before Init. Removing an expense takes it out of
 * those lists and out of the document dataset, and adds, removals, loads and unfocus events all
 * recompute the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MoDel.DataForms;
using MoDel.DataForms.Renderers;
using MoDel.DataLayer.Entities;
using MoDel.UI.DynamicControls;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    public class DataFormExpensesPageModel : DataFormPageModel
    {
        private const string TOTAL_FIELD_NAME = "Total";
        private const string ADD_EXPENSE_FIELD_NAME = "Local_AddNewExpense";
        private const string EXPENSE_FIELD_NAME = "Local_ExpenseItem";

        private readonly Func<IDynamicControl, int, bool, Task> _addItemAction;
        private readonly Func<IDynamicControl, bool, Task> _removeItemAction;

        /// <summary>
        /// Highest numeric suffix seen so far; new names pre-increment it, so after loading
        /// "Local_ExpenseItem3" the next added field is "Local_ExpenseItem4".
        /// </summary>
        private int newItemIndex = 0;

        public DataFormExpensesPageModel(List<FormSection2> sections, ControlSequenceRenderer renderer,
            DataFormLoader loader, EditingContext editingContext, 
            Func<IDynamicControl, int, bool, Task> addItemAction,
            Func<IDynamicControl, bool, Task> removeItemAction)
            : base(sections, renderer, loader, editingContext)
        {
            _addItemAction = addItemAction;
            _removeItemAction = removeItemAction;
        }

        public override async Task Render()
        {
            await base.Render();
            // The button exists only in edit mode, which is why AddNewEmptyItem anchors on the
            // button when editable and on Total when read-only.
            if (!_editingContext.IsReadOnly)
            {
                await CreateAddButton();
            }

            MakeTotalReadOnly();

            // Must follow CreateAddButton, because in edit mode the restored fields are inserted
            // in front of the button and are skipped if it is absent.
            await CreateEmptyFieldsForAdditonalExpenses();
        }

        public override async Task Load()
        {
            await base.Load();
            // Recomputed here because the base load fills in the field values the sum reads.
            UpdateTotal();
        }

        private void MakeTotalReadOnly()
        {
            var totalView = Controls.Find(item => item.Name == TOTAL_FIELD_NAME);
            if (totalView == null)
                return;

            ((DynamicControlBase)totalView).IsReadOnly = true;
        }

        private async Task CreateAddButton()
        {
            var totalIndex = Controls.FindIndex(item => item.Name == TOTAL_FIELD_NAME);

            if (totalIndex == -1)
                return;


            var formControl = new FormControl2()
            {
                Title = "",
                IsMandatory = false,
                AllowCopy = false,
                Name = ADD_EXPENSE_FIELD_NAME
            };

            var control = new DynamicButton(formControl, "+",
                        LayoutOptions.EndAndExpand, new Command(() => { AddNewEmptyItem(); }));

            // Inserting at Total's index puts the button directly before Total and pushes Total
            // down by one.
            Controls.Insert(totalIndex, control);

            // The same control instance is added to every section that holds Total, with no break,
            // unlike the expense fields.
            foreach (var section in _sectionControlsMap)
            {
                var sectionControllIndex = section.Value.FindIndex(c => c.Name == TOTAL_FIELD_NAME);

                if (sectionControllIndex < 0)
                    continue;

                section.Value.Insert(sectionControllIndex, control);
            }

            await control.Init();
        }

        private async Task CreateEmptyFieldsForAdditonalExpenses()
        {
            var document = await _editingContext.GetDocument();

            // The last dot-separated part of each key becomes the control name, so
            // "Section.Local_ExpenseItem2" gives "Local_ExpenseItem2".
            var customExpenses = document.DataSet.Where(i => i.Key.Contains(EXPENSE_FIELD_NAME)).Select(i => i.Key.Split('.').LastOrDefault());

            foreach (var expense in customExpenses)
            {
                await AddNewEmptyItem(expense);

                // Raising the counter to the largest restored suffix keeps later generated names
                // from repeating a loaded one.
                var index = GetIndex(expense);
                if (index > newItemIndex)
                    newItemIndex = index;
            }
        }
        
        private int GetIndex(string value)
        {
            try
            {
                // The first match is the trailing digit run, so "Local_ExpenseItem12" gives "12";
                // with no trailing digits the match is empty, int.Parse throws and -1 is returned,
                // which never raises the counter.
                var numeric = Regex.Matches(value, "[0-9]*$");
                var match = numeric[0];

                return int.Parse(match.Value);
            }
            catch(Exception)
            {
                return -1;
            }
        }

        private async Task AddNewEmptyItem(string name = null)
        {
            // Each new field goes just before the anchor, so repeated adds appear in creation
            // order above the button or Total.
            var index = _editingContext.IsReadOnly 
                ? Controls.FindIndex(item => item.Name == TOTAL_FIELD_NAME) 
                : Controls.FindIndex(item => item.Name == ADD_EXPENSE_FIELD_NAME);

            if (index < 0)
                return;

            var formControl = new FormControl2()
            {
                Configuration = new TextControlConfiguration(){ InitialData = "0,00" , IsSensitiveData = true, ReadOnly = _editingContext.IsReadOnly},
                Title = "",
                IsMandatory = true,
                AllowCopy = true,
                Type = FormControlType.NumberDecimal,
                Name = name ?? EXPENSE_FIELD_NAME + (++newItemIndex),
            };

            var control = new DynamicKeyValueEditTexts(RemoveLocalExpense)
            {
                FormControl = formControl,
                KeyboardType = Keyboard.Numeric
            };
            
            control.IsReadOnly = _editingContext.IsReadOnly;

            Controls.Insert(index, control);

            // The break below means only the first section in map order that holds the anchor
            // receives the field.
            foreach (var section in _sectionControlsMap)
            {
                var sectionControllIndex = (_editingContext.IsReadOnly) ?
                    section.Value.FindIndex(c => c.Name == TOTAL_FIELD_NAME)
                    : section.Value.FindIndex(c => c.Name == ADD_EXPENSE_FIELD_NAME);
                if (sectionControllIndex < 0)
                    continue;

                section.Value.Insert(sectionControllIndex, control);
                break;
            }

            // The callback receives the position in Controls and false, and runs before the
            // unfocus handler is attached and before Init.
            await _addItemAction.Invoke(control, index, false);
            control.SetUnfocusedEvent(DynamicControlUnfocused);

            await control.Init();

            UpdateTotal();
        }

        /// <summary>
        /// Called back by the expense control itself when the user removes it.
        /// </summary>
        private async void RemoveLocalExpense(DynamicKeyValueEditTexts expense)
        {
            Controls.Remove(expense);

            foreach (var section in _sectionControlsMap)
            {
                var sectionControllIndex = section.Value.FindIndex(c => c.Name == expense.FormControl.Name);
                if (sectionControllIndex < 0)
                    continue;

                section.Value.RemoveAt(sectionControllIndex);
                break;
            }

            var document = await _editingContext.GetDocument();
            // Only the first dataset key ending with the control name is removed; if none matches,
            // the dataset is left as is.
            var sectionFieldName = document.DataSet.Where(item => item.Key.EndsWith(expense.FormControl.Name)).Select(item => item.Key).FirstOrDefault();

            if (sectionFieldName != null)
            {
                document.DataSet.Remove(sectionFieldName);
            }

            await _removeItemAction(expense, false);
            UpdateTotal();
        }

        protected override void DynamicControlUnfocused(object sender, FocusEventArgs e, IDynamicControl control)
        {
            // The base handling runs first so the sum reads the value it has just processed.
            base.DynamicControlUnfocused(sender, e, control);
            UpdateTotal();
        }

        private void UpdateTotal()
        {
            // Nothing is summed unless Total is a DynamicNumericField.
            var totalView = Controls.Where(item => item.Name == TOTAL_FIELD_NAME).FirstOrDefault() as DynamicNumericField;
            if (totalView == null)
                return;

            decimal total = 0;

            // Every numeric field other than Total is added in, not only the expense fields.
            foreach (var control in Controls)
            {
                if (control.Name == TOTAL_FIELD_NAME)
                    continue;

                if (control is DynamicNumericField dNumeric)
                {
                    total += ParseText(dNumeric.Text);
                }
                else if (control is DynamicKeyValueEditTexts dvalues)
                {
                    total += ParseText(dvalues.Text);
                }
            }
            // The "F" format uses the current culture's separator and default decimal digits.
            totalView.Text = total.ToString("F");
        }

        private decimal ParseText(string text)
        {
            try
            {
                // Commas become dots; the last dot-separated part is the fraction and the earlier
                // parts are joined as the whole number, so "1.234,56" is read as 1234.56 and
                // "12,5" as 12.5; anything unparsable, including null text, counts as 0.
                var parts = text.Replace(",", ".").Split('.');
                // A single part such as "42" is parsed as it is; "1.234.567,8" becomes
                // "1234567.8".
                var value = parts.Length > 1
                    ? string.Concat(parts.Take(parts.Length - 1)) + "." + parts.Last()
                    : parts[0];

                return Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
