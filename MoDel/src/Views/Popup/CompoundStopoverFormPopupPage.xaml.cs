/*
 * Popup page for a compound stopover form that lets its view model clear the page's signature pad
 * or read it as an encoded image.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.Models;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CompoundStopoverFormPopupPage : PopupPageBase, ISignatureViewHendler
  {
    public CompoundStopoverFormPopupPage(VehicleDetailsBase vehicleDetails, CompoundStopoverView.Action action)
    {
      // The view model gets this page as its signature handler, but SignatureView is only set once
      // InitializeComponent runs below.
      CompoundStopoverFormViewModel viewModel = new CompoundStopoverFormViewModel(vehicleDetails, action, this);
      InitViewModel(viewModel);
      InitializeComponent();
      LoadViewModel();
    }

    public void Clear()
    {
      SignatureView.Clear();
    }

    public string GetEncodedSignature()
    {
      return SignatureView.GetEncodedImage();
    }
  }
}
