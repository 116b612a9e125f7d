/*
 * Holds a shared regular expression for validating email addresses.
 */
using MoDel.Data;

namespace MoDel.Helpers
{
    public static class Constants
    {
        public static readonly string EMAIL_REGEX = @"^([0-9a-zA-Z]+[-._+&'])*[0-9a-zA-Z]+@([-0-9a-zA-Z]+[.])+[a-zA-Z]{2,6}$";
    }
}
