// Stand-in for the OneSignal push-notification SDK: it keeps the app's handlers and delivers notifications
// that the host or a test hands it, as the push service would when a user taps one.
using System;
using System.Collections.Generic;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        Action<OSNotificationOpenedResult> _opened;
        Action<OSNotification> _received;

        public bool Registered { get; private set; }

        public Builder StartInit(string appId) => new Builder(this);

        /// <summary>
        /// Calls back at once with fixed ids in this stub; the real SDK reports the device's player
        /// id and push token once it has them.
        /// </summary>
        public void IdsAvailable(Action<string, string> callback) => callback("player", "token");

        public void RegisterForPushNotifications() => Registered = true;

        /// <summary>A notification arrives with this additional data and the user opens it.</summary>
        public void Deliver(Dictionary<string, object> additionalData)
        {
            var notification = new OSNotification { payload = new OSNotificationPayload { additionalData = additionalData } };
            _received?.Invoke(notification);
            _opened?.Invoke(new OSNotificationOpenedResult { notification = notification });
        }

        public class Builder
        {
            readonly OneSignal _owner;

            public Builder(OneSignal owner) => _owner = owner;

            /// <summary>
            /// Ignores its argument here, like InFocusDisplaying; the real builder applies these
            /// settings.
            /// </summary>
            public Builder Settings(Dictionary<string, bool> settings) => this;

            public Builder InFocusDisplaying(OSInFocusDisplayOption option) => this;

            public Builder HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
            {
                _owner._opened = handler;
                return this;
            }

            public Builder HandleNotificationReceived(Action<OSNotification> handler)
            {
                _owner._received = handler;
                return this;
            }

            /// <summary>
            /// Does nothing in this stub; in the SDK, EndInit finishes initialisation with the
            /// builder's settings.
            /// </summary>
            public void EndInit()
            {
            }
        }
    }
}

namespace Com.OneSignal.Abstractions
{
    public static class IOSSettings
    {
        public const string kOSSettingsKeyAutoPrompt = "kOSSettingsKeyAutoPrompt";
        public const string kOSSettingsKeyInAppLaunchURL = "kOSSettingsKeyInAppLaunchURL";
    }

    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public class OSNotificationOpenedResult
    {
        public OSNotification notification;
    }

    public class OSNotification
    {
        public OSNotificationPayload payload;
    }

    public class OSNotificationPayload
    {
        public Dictionary<string, object> additionalData;
    }
}
