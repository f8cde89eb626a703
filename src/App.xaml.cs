/*
 * Sets up the Prism application: it registers pages for navigation, opens the main tabbed page,
 * and configures OneSignal push notifications. When a user opens a notification whose additional
 * data holds an "idVideo" entry, the app loads that video and shows its detail page modally. Prism
 * calls RegisterTypes before OnInitialized, so the page names used in navigation are already
 * registered. OnStart then registers for push and starts App Center analytics and crash reporting.
 */
using Prism;
using Prism.Ioc;
using weldebex.ViewModels;
using weldebex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using System.Threading.Tasks;
using Com.OneSignal;
using Com.OneSignal.Abstractions;
using weldebex.Moldels;
using weldebex.Interfaces;
using weldebex.Services;
using weldebex.Controls;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace weldebex
{
    public partial class App
    {


       public App(IPlatformInitializer initializer = null) : base(initializer) { }

        protected override void OnInitialized()
        {
            InitializeComponent();

            // On iOS the tabbed page becomes the root directly. Other platforms wrap it in a
            // NavigationPage through the Prism URI, which works only because NavigationPage is
            // registered below.
            if (Device.RuntimePlatform == Device.iOS)
            {
                NavigationService.NavigateAsync("MainTabbedPage");
            }else
            {
                NavigationService.NavigateAsync("NavigationPage/MainTabbedPage");

            }


            InitGoogleAnalytics();
            DoOneSignal();
        }

        public static void DoOneSignal()
        {
            var oneSignalBuilder = OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID")
         .Settings(new Dictionary<string, bool>
         {
                { IOSSettings.kOSSettingsKeyAutoPrompt, true },
                { IOSSettings.kOSSettingsKeyInAppLaunchURL, true }
         })
         .InFocusDisplaying(OSInFocusDisplayOption.Notification);

            // Opening a notification passes its additional-data dictionary to GoNotification, and
            // the handler awaits it.
            oneSignalBuilder.HandleNotificationOpened(async result => await GoNotification(result.notification.payload.additionalData));

            oneSignalBuilder.HandleNotificationReceived(notification =>
         {
         }).EndInit();

            OneSignal.Current.IdsAvailable((playerID, pushToken) =>
            {
            });
        }

        static async Task GoNotification(Dictionary<string, object> data)
        {
            // Ends without navigating when the data is null, the key is missing or its value is
            // null.
            if (data == null || !data.ContainsKey("idVideo") || data["idVideo"] == null)
                return;

            // ToString turns the stored value into the string the service takes, whether it
            // arrived as a number or text.
            var idVideo = data["idVideo"].ToString();
            iVideoService<Video> videoService = new VideoService();

            Video video = await videoService.GetVideoIdAsync(idVideo);



            CustomNavigationPage navigationPage;



            // Phones get the small detail layout. Every other idiom, such as tablet or desktop,
            // gets the large one.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                navigationPage = new CustomNavigationPage("Teste", new VideoDetalheSmallPage(video));
            }
            else
            {
                navigationPage = new CustomNavigationPage("Teste", new VideoDetalheLargePage(video));

            }



            // Pushed modally over Current.MainPage, so it covers whatever page is showing. This
            // needs MainPage to be set already.
            await Current.MainPage.Navigation.PushModalAsync(navigationPage);
        }

        protected override void OnResume()
        {
            base.OnResume();

        }

        protected override void OnStart()
        {
            // The App Center string gives a separate secret for each platform and turns on both
            // Analytics and Crashes.
            OneSignal.Current.RegisterForPushNotifications();
            // Handle when your app starts
            AppCenter.Start("android=YOUR_ANDROID_APPCENTER_SECRET;ios=YOUR_IOS_APPCENTER_SECRET",
                  typeof(Analytics), typeof(Crashes));
        }
        void InitGoogleAnalytics()
        {
        }
        /// <summary>
        /// The NavigateAsync strings in OnInitialized find their pages through these registrations.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<MainTabbedPage>();
            containerRegistry.RegisterForNavigation<NavigationPage>();

            containerRegistry.RegisterForNavigation<VideoDetalheLargePage>();
            containerRegistry.RegisterForNavigation<VideoDetalheSmallPage>();
            containerRegistry.RegisterForNavigation<VideosPage>();
            containerRegistry.RegisterForNavigation<WebPage>();
            containerRegistry.RegisterForNavigation<SearchVideoPage>();


        }
    }
}
