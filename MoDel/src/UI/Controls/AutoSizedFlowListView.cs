/*
 * Makes a flow list view ask for a height equal to its item count times RowHeight. Setting
 * IsAutoSizeDisabled keeps the base measurement instead. Assigning a new items source, or any
 * change reported by an observable source, invalidates the measure so the height is worked out
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using DLToolkit.Forms.Controls;

using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    public class AutoSizedFlowListView : FlowListView
    {
        public bool IsAutoSizeDisabled { get; set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ItemsView<Cell>.ItemsSourceProperty.PropertyName)
            {
                InvalidateMeasure();
                if (ItemsSource is INotifyCollectionChanged collManager)
                {
                    // Removing the handler before adding it keeps only one handler when the same
                    // observable collection is assigned again.
                    collManager.CollectionChanged -= OnItemsSourceCollectionChanged;
                    collManager.CollectionChanged += OnItemsSourceCollectionChanged;
                }
            }
        }

        void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateMeasure();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var restOfTheRequest = base.OnMeasure(widthConstraint, heightConstraint);
            if (IsAutoSizeDisabled)
            {
                return restOfTheRequest;
            }

            var heightRequest = MeasureHeight();
            // Width and minimum come from the base measurement; only the requested height is
            // replaced.
            var measure = new SizeRequest(new Size(restOfTheRequest.Request.Width, heightRequest),
                restOfTheRequest.Minimum);
            return measure;
        }

        private int MeasureHeight()
        {
            var rowHeight = RowHeight;
            var cellCount = 0;
            if (ItemsSource is ICollection coll)
            {
                cellCount = coll.Count;
            }
            else if (ItemsSource is IEnumerable<object> lazyCollection)
            {
                // Count() walks the whole sequence on every measure. A source that is neither
                // kind, including null, counts as 0 and gives a zero height.
                cellCount = lazyCollection.Count();
            }

            // For example, 5 items with RowHeight 40 request a height of 200.
            return cellCount * rowHeight;
        }
    }
}
