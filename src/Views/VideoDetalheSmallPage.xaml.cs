/*
 * Shows one Video's details: the constructor passes the video to the view model already set as
 * BindingContext and has it load tag data. The page warns by alert when there is no connection on
 * appearing or when it drops while shown, and sizes a thumbnail from the page width. On iOS it
 * adds a Close toolbar item that pops this modal page and forces portrait orientation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using weldebex.Interfaces;
using weldebex.Moldels;
using weldebex.ViewModels;

namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoDetalheSmallPage : ContentPage
    {
        public VideoDetalheSmallPage(Video video)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because GoVideoNotification casts
            // BindingContext to the view model; a null or other BindingContext throws there.
            GoVideoNotification(video);
            try
            {
                // Drop alerts only while the page is on screen; a closed page is not kept.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Callback of the iOS Close toolbar item.
        /// </summary>
        void HandleAction()
        {
            this.Navigation.PopModalAsync();
        }

        void GoVideoNotification(Video video)
        {

            // Without an Index the view model is left unset, and on iOS the toolbar is emptied, so
            // no Close item is shown.
            if (video.Index != null)
            {

                if (Device.RuntimePlatform == Device.iOS)
                {
                    ToolbarItems.Clear();
                    var actionToolbar = new ToolbarItem("Close", "img_close", HandleAction, ToolbarItemOrder.Primary);
                    ToolbarItems.Add(actionToolbar);
                }

                var vm = (VideoDetalheSmallPageViewModel)BindingContext;
                vm.VideoSelecionado = video;
                vm.LoadTagDados();
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    ToolbarItems.Clear();
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Checked once per appearance; later drops are reported by Curret_ConnectivityChanged.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert("Error", "", "OK");
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<iDeviceOrientation>().setDeviceOrientationPortrait();
            }
        }

        async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await DisplayAlert("Error", "Sem internet", "OK");
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // For example, width 400 and height 800 give ratio 2, so the thumbnail height is 200 +
            // 2 = 202.
            double heightRatio = height / width;
            thumbVideo.WidthRequest = width;
            thumbVideo.HeightRequest = (width / 2) + heightRatio;

        }

        void Handle_SizeChanged(object sender, System.EventArgs e)
        {
            // Re-runs the layout of the page and its children, then moves focus to CaixaImagem.
            ForceLayout();
            UpdateChildrenLayout();
            CaixaImagem.Focus();
        }



    }
}
