// Stand-in for the phone: the platform services that a phone's Xamarin.Forms head hands in, and what the
// head registers in DependencyService (video player, analytics). What the phone does is printed and logged.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using weldebex.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Handset
{
    class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// Always false, unlike Android, where a call made off the UI thread reports true.
        /// </summary>
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// The action runs at once on the calling thread; a platform queues it for the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new StillTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// Every native view measures 10 by 10 whatever it shows, so layouts here reflect no real
        /// text or image sizes.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(10, 10));
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new Storage();
        public void OpenUriAction(Uri uri) => Phone.Print("open " + uri);
        public void QuitApplication() { }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            new Dictionary<NamedSize, double> { [NamedSize.Micro] = 10, [NamedSize.Small] = 12, [NamedSize.Medium] = 16, [NamedSize.Large] = 20 }
                .GetValueOrDefault(size, 14);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            async void Tick()
            {
                do await Task.Delay(interval); while (callback());
            }
            Tick();
        }

        /// <summary>No animation runs on this screen.</summary>
        class StillTicker : Ticker
        {
            /// <summary>
            /// Both are empty, so the ticker never sends frames and animations never advance.
            /// </summary>
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }
    }

    /// <summary>The app's own files, in a folder under the machine's temporary folder.</summary>
    class Storage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Path.GetTempPath(), "weldebex-phone", path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult((DateTimeOffset)File.GetLastWriteTime(Full(path)));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is empty, so the device styles a platform supplies, such as those behind
        /// Device.Styles, have no value here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class VideoPlayer : iVideoPlayer
    {
        public void videoSource(string url) => Phone.Print("play " + url);
    }

    class GAService : iGAService
    {
        public void Track_App_Page(string PageNameToTrack) => Phone.Print("track " + PageNameToTrack);
        public void Track_App_Event(string GAEventCategory, string EventToTrack) => Phone.Print("event " + GAEventCategory + " " + EventToTrack);
    }

    /// <summary>
    /// The phone's network activity: how many of the app's HTTP requests are under way.
    /// </summary>
    class Network : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int _requests;

        public static bool Busy => _requests > 0;

        public static void Watch() => DiagnosticListener.AllListeners.Subscribe(new Network());

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _requests);
            if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _requests);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    /// <summary>
    /// The UI thread: work that the app's awaits hand back waits here until the phone runs it.
    /// </summary>
    class MainThread : SynchronizationContext
    {
        readonly System.Collections.Concurrent.BlockingCollection<(SendOrPostCallback, object)> _queue = new();

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public bool RunOne(int waitMs)
        {
            if (!_queue.TryTake(out var work, waitMs)) return false;
            work.Item1(work.Item2);
            return true;
        }
    }
}
