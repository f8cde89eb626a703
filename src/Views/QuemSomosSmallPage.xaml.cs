/*
 * Sizes a video thumbnail to the page width and warns the user when the device has no network
 * connection. Connectivity is checked once each time the page appears, and while the page is
 * visible a change handler also alerts when the connection drops.
 */
using System;
using FFImageLoading.Forms;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuemSomosSmallPage : ContentPage
    {
        public QuemSomosSmallPage()
        {
            InitializeComponent();

            try
            {
                // The page subscribes to the shared connectivity event only while it is on screen,
                // so the event source does not keep it referenced.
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

            if(!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }

        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            this.thumbVideo.WidthRequest = width;
            // Keeps the thumbnail at a 2:1 ratio; a width of 360 gives a height of 180.
            this.thumbVideo.HeightRequest = width / 2;

        }

        async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            // Only a loss of connection raises an alert; regaining it does nothing.
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }
    }
}
