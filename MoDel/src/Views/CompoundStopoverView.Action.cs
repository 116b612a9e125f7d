/*
 * Adds a nested enum with two values, CheckIn and CheckOut, to the partial CompoundStopoverView
 * class.
 */
using System;
using MoDel.Resx;
using MoDel.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class CompoundStopoverView : CarouselContentViewBase
    {
        public enum Action
        {
            CheckIn, CheckOut
        }
    }
}
