/*
 * Base for content views that hand their lifecycle to a ViewModelBase: safe-area changes on the
 * root page, appearance changes, custom back presses and pops are all forwarded to the view model.
 * A subclass must call InitViewModel before any of these reach it, because every forwarding method
 * dereferences _viewModel. The SetProperty helpers raise PropertyChanged only when the value
 * really changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.UI;
using MoDel.ViewModels;
using Xamarin.Forms;

namespace MoDel.Views
{
	public class CarouselContentViewBase : ContentView
    {
        /// <summary>
        /// Chooses whether NotifyAppearanceChanging calls OnAppearing or OnDisappearing.
        /// </summary>
        public enum Appearance
        {
            Appearing,
            Disappearing,
        }

		/// <summary>
		/// Invoked by PagePopped after the view model has been told, and before the Popped event.
		/// </summary>
		public Action PagePoppedAction { get; set; }
		public event EventHandler<EventArgs> Popped;

		protected ViewModelBase _viewModel;
        protected ContentPageBase rootPage;
		private bool _enableBackButtonOverride;

		public virtual bool EnableBackButtonOverride 
        { 
            get => _enableBackButtonOverride;
            set => SetProperty(ref _enableBackButtonOverride, value);
        }

        public string BackButtonTitle { get => Resx.TextResources.btn_back; }

        /// <summary>
        /// The template of the items the view lists, where its XAML gives one.
        /// </summary>
        public DataTemplate DataTemplate { get; set; }

        public CarouselContentViewBase(ContentPageBase rootPage)
        {
			NavigationPage.SetBackButtonTitle(this, BackButtonTitle);

			this.rootPage = rootPage;
            // The handler matches the literal property name, and it stays attached for as long as
            // the root page holds it.
            rootPage.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SafeAreaInsets")
                {
                    UpdateSafeArea();
                }
            };
        }

        protected virtual void UpdateSafeArea()
        {
            var safeAreaService = DependencyService.Get<ISafeAreaInsetsProvider>();
            Thickness safeArea = safeAreaService.GetSafeAreaInsets(rootPage);
            _viewModel.SafeAreaInsets = safeArea;

            // Only the top edge is set from the status bar, so a 20-unit status bar gives
            // Thickness(0, 20, 0, 0).
            float statusBarHeight = safeAreaService.GetStatusBarHeight();
            _viewModel.SafeAreaStatusBar = new Thickness(0, statusBarHeight, 0, 0);
        }

        protected void InitViewModel(ViewModelBase viewModel)
        {
            // With a null argument, the view model comes from a BindingContext that is already
            // set. Init runs before rebinding so that bindings see an initialized model.
            if (viewModel == null)
            {
                _viewModel = (ViewModelBase)BindingContext;
            }
            else
            {
                _viewModel = viewModel;
            }

            _viewModel.Init(rootPage);
            BindingContext = _viewModel;
            UpdateSafeArea();
        }

        protected void LoadViewModel()
        {
            // LoadViewModel returns without awaiting LoadAsync itself; how the task runs and what
            // happens to its errors is left to TaskHelper.RunUnattended.
            TaskHelper.RunUnattended(async () =>
            {
                await _viewModel.LoadAsync();
            });
        }

        public void NotifyAppearanceChanging(Appearance appearance)
        {
            // Any value other than Appearing, including Disappearing, calls OnDisappearing.
            if (appearance == Appearance.Appearing)
            {
                OnAppearing();
            }
            else
            {
                OnDisappearing();
            }
        }

        public virtual void OnAppearing()
        {
            _viewModel.OnAppearing();
        }

        public virtual void OnDisappearing()
        {
            _viewModel.OnDisappearing();
        }

        /// <summary>
        /// Use this variant for state kept outside a field. When the default comparer finds the
        /// values equal, neither the setter nor the notification runs.
        /// </summary>
        protected virtual void SetProperty<T>(T oldValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return;

            setter(newValue);

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// The optional callback runs after PropertyChanged, and only when the value changed.
        /// </summary>
        protected virtual void SetProperty<T>(ref T backingField, T newValue, Action notifyOnPropertyChanged = null, [CallerMemberName]string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
                return;

            backingField = newValue;

            OnPropertyChanged(propertyName);

            if (notifyOnPropertyChanged == null)
                return;

            notifyOnPropertyChanged();
        }

        public virtual async Task OnCustomBackButtonPressed()
        {
            // The view model decides whether the back press pops this page; a false result keeps
            // it on the navigation stack.
            if(await _viewModel.OnBackButtonPressed())
            {
				await Navigation.PopAsync();
            }
            await Task.CompletedTask;
        }

        /// <summary>
        /// Order: the view model first, then the action, the event, and last the subclass hook.
        /// </summary>
        public void PagePopped()
        {
            _viewModel.PagePopped();
            PagePoppedAction?.Invoke();
			Popped?.Invoke(this, EventArgs.Empty);
			OnPagePopped();
		}

        protected virtual void OnPagePopped() { }

		public virtual string GetPageTitle()
		{
			// Builds a title from the runtime type name, so a subclass's name is used unless the
			// subclass overrides this.
			return TextHelper.SplitOnCapital(GetType().Name, '_');
		}
	}
}
