/*
 * A bindable notification entry: date, message, type and an attached DevicePushRequestInfo.
 * Changing NotificationType also re-announces NotificationTypeImage, because that image is
 * computed from the type.
 */
using MoDel.ViewModels;
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Models
{
    public class Notification : BindableViewModelBaseLite
    {
        DateTime _date;
        string _message;
        NotificationType _notificationType;

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public NotificationType NotificationType
        {
            get => _notificationType;
            set => SetProperty(ref _notificationType, value, () => OnPropertyChanged(nameof(NotificationTypeImage)));
        }

        public string NotificationTypeImage
        {
            get
            {
                // The switch has only a default branch, so every notification type maps to
                // car.png.
                switch (NotificationType)
                {
                    default:
                        return "car.png";
                }
            }
        }

        public DevicePushRequestInfo Request { get; set; }

        /// <summary>
        /// Request is a plain auto-property. Callers that replace it or change its contents call
        /// this to raise its notification.
        /// </summary>
        public void NotifyRequestUpdated()
        {
            OnPropertyChanged(nameof(Request));
        }
    }
}
