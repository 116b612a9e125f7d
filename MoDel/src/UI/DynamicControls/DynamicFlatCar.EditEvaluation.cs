/*
 * Lazily builds a command that takes a damage item, opens a page for editing that damage, and
 * pushes the page onto the main page's navigation stack.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Forms9Patch;

using Microsoft.CSharp;

using MoDel.Data;
using MoDel.Localization;
using MoDel.UI.Carousel;
using MoDel.UI.Controls;

using P42.Utils;

using FFImageLoading.Forms;


namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicFlatCar : DynamicControlBase, INavigationControl
    {
        public DynamicFlatCar()
        {
            InitializeComponent();
        }

        Command editEvaluationCommand;
        /// <summary>
        /// Gets the edit evaluation command.
        /// </summary>
        /// <value>The edit evaluation command.</value>
        Command   EditEvaluationCommand
        {
            get
            {
                // The command is created on first access and then cached, so every later get
                // returns the same instance.
                if (editEvaluationCommand == null)
                {
                    editEvaluationCommand =
                        new Command((obj) =>
                        {
                            DamageVM damage = obj as DamageVM;
                            // The page gets the damage's id rather than the item, along with
                            // DataBase and AppVM.
                            AddEditDamagePage addEditDamagePage = new AddEditDamagePage(DataBase, damage.DamageId, AppVM);
                            // The push is animated and its task is discarded, so the command
                            // returns before navigation completes.
                            _=Application.Current.MainPage.Navigation.PushAsync(addEditDamagePage, true);
                        },
                        (arg) =>
                        {
                            // The command is always enabled.
                            return true;
                        });
                    }
                return editEvaluationCommand;
            }
        }
    }
}
