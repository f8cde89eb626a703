/*
 * Shows a video's details and rearranges the same title, synopsis, details and tag-list views
 * between landscape and portrait containers whenever the page's size changes. The constructor
 * hands the video to the view model, which then loads the video's tags. It also listens for
 * connectivity changes while the page is visible and shows an alert when the connection drops. On
 * iOS, a video with an Index gets a close toolbar item that pops the modal page.
 */
using System;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using weldebex.Moldels;
using weldebex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoDetalheLargePage : ContentPage
    {
        /// <summary>
        /// Holds the last allocated size. OnSizeAllocated compares against it so that repeated
        /// calls with an unchanged size do not re-add the views.
        /// </summary>
        double width;
        double height;

        public VideoDetalheLargePage(Video video)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it casts BindingContext to
            // VideoDetalheLargePageViewModel.
            GoVideoNotification(video);
            try
            {
                // Subscribed while the page is on screen, unsubscribed when it is left.
                Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
                Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
            }
            catch (Exception)
            {

            }
        }
        void HandleAction()
        {
            Navigation.PopModalAsync();
        }


        void GoVideoNotification(Video video)
        {
            // With a null Index the view model is never given the video or asked for tags. On iOS
            // the toolbar is only cleared, so no close item appears.
            if (video.Index != null)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    ToolbarItems.Clear();
                    ToolbarItem actionToolbar = new ToolbarItem("Close", "img_close", HandleAction, ToolbarItemOrder.Primary, 0);
                    ToolbarItems.Add(actionToolbar);
                }

                var vm = (VideoDetalheLargePageViewModel)BindingContext;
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

            if (!CrossConnectivity.Current.IsConnected)
            {
                // Only checks once, when the page appears. Later drops are reported by
                // Curret_ConnectivityChanged.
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

        void Handle_SizeChanged(object sender, System.EventArgs e)
        {
            ForceLayout();
            UpdateChildrenLayout();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // For example, going from 400x700 to 700x400 passes this check and takes the landscape
            // branch because 700 > 400. A square size goes to portrait.
            if (width != this.width || height != this.height)
            {
                this.width = width;
                this.height = height;
                //this is hack to detect orientations
                if (width > height) //landscape
                {
                    CaixaLand.IsVisible = true;
                    CaixaPort.IsVisible = false;
                    ImagemVideo.IsVisible = false;
                    // Adds the shared views to the landscape containers. The portrait branch adds
                    // the same views to the portrait containers.
                    CaixaTituloLand.Children.Add(Titulo);
                    CaixaSinopseLand.Children.Add(Sinopse);
                    CaixaDetalhesLand.Children.Add(Detalhes);
                    CaixaListaLand.Children.Add(tagsListView);
                }
                else
                {
                    ImagemVideo.IsVisible = true;
                    CaixaLand.IsVisible = false;
                    CaixaPort.IsVisible = true;
                    CaixaPort.Children.Add(tagsListView);
                    CaixaTituloPort.Children.Add(Titulo);
                    CaixaSinopsePort.Children.Add(Sinopse);
                    CaixaDetalhesPort.Children.Add(Detalhes);
                }
            }
        }
    }
}
