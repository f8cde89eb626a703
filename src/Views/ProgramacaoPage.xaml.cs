using System;
using Xamarin.Forms;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace weldebex.Views
{
    public partial class ProgramacaoPage : ContentPage
    {
        public ProgramacaoPage()
        {
            InitializeComponent();
            try
            {
                // Subscribing in the constructor catches later connection changes; the handler is
                // never removed here, so the plugin keeps this page alive after it closes. Any
                // exception while subscribing is swallowed.
                CrossConnectivity.Current.ConnectivityChanged += (Curret_ConnectivityChanged);
                
            }
            catch (Exception)
            {
                
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Checked on every appearance, so returning to the page while offline alerts again.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }
        }
        private async void Curret_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }

        }
    }
}
