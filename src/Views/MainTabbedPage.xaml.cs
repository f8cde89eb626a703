/*
 * Builds the app's main tab bar and reacts to the network state. The constructor first starts
 * LoadLive without awaiting it, then runs LoadTabs, so the tabs appear while the live stream
 * address is still being fetched; UrlLive stays null until that finishes. Tab switches, search and
 * live playback report a page name to the analytics service. Connectivity changes are watched only
 * while the page is on screen, and an alert is shown whenever the device is offline.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace weldebex.Views
{
    public partial class MainTabbedPage : TabbedPage
    {
        public string UrlLive { get; set; }
        public MainTabbedPage()
        {
            InitializeComponent();

            try
            {
                // Subscribing on Appearing and unsubscribing on Disappearing keeps exactly one
                // handler attached per visible period.
                Appearing += (sender, e) => Plugin.Connectivity.CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => Plugin.Connectivity.CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;

                LoadLive();

                LoadTabs();
            }
            catch (Exception ex)
            {

            }
        }

        void Live_Clicked(object sender, EventArgs e)
        {
            // Until LoadLive stores an address, tapping live does nothing.
            if (UrlLive != null)
            {
                Services.GASConnect.Track_App_Page("LIVE");
                DependencyService.Get<Interfaces.iVideoPlayer>().videoSource(UrlLive);
            }
        }

        public void LoadTabs()
        {
            // On iOS, each tab is wrapped in a titled navigation page, and the screen is forced to
            // portrait first.
            if (Device.RuntimePlatform == "iOS")
            {
                DependencyService.Get<Interfaces.iDeviceOrientation>().setDeviceOrientationPortrait();
                Children.Add(new Controls.CustomNavigationPage("Destaques", new DestaquesPage()));
                Children.Add(new Controls.CustomNavigationPage("Programas", new SeriePage()));
                Children.Add(new Controls.CustomNavigationPage("Programacao", new ProgramacaoPage()));
                // Phones get the small "Quem Somos" page, and every other idiom gets the large
                // one.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    Children.Add(new Controls.CustomNavigationPage("Quem Somos", new QuemSomosSmallPage()));
                }
                else
                {
                    Children.Add(new Controls.CustomNavigationPage("Quem Somos", new QuemSomosLargePage()));
                }
            }
            else
            {
                Children.Add(new DestaquesPage());
                Children.Add(new SeriePage());
                Children.Add(new ProgramacaoPage());
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    Children.Add(new QuemSomosSmallPage());
                }
                else
                {
                    Children.Add(new QuemSomosLargePage());
                }
            }
            ForceLayout();
            // The handler is attached only after the tabs are added, so it sees only tab changes
            // made after setup.
            this.CurrentPageChanged += Handle_CurrentPageChanged;
        }

        public async System.Threading.Tasks.Task LoadLive()
        {
            Services.LiveService ls = new Services.LiveService();
            try
            {
                // Any failure is swallowed, which leaves UrlLive null.
                UrlLive = await ls.GetLiveAsync();
            }
            catch (Exception ex)
            {
            }
        }

        void Search_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                Navigation.PushModalAsync(new NavigationPage(new SearchVideoPage()));
            }
            else
            {
                Navigation.PushModalAsync(new Controls.CustomNavigationPage("Busca", new SearchVideoPage()));
            }
        }

        void Handle_CurrentPageChanged(object sender, EventArgs e)
        {
            // For example, a tab titled "Destaques" is logged as "MENU - DESTAQUES".
            Services.GASConnect.Track_App_Page("MENU - " + this.CurrentPage.Title.ToUpper());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Device.RuntimePlatform == "iOS")
            {
                DependencyService.Get<Interfaces.iDeviceOrientation>().setDeviceOrientationPortrait();
            }

            // The alert is checked on each appearance and is not awaited.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }
        }

        async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }
    }
}
