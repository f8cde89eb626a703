using System;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using weldebex.Custom;
using FFImageLoading.Forms;
using Plugin.Connectivity;

namespace weldebex.Views
{
    public partial class SearchVideoPage : ContentPage
    {
        public SearchVideoPage()
        {
            InitializeComponent();

            // On Android the toolbar items declared for the page are removed, so they appear only
            // on other platforms.
            if (Device.RuntimePlatform == Device.Android)
            {
                ToolbarItems.Clear();
            }

            try
            {
                // Attaching on Appearing and detaching on Disappearing keeps the handler live only
                // while the page is visible.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Connectivity is checked once per appearance; later drops are reported by the
            // ConnectivityChanged handler.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }
        }

        /// <summary>
        /// Runs for every connectivity change while the page is on screen; the handler is
        /// unsubscribed when the page is left.
        /// </summary>
        async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            // Only losing the connection shows the alert; reconnect events are ignored.
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }

        /// <summary>
        /// Closing pops the modal stack, so this page must have been pushed modally.
        /// </summary>
        void Handle_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only a null new text closes the page; an empty string keeps it open.
            if (e.NewTextValue == null)
            {
                Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// A tap closes the modal page, the same as the button.
        /// </summary>
        void Tap_Tapped(object sender, System.EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
