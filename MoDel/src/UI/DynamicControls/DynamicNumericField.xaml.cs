/*
 * Numeric entry control whose Validate returns null when the text is acceptable, otherwise an
 * error message it also shows via SetError.
 */
using System;
using System.Text.RegularExpressions;
using MoDel.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicNumericField : DynamicEditTextBase, IValidatable
	{
		/// <summary>
		/// Unsigned digits with an optional decimal part after a dot or comma: "12,5" matches, "-3"
		/// and ".5" do not.
		/// </summary>
		private static Regex NUMERIC_PATTERN = new Regex("^\\d+([.,]\\d+)?$", RegexOptions.Compiled);

		public DynamicNumericField ()
		{
			InitializeComponent ();
			Content.BindingContext = this;
			SetKeyboardType(Keyboard.Numeric);
		}

        public string Validate()
		{
			// An empty optional field passes without the pattern check.
			if (IsEmpty)
            {
				if (IsMandatory)
				{
					String message = TextResources.err_mandatory_field_not_filled;
					SetError(message);
					return message;
				}
				else
					return null;
			}
			else if (!NUMERIC_PATTERN.IsMatch(Text))
			{
				String message = TextResources.err_numeric_field_required;
				SetError(message);
				return message;
			}

			return null;
		}
	}
}
