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
                // Catches connection changes while the page is on screen; the handler is removed
                // when it is left, so the plugin does not keep this page alive after it closes.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
                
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
