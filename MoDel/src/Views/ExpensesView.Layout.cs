namespace MoDel.Views
{
    public partial class ExpensesView : CarouselContentViewBase
    {
        /// <summary>
        /// Makes the header of a group of vehicles (this week's jobs, last week's jobs).
        /// </summary>
        private sealed class GroupHeaderTemplateLoader
        {
            internal ExpensesView root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                return root.CreateGroupHeaderTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Makes the card of one vehicle from the template ExpensesView.xaml sets.
        /// </summary>
        private sealed class VehicleTemplateLoader
        {
            internal ExpensesView root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                return root.DataTemplate.CreateContent();
            }
        }
    }
}
