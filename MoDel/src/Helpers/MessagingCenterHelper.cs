/*
 * Wraps Xamarin.Forms MessagingCenter so that each subscriber holds at most one handler per
 * message and type pair, handlers can remove themselves after the first call, and messages can be
 * scoped to one publisher. Scoping appends an owner id to the message name. Send always appends
 * the sender's id, and the publisher-based subscribe methods append the publisher's id, so both
 * names must match for a message to be delivered.
 */
using MoDel.ViewModels;
using System;
using Xamarin.Forms;

namespace MoDel.Helpers
{
    public static class MessagingCenterHelper
    {
        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            // Removing any earlier registration first keeps repeated calls from stacking duplicate
            // callbacks for the same subscriber, message and types.
            Unsubscribe<TSender, TArgs>(subscriber, message);

            MessagingCenter.Subscribe(subscriber, message, callback, source);
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
        {
            MessagingCenter.Unsubscribe<TSender, TArgs>(subscriber, message);
        }
        
        public static void SubscribeOnce<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            // The wrapper unsubscribes before running the callback, so no later message reaches
            // it, even if the callback throws or sends the same message again.
            Subscribe<TSender, TArgs>(subscriber, message, (TSender sender, TArgs args) =>
            {
                Unsubscribe<TSender, TArgs>(subscriber, message);
                callback(sender, args);
            }, source);
        }
        public static void SubscribeOnce<TSender, TArgs>(object subscriber, BindableObject publisher, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            SubscribeOnce<TSender, TArgs>(subscriber, publisher, string.Empty, callback, source);
        }

        /// <summary>
        /// For example, message "Saved" and a publisher element whose Id is G subscribe to "Saved"
        /// followed by G's string form, which is the name Send builds when that element is the
        /// sender.
        /// </summary>
        public static void SubscribeOnce<TSender, TArgs>(object subscriber, BindableObject publisher, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            var id = GetOwnerId(publisher);
            var messageWithId = message + id;
            Subscribe<TSender, TArgs>(subscriber, messageWithId, (TSender sender, TArgs args) =>
            {
                Unsubscribe<TSender, TArgs>(subscriber, messageWithId);
                callback(sender, args);
            }, source);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, BindableObject publisher, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            var id = GetOwnerId(publisher);
            var fullMessage = message + id;
            Subscribe(subscriber, fullMessage, callback, source);
        }

        public static void Send<TSender, TArgs>(TSender sender, TArgs args) where TSender : class
        {
            Send<TSender, TArgs>(sender, string.Empty, args);
        }

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            var id = GetOwnerId(sender);

            // The owner id is read on the calling thread, and only the send itself is handed to
            // App.BeginInvokeOnMainThread.
            App.BeginInvokeOnMainThread(() =>
            {
                var messageWithId = message + id;
                MessagingCenter.Send<TSender, TArgs>(sender, messageWithId, args);
            });
        }

        /// <summary>
        /// View models contribute their OwnerIdString and elements their Id. Any other sender adds
        /// nothing, which leaves the message name unchanged.
        /// </summary>
        private static string GetOwnerId(object sender)
        {
            if (sender is ViewModelBase vm)
            {
                return vm.OwnerIdString;
            }
            else if (sender is Element element)
            {
                return element.IdString();
            }
            return string.Empty;
        }

        public static string IdString(this Element element)
        {
            return element.Id.ToString();
        }
    }
}
