/*
 * A navigation page whose two constructors both attach a Popped handler that notifies pages
 * implementing IPoppedPage and then clears their binding context; setting IgnoreLayoutChange
 * suspends size-driven layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransparentNavigationPage : NavigationPage {
        public TransparentNavigationPage() {
            NavigationPage.SetHasNavigationBar(this, true);
            InitializeComponent();
            WireEvents();
        }

        public TransparentNavigationPage(Page root) : base(root) {
            InitializeComponent();
            WireEvents();
        }

        private void WireEvents() {
            this.Popped += (sender, e) => {
                if (e.Page is IPoppedPage popped)
                    popped.PagePopped();
                // Runs for every popped page, so a removed page no longer holds its view model.
                e.Page.BindingContext = null;
            };
        }

        public bool IgnoreLayoutChange { get; set; } = false;
        public bool IsSwipeBackEnabled { get; set; } = false;
        protected override void OnSizeAllocated(double width, double height) {
            // While this is true, size changes are dropped and the base layout never runs.
            if (!this.IgnoreLayoutChange)
                base.OnSizeAllocated(width, height);
        }
    }
}
