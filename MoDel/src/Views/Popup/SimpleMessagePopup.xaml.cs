/*
 * Shows a one-button message popup through Rg.Plugins.Popup and reports when it closes. The
 * constructor builds the view tree, either from XAML at runtime or in code, then creates the
 * nested view model that holds the title, message and button text, and passes it to the base page.
 * Callers open the popup with Show or ShowWithResult, and ShowWithResult stores a callback on the
 * view model that runs in its OnDisappearing. The button's CancelCommand removes the popup,
 * broadcasts a closed message and then closes the view.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.Views.Popup {
  [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/Popup/SimpleMessagePopup.xaml")]
  [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
  public class SimpleMessagePopup: global::MoDel.Views.PopupPageBase {

    public SimpleMessagePopup.ViewModel viewModel { get; private set; }



    public SimpleMessagePopup(string title,
                              string buttonText,
                              string message) {

      // Builds the layout whose label and button bind to Message, ButtonText and CancelCommand.
      InitializeComponent();

      // Passing this lets CancelCommand remove this exact page instance. Title has no declaration
      // here, so it is inherited from ViewModelBase.
      viewModel = new SimpleMessagePopup.ViewModel(title, buttonText, message, this);
      InitViewModel(viewModel);

      LoadViewModel();
    }

    /// <summary>
    /// The callback runs from OnDisappearing, so it fires however the popup closes, including a
    /// background tap.
    /// </summary>
    public void ShowWithResult(Func<Task> methodOnResolt) {
      // The push is started without awaiting it, and the callback is stored afterwards. The
      // callback is only read later, in OnDisappearing.
      Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(this, true);
      viewModel.SuccessTask = methodOnResolt;
    }


    public void ShowWithResult(Action methodOnResolt) {
      Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(this, true);
      // SuccessTask and SuccessAction are separate properties, so calling both overloads on one
      // popup leaves both set, and both run on close.
      viewModel.SuccessAction = methodOnResolt;
    }


    /// <summary>
    /// With no callback stored, closing still raises OnCloseButtonClick.
    /// </summary>
    public void Show() {
      Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(this, true);
    }

    /// <summary>
    /// Hides an inherited ViewModel member; _popup is kept so CancelCommand can remove its owning
    /// page.
    /// </summary>
    public new class ViewModel : MoDel.ViewModels.ViewModelBase {
      /// <summary>
      /// This constant has the same value as the literal sent in CancelCommand. Subscribers must
      /// register with the ViewModel sender type and a bool payload to receive it.
      /// </summary>
      public const string SimpleMessagePopupClosed = "SimpleMessagePopupClosed";

      SimpleMessagePopup _popup;
      /// <summary>
      /// Despite its name, this event is raised from OnDisappearing, so it fires on every close and
      /// not only on a button press. It passes null event args.
      /// </summary>
      public event EventHandler OnCloseButtonClick;

      public string ButtonText { get; set; }
      public string Message { get; set; }
      public Func<Task> SuccessTask { get; set; }
      public Action SuccessAction { get; set; }

      public ViewModel(string title,
                       string buttonText,
                       string message,
                       SimpleMessagePopup popup) {


        Title = title;
        ButtonText = buttonText;
        Message = message;
        _popup = popup;

        // These properties are plain auto-properties, so only these calls notify bound controls of
        // their values.
        OnPropertyChanged("Title");
        OnPropertyChanged("ButtonText");
        OnPropertyChanged("Message");

      }

      /// <summary>
      /// Runs both callbacks if both are set; SuccessTask is started but not awaited, so the event
      /// and base call run before it completes.
      /// </summary>
      public override void OnDisappearing() {

        // If neither callback is set, only the event and the base call run.
        if (SuccessTask != null)
          SuccessTask();

        if (SuccessAction != null)
          SuccessAction();

        OnCloseButtonClick?.Invoke(this, null);
        base.OnDisappearing();
      }


      /// <summary>
      /// A new Command is built on each read. Only this button path sends SimpleMessagePopupClosed;
      /// a background-tap close runs OnDisappearing without it.
      /// </summary>
      public ICommand CancelCommand => new Command(AsyncCommand(async () => {
        // The message is sent only after the removal has completed. When subscribers get it, the
        // popup is already off the popup stack.
        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(_popup, true);
        // The payload is always true.
        MoDel.Helpers.MessagingCenterHelper.Send<MoDel.Views.Popup.SimpleMessagePopup.ViewModel, bool>(this, "SimpleMessagePopupClosed", true);
        await CloseView();
      }), CanExecuteCommand);
    }

    private void __InitComponentRuntime() {
      // This is the runtime path: it parses the XAML resource for this type instead of running the
      // code-built tree below.
      global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SimpleMessagePopup));
    }

    /// <summary>
    /// This method supplies the context for each StaticResource and type-converter call in
    /// InitializeComponent. parentObjects runs from the target element outward to the page root,
    /// and lineNumber and linePosition locate that element in the XAML file.
    /// </summary>
    private static global::System.IServiceProvider CreateServiceProvider(object[] parentObjects, object targetProperty, global::Xamarin.Forms.Internals.INameScope nameScope, int lineNumber, int linePosition) {
      var serviceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
      var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(parentObjects, targetProperty, nameScope);
      // The same provider object is registered under both interfaces. It therefore answers both
      // the target-property query and the name-scope reference query.
      serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
      serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
      var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
      // These prefixes match the XAML's namespace declarations. They let the ui and views prefixes
      // resolve to types in this assembly.
      namespaceResolver.Add("", "http://xamarin.com/schemas/2014/forms");
      namespaceResolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
      namespaceResolver.Add("ui", "clr-namespace:MoDel.UI.Controls;assembly=MoDel");
      namespaceResolver.Add("views", "clr-namespace:MoDel.Views;assembly=MoDel");
      serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(namespaceResolver, typeof(SimpleMessagePopup).GetTypeInfo().Assembly));
      serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(lineNumber, linePosition)));
      return serviceProvider;
    }

    /// <summary>
    /// Loads the XAML at runtime when a resource loader or file provider supplies it; otherwise
    /// builds the same tree in code, with background taps closing the popup.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Warning", "CS0649:Field is never assigned to, and will always have its default value", Justification = "Generated field")]
    [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
    private void InitializeComponent() {
    if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled && global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {AssemblyName = typeof(SimpleMessagePopup).GetTypeInfo().Assembly.GetName(), ResourcePath = "Views/Popup/SimpleMessagePopup.xaml", Instance = this})) {
      __InitComponentRuntime();
      return;
    }
    if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null) {
      __InitComponentRuntime();
      return;
    }
global::Xamarin.Forms.ResourceDictionary __resourceDictionary;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__resourceDictionary = new global::Xamarin.Forms.ResourceDictionary()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 12, 18);
global::Xamarin.Forms.ResourceDictionary __resourceDictionary0;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__resourceDictionary0 = new global::Xamarin.Forms.ResourceDictionary()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 10, 10);
global::Xamarin.Forms.Xaml.StaticResourceExtension __staticResourceExtension;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__staticResourceExtension = new global::Xamarin.Forms.Xaml.StaticResourceExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 17, 18);
global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension1;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 20, 17);
global::Xamarin.Forms.Xaml.StaticResourceExtension __staticResourceExtension1;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__staticResourceExtension1 = new global::Xamarin.Forms.Xaml.StaticResourceExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 23, 17);
global::Xamarin.Forms.Label __Label1;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__Label1 = new global::Xamarin.Forms.Label()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 19, 14);
global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension2;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__BindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 30, 21);
global::Xamarin.Forms.Xaml.StaticResourceExtension __staticResourceExtension2;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__staticResourceExtension2 = new global::Xamarin.Forms.Xaml.StaticResourceExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 31, 21);
global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__BindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 32, 21);
global::MoDel.UI.Controls.ButtonEx __ButtonEx1;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__ButtonEx1 = new global::MoDel.UI.Controls.ButtonEx()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 29, 18);
global::Xamarin.Forms.StackLayout __StackLayout1;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__StackLayout1 = new global::Xamarin.Forms.StackLayout()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 25, 14);
global::Xamarin.Forms.StackLayout __StackLayout;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__StackLayout = new global::Xamarin.Forms.StackLayout()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 18, 10);
global::Xamarin.Forms.ContentView __ContentView;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__ContentView = new global::Xamarin.Forms.ContentView()), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 17, 6);
global::MoDel.Views.Popup.SimpleMessagePopup __rootSimpleMessagePopup;
global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(
(__rootSimpleMessagePopup = this), new global::System.Uri("Views/Popup/SimpleMessagePopup.xaml" + ";assembly=" + "MoDel", global::System.UriKind.RelativeOrAbsolute), 2, 2);
global::Xamarin.Forms.Internals.INameScope nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(__rootSimpleMessagePopup);
if (nameScope == null) nameScope = new global::Xamarin.Forms.Internals.NameScope();
global::Xamarin.Forms.Internals.NameScope.SetNameScope (__rootSimpleMessagePopup, nameScope);
__rootSimpleMessagePopup.Resources = __resourceDictionary0;
global::System.Uri __resourceDictionarySource;
__resourceDictionary.SetAndLoadSource(__resourceDictionarySource = new global::System.Uri("/Views/Styles/DefaultStyles.xaml;assembly=MoDel", global::System.UriKind.RelativeOrAbsolute), "Views/Styles/DefaultStyles.xaml", typeof(SimpleMessagePopup).GetTypeInfo().Assembly, (global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(12, 37));
__resourceDictionary.Source = __resourceDictionarySource;
__resourceDictionary0.MergedDictionaries.Add(__resourceDictionary);
__rootSimpleMessagePopup.SetValue(global::Rg.Plugins.Popup.Pages.PopupPage.CloseWhenBackgroundIsClickedProperty, true);
__rootSimpleMessagePopup.Resources = __resourceDictionary0;
__staticResourceExtension.Key = "PopupFrameTemplate";
var __staticResourceExtension_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__staticResourceExtension).ProvideValue(CreateServiceProvider(new object [] {__ContentView, __rootSimpleMessagePopup}, global::Xamarin.Forms.TemplatedView.ControlTemplateProperty, nameScope, 17, 18));
__ContentView.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)__staticResourceExtension_ProvideValue_Result;
__BindingExtension1.Path = "Message";
var __BindingExtension1_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension1).ProvideValue(null);
__Label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, __BindingExtension1_ProvideValue_Result);
__Label1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(30d, 30d, 20d, 20d));
__Label1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
__staticResourceExtension2.Key = "DarkTextColor";
var __staticResourceExtension2_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__staticResourceExtension2).ProvideValue(CreateServiceProvider(new object [] {__Label1, __StackLayout, __ContentView, __rootSimpleMessagePopup}, global::Xamarin.Forms.Label.TextColorProperty, nameScope, 23, 17));
__Label1.TextColor = (global::Xamarin.Forms.Color)__staticResourceExtension2_ProvideValue_Result;
__Label1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)new global::Xamarin.Forms.FontSizeConverter()).ConvertFromInvariantString("Medium", CreateServiceProvider(new object [] {__Label1, __StackLayout, __ContentView, __rootSimpleMessagePopup}, global::Xamarin.Forms.Label.FontSizeProperty, nameScope, 24, 17)));
__StackLayout.Children.Add(__Label1);
__StackLayout1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 20d, 0d, 0d));
__StackLayout1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
__StackLayout1.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
__BindingExtension2.Path = "CancelCommand";
var __BindingExtension2_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension2).ProvideValue(null);
__ButtonEx1.SetBinding(global::Xamarin.Forms.Button.CommandProperty, __BindingExtension2_ProvideValue_Result);
__staticResourceExtension1.Key = "ConfirmationButtonStyle";
var __staticResourceExtension1_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__staticResourceExtension1).ProvideValue(CreateServiceProvider(new object [] {__ButtonEx1, __StackLayout1, __StackLayout, __ContentView, __rootSimpleMessagePopup}, global::Xamarin.Forms.VisualElement.StyleProperty, nameScope, 31, 21));
__ButtonEx1.Style = (global::Xamarin.Forms.Style)__staticResourceExtension1_ProvideValue_Result;
__BindingExtension.Path = "ButtonText";
var __BindingExtension_ProvideValue_Result = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__BindingExtension).ProvideValue(null);
__ButtonEx1.SetBinding(global::Xamarin.Forms.Button.TextProperty, __BindingExtension_ProvideValue_Result);
__StackLayout1.Children.Add(__ButtonEx1);
__StackLayout.Children.Add(__StackLayout1);
__ContentView.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __StackLayout);
__rootSimpleMessagePopup.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, __ContentView);
    }
  }
}
