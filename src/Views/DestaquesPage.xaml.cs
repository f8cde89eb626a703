/*
 * Warns the user when the device is offline: once each time the page appears without a connection,
 * and again whenever the connection drops while it is on screen. On each size change, it passes
 * the new dimensions and list view to the view model helper and keeps the list view it returns.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using weldebex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DestaquesPage : ContentPage
    {
        public DestaquesPage()
        {
            InitializeComponent();

            try
            {
                // The handler is attached only while the page is on screen, so the plugin lets a
                // page that was left go and it alerts no more.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }
            catch
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Checked here too because the change event fires only on a transition, so a page
            // opened while already offline would otherwise show no alert.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }
        }

        private async void Curret_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Only a lost connection alerts; a return to online passes silently.
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Runs on every layout pass, such as a rotation, and the returned view replaces the
            // field.
            listView = BaseViewModel.GetGridMetric(width, height, listView);
        }
    }
}
