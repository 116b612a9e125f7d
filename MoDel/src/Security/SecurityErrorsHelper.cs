/*
 * Maps security error code strings to localized messages from TextResources. Codes it does not
 * recognize fall back to text from a caller-supplied provider, or else to a generic unknown-error
 * message.
 */
using MoDel.Resx;
using System;

namespace MoDel.Security
{
    public class SecurityErrorsHelper
    {
        public static string GetErrorDetailsFromCode(string errorCode, Func<string> defaultErrorProvider = null)
        {
            // Matching is exact and case-sensitive, so "userlocked" does not match "UserLocked"; a
            // null errorCode matches no case and takes the default branch.
            switch (errorCode)
            {
                case "UsernameExists":
                    return TextResources.v4_security_err_username_exists;

                case "UserNotExists":
                    return TextResources.v4_err_driver_not_found;

                //Validate
                case "UsernameAlreadyTaken":
                    return TextResources.v4_username_already_taken;

                case "InvalidUsername":
                    return TextResources.v4_security_err_invalid_username;

                case "InvalidEmail":
                    return TextResources.v4_security_err_invalid_email;

                case "InvalidGuid":
                    return TextResources.v4_security_err_invalid_guid;

                case "InvalidFirstName":
                    return TextResources.v4_security_err_invalid_firstname;

                case "InvalidLastName":
                    return TextResources.v4_security_err_invalid_lastname;

                case "InvalidResetCode":
                    return TextResources.v4_err_invalid_reset_code;

                case "InvalidPasswordConfirmCode":
                    return TextResources.v4_err_invalid_code;

                //Authenticate
                case "InvalidUsernameOrPassword":
                    return TextResources.v4_invalid_username_password;

                case "UserNotActivated":
                    return TextResources.v4_security_err_user_not_activated;

                case "UserLocked":
                    return TextResources.v4_security_err_user_locked;

                case "UserLockedByAdmin":
                    return TextResources.v4_security_err_user_locked_admin;

                case "PasswordAttemptLimitExceeded":
                    return TextResources.v4_security_err_max_login_attempts_exceeded;

                default:
                    // The provider is called only for unmatched codes and only once, so its text
                    // is built lazily; whatever it returns, including null, is passed back
                    // unchanged.
                    if (defaultErrorProvider != null)
                    {
                        return defaultErrorProvider();
                    }
                    return TextResources.unknown_error;
            }
        }
    }
}
