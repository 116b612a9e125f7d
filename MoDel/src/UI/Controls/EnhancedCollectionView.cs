using System;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A CollectionView that raises Appeared once it is first laid out with a size, that is when
    /// it shows on the screen.
    /// </summary>
    public class EnhancedCollectionView : CollectionView
    {
        bool _hasAppeared;

        public event EventHandler Appeared;

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (_hasAppeared || width <= 0 || height <= 0)
                return;

            _hasAppeared = true;
            Appeared?.Invoke(this, EventArgs.Empty);
        }
    }
}
