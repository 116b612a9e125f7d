/*
 * Builds and restyles a grid of buttons from a bound list. Assigning ItemsSource moves the
 * collection-change subscription from the old list to the new one and rebuilds every button, and
 * any change event on an observable list rebuilds them again. Changes to the selection index or
 * either colour only restyle the existing buttons through UpdateSegments, which treats the
 * position of a button in Children as its item index. Clicking a button writes its index into
 * SelectedSegment, which is two-way, so a bound view model sees the tap.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A row of equal-width buttons, one for each item of ItemsSource, of which one can be
    /// selected. SelectedSegment is the index of the selected item, or -1 for none; tapping a
    /// segment selects it. The selected segment is filled with TintColor and shows its text in
    /// SelectedTextColor; the others show their text in TintColor.
    /// </summary>
    public class SegmentedControl : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(SegmentedControl), null, propertyChanged: ItemsSourceChanged);
        /// <summary>
        /// Two-way so that a tap, which sets this property, flows back to the bound source; the
        /// default of -1 matches no column, so every segment starts unfilled.
        /// </summary>
        public static readonly BindableProperty SelectedSegmentProperty = BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(SegmentedControl), -1, BindingMode.TwoWay, propertyChanged: AppearanceChanged);
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SegmentedControl), Color.Default, propertyChanged: AppearanceChanged);
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(SegmentedControl), Color.Default, propertyChanged: AppearanceChanged);

        public SegmentedControl()
        {
            // Zero spacing makes the borders of neighbouring segments touch, so the row reads as
            // one control.
            ColumnSpacing = 0;
            RowSpacing = 0;
        }

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedSegment
        {
            get { return (int)GetValue(SelectedSegmentProperty); }
            set { SetValue(SelectedSegmentProperty, value); }
        }

        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        public Color SelectedTextColor
        {
            get { return (Color)GetValue(SelectedTextColorProperty); }
            set { SetValue(SelectedTextColorProperty, value); }
        }

        static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SegmentedControl)bindable;
            // Unhooking the old list first keeps a replaced collection from rebuilding this
            // control when it changes later.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= control.OnItemsChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += control.OnItemsChanged;
            // Runs for a null ItemsSource too, which empties the grid.
            control.CreateSegments();
        }

        static void AppearanceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SegmentedControl)bindable).UpdateSegments();
        }

        /// <summary>
        /// Every kind of change, even a single add or move, leads to a full rebuild rather than an
        /// edit of one segment.
        /// </summary>
        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => CreateSegments();

        void CreateSegments()
        {
            // Clearing both children and columns before adding keeps child i in column i, which
            // UpdateSegments relies on.
            Children.Clear();
            ColumnDefinitions.Clear();

            var items = ItemsSource;
            if (items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                // A for loop shares one variable across iterations, so without this copy every
                // click handler would see the final value of i.
                var index = i;
                var segment = new Button
                {
                    Text = items[i]?.ToString(),
                    CornerRadius = 0,
                    BorderWidth = 1,
                    Padding = new Thickness(4, 0)
                };
                segment.Clicked += (sender, e) => SelectedSegment = index;

                // Star widths share the row equally; with three items each segment gets a third of
                // the width.
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                Children.Add(segment, i, 0);
            }

            // New buttons get their colours and selection state at once, without waiting for a
            // property change.
            UpdateSegments();
        }

        void UpdateSegments()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                // The cast holds only while every child is a Button added by CreateSegments.
                var segment = (Button)Children[i];
                // An index outside 0 to Count - 1, such as the default -1, leaves every segment
                // unselected.
                var isSelected = i == SelectedSegment;
                segment.BorderColor = TintColor;
                segment.BackgroundColor = isSelected ? TintColor : Color.Transparent;
                segment.TextColor = isSelected ? SelectedTextColor : TintColor;
            }
        }
    }
}
