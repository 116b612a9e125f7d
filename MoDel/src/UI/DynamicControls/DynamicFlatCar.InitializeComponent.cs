/*
 * Builds this flat-car control's layout in code and refreshes its highlight state from a set of
 * regions. The layout is one list of the current damages, with a flat-car drawing as its header,
 * and both bind to properties of the control itself. UpdateData replaces the highlighted colors
 * and section marks before awaiting UpdateTitles.
 */
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
// ReSharper disable StyleCop.SA1201
// ReSharper disable StyleCop.SA1637
// ReSharper disable StyleCop.SA1602
// ReSharper disable StyleCop.SA1502
// ReSharper disable EmptyNamespace
// ReSharper disable SwitchStatementMissingSomeCases
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedMemberInSuper.Global
// ReSharper disable StyleCop.SA1121
// ReSharper disable SuggestVarOrType_BuiltInTypes
// ReSharper disable RedundantUsingDirective
// ReSharper disable SuggestVarOrType_SimpleTypes
// ReSharper disable VirtualMemberCallInConstructor
// ReSharper disable HeuristicUnreachableCode
// ReSharper disable SuggestBaseTypeForParameter
// ReSharper disable SuggestVarOrType_Elsewhere
// ReSharper disable SuggestVarOrType_DynamicTypes
// ReSharper disable RedundantCast
// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable SwitchStatementMissingSomeCases
// ReSharper disable LosslessIntegralTypeConversion
// ReSharper disable PossibleNullReferenceException
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Models;
using MoDel.UI.Controls;
using Plugin.InputKit.Shared.Abstraction;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using Element = Xamarin.Forms.Element;
using Size = Xamarin.Forms.Size;
using View = Xamarin.Forms.View;

// ReSharper disable once CheckNamespace
namespace MoDel.UI.DynamicControls
{
    public partial class DynamicFlatCar : DynamicControlBase, INavigationControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Because the binding context is the control itself, the string paths below resolve
        /// against its own properties. InvalidateCommand is OneWayToSource, so the header view
        /// pushes its command into the control rather than reading one.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            var defaultStyles = new ResourceDictionary();
            defaultStyles.SetAndLoadSource(new Uri("/Views/Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute),
                "Views/Styles/DefaultStyles.xaml", typeof(DynamicFlatCar).Assembly, null);
            Resources.MergedDictionaries.Add(defaultStyles);

            RootContext = this;
            BindingContext = RootContext;

            var layout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical
            };

            ScrollableView = new AutoSizedListView
            {
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsAutoSizeDisabled = true,
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                RowHeight = 90
            };
            ScrollableView.SetBinding(ListView.ItemsSourceProperty, "CurrentDamages");
            ScrollableView.ItemTemplate = DamageCellTemplate;
            ScrollableView.ItemTapped += ListView_OnItemTapped;

            var flatCarView = new FlatCarView
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(20, 0, 20, 0) : new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            flatCarView.SetBinding(FlatCarView.SourceProperty, "Source");
            flatCarView.SetBinding(FlatCarView.DamageListProperty, "CurrentDamages");
            flatCarView.SetBinding(FlatCarView.HighlightedListProperty, "HighlightedList");
            flatCarView.SetBinding(FlatCarView.TappedCommandProperty, "FlatCarTappedCommand");
            flatCarView.SetBinding(FlatCarView.InvalidateCommandProperty, "InvalidateCommand", BindingMode.OneWayToSource);
            flatCarView.SetBinding(FlatCarView.IsReadonlyProperty, "IsReadOnly");
            ScrollableView.Header = flatCarView;

            layout.Children.Add(ScrollableView);
            Content = layout;
        }

        async Task UpdateData(FlatCarRegion2[] regions)
        {
            // The hash set drops repeated colors, so regions colored A, A, B yield two entries.
            var optionSelectedColors = regions.Select(r => r.ColorARGB).ToImmutableHashSet();
            var highlightedOverall = new ObservableCollection<int>(optionSelectedColors.ToList());

            HighlightedOverall = highlightedOverall;

            // Each region gets a zero mark, and any earlier marks are discarded.
            SectionMarks = new long[regions.Length];

            // Titles are refreshed only after both fields above are replaced.
            await UpdateTitles();
        }
    }
}
