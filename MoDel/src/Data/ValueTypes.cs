/*
 * Enums for push-notification states and photo-source choices; each PhotoPicker description is a
 * TextResources key, and numbering starts at 1, so 0 matches no member.
 */
using System.ComponentModel.DataAnnotations;
using MoDel.Resx;

namespace MoDel.Data
{
    public enum PushNotificationState
    {
        AfterLogin, NotificationClicked, ForegroundNotificationReceived
    }

    public enum PhotoPicker
    {
        [Display(Description = "v4_choose_image", ResourceType = typeof(TextResources))]
        ChooseImage = 1,
        [Display(Description = "v4_take_photo", ResourceType = typeof(TextResources))]
        TakePhoto = 2
    }
}
