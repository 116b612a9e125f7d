/*
 * View model for a preview popup of repeater controls. It exposes the given
 * RepeaterControlsContext for binding, raising change notification through SetProperty when the
 * context is replaced, and its close command dismisses the popup.
 */
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Entities;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Security;
using MoDel.Views.Popup;
using P42.Utils;
using Rg.Plugins.Popup.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    public class RepeaterPreviewViewModel : ViewModelBase
    {
        private RepeaterControlsContext _repeaterControls;

        public RepeaterPreviewViewModel(RepeaterControlsContext repeaterControls)
        {
            Title = Resx.TextResources.v4_preview;
            RepeaterControls = repeaterControls;
        }

        public RepeaterControlsContext RepeaterControls
        {
            get { return _repeaterControls; }
            set { SetProperty(ref _repeaterControls, value); }
        }

        public ICommand CloseCommand => new Command(async () => await this.CloseView());
    }
}
