// Stand-in for Firebase Cloud Messaging (Firebase.Messaging; plain): handlers can subscribe; no token and no message
// ever arrives (no push service here).
using System;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add { }
            remove { }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived
        {
            add { }
            remove { }
        }
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; private set; }
    }

    public sealed class FirebaseMessage
    {
        public FirebaseNotification Notification { get; private set; }
    }

    public sealed class FirebaseNotification
    {
        public string Body { get; private set; }
    }
}
