// Stand-in for ContextMenu (SideContextMenuView), written for this machine: the package is not served
// here. A horizontal ScrollView holding View and, to its right, the context menu made from
// ContextTemplate (bound like View to this view's BindingContext): scrolling right reveals the menu.
// With IsAutoCloseEnabled, the menu scrolls shut when another such menu opens or the row is reused for
// another item.
using System;
using Xamarin.Forms;

namespace ContextMenu.Views
{
    public class SideContextMenuView : ScrollView
    {
        static WeakReference<SideContextMenuView> _openMenu;

        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(View), typeof(SideContextMenuView),
                propertyChanged: (b, o, n) => ((SideContextMenuView)b).OnViewChanged((View)o, (View)n));

        public static readonly BindableProperty ContextTemplateProperty =
            BindableProperty.Create(nameof(ContextTemplate), typeof(DataTemplate), typeof(SideContextMenuView),
                propertyChanged: (b, o, n) => ((SideContextMenuView)b).OnContextTemplateChanged((DataTemplate)n));

        public static readonly BindableProperty IsAutoCloseEnabledProperty =
            BindableProperty.Create(nameof(IsAutoCloseEnabled), typeof(bool), typeof(SideContextMenuView), false);

        readonly StackLayout _row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        View _menu;

        public SideContextMenuView()
        {
            Orientation = ScrollOrientation.Horizontal;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            Content = _row;
            Scrolled += (sender, e) => OnScrolledTo(e.ScrollX);
        }

        /// <summary>The view always shown (the row itself).</summary>
        public View View
        {
            get => (View)GetValue(ViewProperty);
            set => SetValue(ViewProperty, value);
        }

        /// <summary>Makes the menu shown beside View (a View, or a ViewCell whose View is taken).</summary>
        public DataTemplate ContextTemplate
        {
            get => (DataTemplate)GetValue(ContextTemplateProperty);
            set => SetValue(ContextTemplateProperty, value);
        }

        public bool IsAutoCloseEnabled
        {
            get => (bool)GetValue(IsAutoCloseEnabledProperty);
            set => SetValue(IsAutoCloseEnabledProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (IsAutoCloseEnabled)
                Close();
        }

        void OnViewChanged(View oldView, View newView)
        {
            if (oldView != null)
                _row.Children.Remove(oldView);
            if (newView != null)
                _row.Children.Insert(0, newView);
        }

        void OnContextTemplateChanged(DataTemplate template)
        {
            if (_menu != null)
                _row.Children.Remove(_menu);
            _menu = null;
            if (template == null)
                return;

            var content = template is DataTemplateSelector selector
                ? selector.SelectTemplate(BindingContext, this)?.CreateContent()
                : template.CreateContent();
            _menu = content as View ?? (content as ViewCell)?.View;
            if (_menu != null)
                _row.Children.Add(_menu);
        }

        void OnScrolledTo(double scrollX)
        {
            if (scrollX <= 0 || !IsAutoCloseEnabled)
                return;

            // This menu is open now: the one open before closes.
            SideContextMenuView previous = null;
            _openMenu?.TryGetTarget(out previous);
            _openMenu = new WeakReference<SideContextMenuView>(this);
            if (previous != null && previous != this && previous.IsAutoCloseEnabled)
                previous.Close();
        }

        void Close()
        {
            if (ScrollX != 0 || ScrollY != 0)
                ((IScrollViewController)this).SetScrolledPosition(0, 0);
        }
    }
}
