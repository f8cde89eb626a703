using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Api;
using Handset;
using weldebex.Configurations;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace weldebex.Tests
{
    /// <summary>Each test starts the app on the phone stand-in, against the API stand-in.</summary>
    public abstract class AppTest
    {
        static readonly string ApiUrl = new ApiServer().Url;

        protected AppTest() => AppConfig.RestApiBaseUrl = ApiUrl;

        protected static void UseApi() => AppConfig.RestApiBaseUrl = ApiUrl;

        /// <summary>An address on this machine where nothing answers.</summary>
        protected static void UseDeadApi()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            AppConfig.RestApiBaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        /// <summary>Taps the numbered thing that first shows the text.</summary>
        protected static string Tap(string screen, string text) =>
            Phone.Run("tap " + Regex.Match(screen, @"\[(\d+)\][^\[\n]*" + Regex.Escape(text)).Groups[1].Value);

        protected static bool Logged(string line) => Phone.Log.Contains(line);
    }
}
