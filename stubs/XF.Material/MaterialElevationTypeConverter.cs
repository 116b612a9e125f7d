// Stand-in for XF.Material (MaterialElevationTypeConverter), written for this machine: the package is
// not served here. Turns an elevation written as text ("4") into the int the Elevation properties hold.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public class MaterialElevationTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (value != null && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var elevation) && elevation >= 0)
                return elevation;
            throw new InvalidOperationException($"Cannot convert \"{value}\" into an elevation (a whole number, 0 or more).");
        }
    }
}
