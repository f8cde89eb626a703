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
                // The handler is attached and never detached, so the plugin keeps this page alive
                // and it keeps alerting after being left. Any exception from the plugin is
                // swallowed, leaving the page without change alerts.
                CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
            }
            catch
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!CrossConnectivity.Current.IsConnected)
            {
                // Checked on every appearance, not only the first.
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

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The returned grid replaces the XAML-named listView field on every size change.
            listView = BaseViewModel.GetGridMetric(width, height, listView);
        }
    }
}
