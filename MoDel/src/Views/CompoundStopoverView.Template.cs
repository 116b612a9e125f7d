namespace MoDel.Views
{
    public partial class CompoundStopoverView : CarouselContentViewBase
    {
        /// <summary>
        /// The view itself; the item cards reach the view model's commands through it.
        /// </summary>
        private CarouselContentViewBase RootContext;

        /// <summary>
        /// Makes the card of one stopover item for the vehicles list.
        /// </summary>
        private sealed class ItemTemplateLoader
        {
            internal CompoundStopoverView root;

            internal object LoadDataTemplate()
            {
                return new StopoverItemTemplate(root).LoadDataTemplate();
            }
        }
    }
}
