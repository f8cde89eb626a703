using System;
using Plugin.Connectivity;
using weldebex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebPage : ContentPage
    {
        /// <summary>
        /// Subscribes to the process-wide connectivity event and never unsubscribes, so each
        /// constructed page keeps receiving changes for the life of the plugin instance.
        /// </summary>
        public WebPage()
        {
            InitializeComponent();
            try
            {
                CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;

            }
            catch (Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Checked on every appearance, not only the first, so returning to the page offline
            // alerts again.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }
        }

        private async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }
    }
}
