/*
 * Keeps ListView cells on a white background. Each native cell view from GetCellCore is painted
 * white and saved, and each IsSelected change flips a private flag and paints the saved view white
 * again. Either way the cell stays white, so no selection highlight shows.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace MoDel.Droid.UI.Renderers
{
    internal class TransperentViewCellRenderer : ViewCellRenderer
    {
        /// <summary>
        /// Holds only the view most recently returned by GetCellCore.
        /// </summary>
        private View _cellCore;
        private bool _selected;

        protected override View GetCellCore(Xamarin.Forms.Cell item, View convertView, ViewGroup parent, Context context)
        {
            _cellCore = base.GetCellCore(item, convertView, parent, context);
            _cellCore.SetBackgroundColor(Android.Graphics.Color.White);
            return _cellCore;
        }

        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);

            if (args.PropertyName == "IsSelected")
            {
                // The flag is toggled rather than read from the cell, so it tracks IsSelected only
                // if every change is reported.
                _selected = !_selected;

                if (_selected)
                {
                    _cellCore.SetBackgroundColor(Android.Graphics.Color.White);
                }
                else
                {
                    _cellCore.SetBackgroundColor(Android.Graphics.Color.White);
                }
            }
        }
    }
}
