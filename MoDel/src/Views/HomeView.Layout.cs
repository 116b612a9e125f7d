using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace MoDel.Views
{
    public partial class HomeView : CarouselContentViewBase
    {
        /// <summary>
        /// Elements of the code-built layout that the start tip's drawing measures.
        /// </summary>
        private Grid TipGrid;
        private Forms9Patch.Frame StartTipFrame;
        private SKCanvasView canvasView;
        private MaterialIconButton AddJobBtn;

        /// <summary>
        /// Makes the header of a group of vehicles (today's jobs, future jobs).
        /// </summary>
        private sealed class GroupHeaderTemplateLoader
        {
            internal HomeView root;

            internal object LoadDataTemplate()
            {
                return root.CreateGroupHeaderTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Makes the card of one vehicle from the template HomeView.VehicleTemplate.xaml sets.
        /// </summary>
        private sealed class VehicleTemplateLoader
        {
            internal HomeView root;

            internal object LoadDataTemplate()
            {
                return root.DataTemplate.CreateContent();
            }
        }
    }
}
