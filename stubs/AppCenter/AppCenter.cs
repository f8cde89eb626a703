// Stand-in for the AppCenter analytics and crash-reporting SDK: it records that it was started.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static Type[] Services { get; private set; }

        public static void Start(string appSecret, params Type[] services) => Services = services;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
