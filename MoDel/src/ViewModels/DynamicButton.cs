using System.Threading.Tasks;
using MoDel.UI.DynamicControls;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    /// <summary>
    /// A form row that holds only a button, like the "+" that adds an expense line. It has no value
    /// of its own, so nothing is loaded into it or saved from it.
    /// </summary>
    public class DynamicButton : DynamicControlBase
    {
        public DynamicButton(FormControl2 formControl, string text, LayoutOptions horizontalOptions, Command command)
        {
            FormControl = formControl;
            Content = new Button
            {
                Text = text,
                Command = command,
                HorizontalOptions = horizontalOptions
            };
        }

        public override bool ShouldSave => false;

        public override bool IsControlFocusable => false;

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            return Task.FromResult<FieldValueBase2>(null);
        }
    }
}
