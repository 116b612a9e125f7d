// Stand-in for DLToolkit.Forms.Controls.FlowListView (FlowListView), written for this machine: the
// package is not served here. A ListView whose rows hold FlowColumnCount items of FlowItemsSource each:
// ItemsSource is the list of rows (kept in step with FlowItemsSource and its collection changes), each
// row a ViewCell with a Grid of one column per item, each item's view made by FlowColumnTemplate and
// bound to the item; tapping an item's view runs FlowItemTappedCommand with the item. When there are
// no items the list holds one row made by FlowEmptyTemplate (a Cell template).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    /// <summary>
    /// Every change to the items, their collection, the column count or a template funnels into
    /// RebuildRows, which cuts FlowItemsSource into FlowRow chunks of FlowColumnCount items and
    /// refills the one list that serves as ItemsSource. FlowRowTemplateSelector then gives each row
    /// a FlowRowCell, or gives the FlowEmptyRow marker FlowEmptyTemplate. A cell builds its grid
    /// when its BindingContext is set, takes each item's view from CreateItemView and sends taps
    /// back through OnItemTapped.
    /// </summary>
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty =
            BindableProperty.Create(nameof(FlowItemsSource), typeof(IEnumerable), typeof(FlowListView),
                propertyChanged: (b, o, n) => ((FlowListView)b).OnFlowItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty FlowColumnCountProperty =
            BindableProperty.Create(nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1,
                validateValue: (b, v) => (int)v > 0,
                propertyChanged: (b, o, n) => ((FlowListView)b).RebuildRows());

        /// <summary>
        /// Only stored here: nothing in this stub reads it when laying out rows. The package uses
        /// it to widen the items of a short last row, so the two agree only for None, which is the
        /// one value this stub's enum has.
        /// </summary>
        public static readonly BindableProperty FlowColumnExpandProperty =
            BindableProperty.Create(nameof(FlowColumnExpand), typeof(FlowColumnExpand), typeof(FlowListView), FlowColumnExpand.None);

        public static readonly BindableProperty FlowColumnTemplateProperty =
            BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView),
                propertyChanged: (b, o, n) => ((FlowListView)b).RebuildRows());

        public static readonly BindableProperty FlowEmptyTemplateProperty =
            BindableProperty.Create(nameof(FlowEmptyTemplate), typeof(DataTemplate), typeof(FlowListView),
                propertyChanged: (b, o, n) => ((FlowListView)b).RebuildRows());

        public static readonly BindableProperty FlowItemTappedCommandProperty =
            BindableProperty.Create(nameof(FlowItemTappedCommand), typeof(ICommand), typeof(FlowListView));

        readonly ObservableCollection<object> _rows = new ObservableCollection<object>();

        public FlowListView()
        {
            ItemTemplate = new FlowRowTemplateSelector(this);
            ItemsSource = _rows;
        }

        /// <summary>
        /// The real package needs this call so its code is kept by the platform linker; there is no
        /// linker here, so it has nothing to do.
        /// </summary>
        public static void Init()
        {
        }

        public IEnumerable FlowItemsSource
        {
            get => (IEnumerable)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        public int FlowColumnCount
        {
            get => (int)GetValue(FlowColumnCountProperty);
            set => SetValue(FlowColumnCountProperty, value);
        }

        public FlowColumnExpand FlowColumnExpand
        {
            get => (FlowColumnExpand)GetValue(FlowColumnExpandProperty);
            set => SetValue(FlowColumnExpandProperty, value);
        }

        /// <summary>Makes the view of one item (a DataTemplateSelector may choose per item).</summary>
        public DataTemplate FlowColumnTemplate
        {
            get => (DataTemplate)GetValue(FlowColumnTemplateProperty);
            set => SetValue(FlowColumnTemplateProperty, value);
        }

        /// <summary>Makes the cell shown when there are no items.</summary>
        public DataTemplate FlowEmptyTemplate
        {
            get => (DataTemplate)GetValue(FlowEmptyTemplateProperty);
            set => SetValue(FlowEmptyTemplateProperty, value);
        }

        public ICommand FlowItemTappedCommand
        {
            get => (ICommand)GetValue(FlowItemTappedCommandProperty);
            set => SetValue(FlowItemTappedCommandProperty, value);
        }

        void OnFlowItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnFlowItemsCollectionChanged;
            if (newSource is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnFlowItemsCollectionChanged;
            RebuildRows();
        }

        void OnFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildRows();
        }

        void RebuildRows()
        {
            var rows = new List<object>();
            var columns = FlowColumnCount;
            List<object> row = null;
            if (FlowItemsSource != null)
            {
                foreach (var item in FlowItemsSource)
                {
                    if (row == null || row.Count == columns)
                    {
                        row = new List<object>(columns);
                        rows.Add(new FlowRow(row));
                    }
                    row.Add(item);
                }
            }
            if (rows.Count == 0 && FlowEmptyTemplate != null)
                rows.Add(FlowEmptyRow.Instance);

            _rows.Clear();
            foreach (var r in rows)
                _rows.Add(r);
        }

        internal void OnItemTapped(object item)
        {
            var command = FlowItemTappedCommand;
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }

        internal View CreateItemView(object item)
        {
            var template = FlowColumnTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, this);
            if (template == null)
                return new Label { Text = item?.ToString() };

            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null)
                throw new InvalidOperationException("FlowColumnTemplate must make a View or a ViewCell.");
            return view;
        }

        /// <summary>One row of the list: the items shown side by side.</summary>
        public sealed class FlowRow : ReadOnlyCollection<object>
        {
            internal FlowRow(IList<object> items) : base(items)
            {
            }
        }

        sealed class FlowEmptyRow
        {
            public static readonly FlowEmptyRow Instance = new FlowEmptyRow();
        }

        sealed class FlowRowTemplateSelector : DataTemplateSelector
        {
            readonly FlowListView _list;
            readonly DataTemplate _rowTemplate;

            public FlowRowTemplateSelector(FlowListView list)
            {
                _list = list;
                _rowTemplate = new DataTemplate(() => new FlowRowCell(list));
            }

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                return item is FlowEmptyRow ? _list.FlowEmptyTemplate : _rowTemplate;
            }
        }

        sealed class FlowRowCell : ViewCell
        {
            readonly FlowListView _list;

            public FlowRowCell(FlowListView list)
            {
                _list = list;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                View = BindingContext is FlowRow row ? BuildRow(row) : null;
            }

            View BuildRow(FlowRow row)
            {
                var columns = _list.FlowColumnCount;
                var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
                for (var i = 0; i < columns; i++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                for (var i = 0; i < row.Count; i++)
                {
                    var item = row[i];
                    var view = _list.CreateItemView(item);
                    view.BindingContext = item;
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (sender, e) => _list.OnItemTapped(item);
                    view.GestureRecognizers.Add(tap);
                    Grid.SetColumn(view, i);
                    grid.Children.Add(view);
                }
                return grid;
            }
        }
    }
}
