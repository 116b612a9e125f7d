/*
 * Shows a contact-support popup whose body mixes text pieces with two actionable items: a phone
 * number to call and an email address.
 */
using MoDel.Resx;
using MoDel.Views.Popup;
using Microsoft.AppCenter;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace MoDel.Helpers
{
    public class SupportHelper
    {
        public static async Task ShowSupportDialog()
        {
            // After the title and button text, the arguments interleave plain strings with
            // MessageAction items; the phone item is typed Call and the email item Email.
            var page = new MessagePopupPage(TextResources.v4_contact_us, TextResources.ok_upper,
                TextResources.v4_please_contact_support_team, " ", new MessagePopupPage.MessageAction(TextResources.v4_support_phone, MessagePopupPage.MessageActionType.Call),
                TextResources.v4_or_by_emailing, " ", new MessagePopupPage.MessageAction(TextResources.v4_support_email, MessagePopupPage.MessageActionType.Email), ".");           

            await PopupNavigation.Instance.PushAsync(page);
        }
    }
}
