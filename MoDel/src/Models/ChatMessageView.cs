/*
 * Holds one chat message for display: its id, author, date already as text, body, and an
 * own-message flag.
 */
using System;

namespace MoDel.Models
{
    public class ChatMessageView
    {
        public Guid Guid { get; set; }
        public string Author { get; set; }
        public string DateString { get; set; }
        public string Message { get; set; }
        public bool IsMyMessage { get; set; }
    }
}
