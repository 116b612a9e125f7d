/*
 * Shows a popup whose body is one label built from a sequence of text pieces. Plain pieces are
 * grey, while phone and email pieces are blue, underlined and tappable. The constructor turns its
 * loose arguments into MessageAction items and builds one span per item. Call and Email spans get
 * a tap command that opens the phone dialer or an email composer. The page then becomes its own
 * binding context, and the accept button removes it from the popup stack.
 */
using MoDel.Logging;
using Plugin.Messaging;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagePopupPage : Rg.Plugins.Popup.Pages.PopupPage {
        /// <summary>
        /// One piece of the popup message; Text is both what is shown and, for Call or Email, the
        /// number or address used when it is tapped.
        /// </summary>
        public class MessageAction {
            public MessageAction() { }
            public MessageAction(string text, MessageActionType messageActionType) {
                Text = text;
                MessageActionType = messageActionType;
            }
            public String Text { get; set; }
            public MessageActionType MessageActionType { get; set; }
        }

        public enum MessageActionType {
            Message,
            Call,
            Email,
        }

        /// <param name="messageActions">params messages can be of types: string, MessageAction</param>
        public MessagePopupPage(String title, String acceptBtn, params Object[] messageActions) {
            InitializeComponent();
            Title = title;
            MessageActions = new List<MessageAction>();

            // MessageAction arguments are kept as given, any other non-null object becomes Message
            // text through ToString, and nulls are dropped; for example ("Call us at ", new
            // MessageAction("5551234", MessageActionType.Call)) yields a grey span followed by a
            // tappable one.
            foreach (var messageObj in messageActions.EmptyIfNull()) {
                if (messageObj is MessageAction messageAction)
                    MessageActions.Add(messageAction);
                else if (messageObj != null) {
                    var messageMessage = new MessageAction() { Text = messageObj.ToString(), MessageActionType = MessageActionType.Message };
                    MessageActions.Add(messageMessage);
                }
            }

            var messageComp = new FormattedString();
            foreach (var messageAction in MessageActions) {
                Span nextSpan;
                messageComp.Spans.Add(nextSpan = new Span {
                    Text = messageAction.Text,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                });
                // Message spans get no gesture recognizer, so only Call and Email spans react to
                // taps.
                if (messageAction.MessageActionType == MessageActionType.Message) nextSpan.TextColor = Color.FromHex("#333333");
                else {
                    nextSpan.TextColor = Color.Blue;
                    nextSpan.TextDecorations = TextDecorations.Underline;
                    var tge = new TapGestureRecognizer();
                    if (messageAction.MessageActionType == MessageActionType.Call)
                        tge.Command = new Command(async () => {
                            try {
                                var phoneDialer = CrossMessaging.Current.PhoneDialer;
                                // When the device cannot dial, the user sees an alert instead;
                                // exceptions are logged and not rethrown, since nothing awaits a
                                // Command's async body.
                                if (phoneDialer.CanMakePhoneCall)
                                    phoneDialer.MakePhoneCall(messageAction.Text);
                                else
                                    await DisplayAlert(TextResources.error, TextResources.v4_cant_call, TextResources.ok_upper);
                            }
                            catch (ArgumentNullException ex) { await EventManager.LogException(ex); }
                            catch (Exception ex) { await EventManager.LogException(ex); }
                        });
                    else if (messageAction.MessageActionType == MessageActionType.Email)
                        tge.Command = new Command(async () => {
                            try {
                                var emailMessenger = CrossMessaging.Current.EmailMessenger;
                                if (emailMessenger.CanSendEmail) {
                                    // Only the recipient is set, so the composer opens with an
                                    // empty subject and body.
                                    var email = new EmailMessageBuilder()
                                        .To(messageAction.Text)
                                        .Build();
                                    emailMessenger.SendEmail(email);
                                }
                                else
                                    await DisplayAlert(TextResources.error, TextResources.v4_cant_email, TextResources.ok_upper);
                            }
                            catch (Exception ex) { await EventManager.LogException(ex); }
                        });
                    nextSpan.GestureRecognizers.Add(tge);
                }
            }
            // The label gets the complete FormattedString only after every span and recognizer is
            // attached.
            MessageLbl.FormattedText = messageComp;
            AcceptBtn = acceptBtn;
            // AcceptBtn has no change notification, so it is assigned before the binding context
            // is set, letting bindings read its final value.
            BindingContext = this;
        }

        public List<MessageAction> MessageActions { get; set; }
        public String AcceptBtn { get; set; }

        /// <summary>
        /// Removes this specific page from the popup navigation stack, not just the topmost popup.
        /// </summary>
        async Task Close() {
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        /// <summary>
        /// Handlers use async void because event signatures must return void.
        /// </summary>
        async void BtnConfirm_OnClicked(object sender, EventArgs e) {
            await Close();
        }
    }
}
