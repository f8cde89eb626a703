using System;
using Xamarin.Forms;
using weldebex.Common;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;

namespace weldebex.Views {
    public partial class VideosPage : ContentPage {
        public VideosPage() {
            InitializeComponent();

            // On iOS every toolbar item declared in the XAML is removed right after
            // InitializeComponent builds them.
            if (Device.RuntimePlatform == "iOS") {
                this.ToolbarItems.Clear();
            }
            // Any exception thrown while attaching the Appearing and Disappearing handlers is
            // caught and ignored, so construction still completes.
            try {
                // The handler is detached when the page is left, so an old page instance does not
                // stay subscribed after navigating away.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }catch(Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

           

                // Connectivity is checked each time the page appears, and the alert is not
                // awaited, so OnAppearing returns at once.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    DisplayAlert("Error", "", "OK");
                }
            
        }

        /// <summary>
        /// Runs only while the page is visible, because it is subscribed on Appearing; it alerts on
        /// a lost connection and ignores reconnection.
        /// </summary>
        private async void Curret_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Runs on every size change, such as rotation; HeaderPhone shows only on phones, and
            // HeaderTablet shows on any other idiom.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                HeaderPhone.IsVisible = true;
                HeaderTablet.IsVisible = false;
            }
            else
            {
                HeaderPhone.IsVisible = false;
                HeaderTablet.IsVisible = true;
            }

        }
    }
}
