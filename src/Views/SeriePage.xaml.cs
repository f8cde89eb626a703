/*
 * Warns the user about missing internet while this page is shown. It checks once on each
 * appearance, and it also reacts to connection drops through a handler that is attached on
 * Appearing and detached on Disappearing. Each new page size is passed to a shared view model
 * helper, which returns the list view.
 */
using System;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using weldebex.ViewModels;
using weldebex.Common;

using Xamarin.Forms;

namespace weldebex.Views
{
    public partial class SeriePage : ContentPage
    {
        public SeriePage()
        {
            InitializeComponent();

            try
            {
                // Warns when the connection drops while the page is on screen.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                // Detaching here stops the static connectivity event from keeping the page alive
                // and raising alerts after the page has left the screen.
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }
            catch (Exception)
            {
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This check runs only at appearance; later drops are reported by
            // Curret_ConnectivityChanged.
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
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // This runs on every size change, such as a rotation, so the list view is reassigned
            // for the new width and height.
            listView = BaseViewModel.GetGridMetricPortraitThumb(width, height, listView);            
        }
    }
}
