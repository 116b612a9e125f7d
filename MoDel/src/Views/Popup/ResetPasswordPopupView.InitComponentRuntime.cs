/*
 * Builds this popup page's contents at runtime from the XAML markup tied to its type.
 */
namespace MoDel.Views.Popup {
  public partial class ResetPasswordPopupView: global::MoDel.Views.PopupPageBase {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Warning", "CS0649:Field is never assigned to, and will always have its default value", Justification = "Generated field")]
    private void __InitComponentRuntime() {
      #pragma warning disable 612
      // Applies the XAML resource for ResetPasswordPopupView to this instance, creating its
      // controls and setting their properties.
      global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ResetPasswordPopupView));
      #pragma warning restore 612
    }
  }
}
