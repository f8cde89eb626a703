/*
 * Shows a Xamarin.Forms page that warns when the device has no network and arranges its main grid
 * to suit the orientation. While the page is visible it listens for connectivity changes and shows
 * an alert on disconnect, and OnAppearing also checks once on entry. OnSizeAllocated compares the
 * new size with the cached one and rebuilds the grid only when it changes: side-by-side columns in
 * landscape, stacked rows in portrait.
 */
using System;
using weldebex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;


namespace weldebex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuemSomosLargePage : ContentPage
    {
        /// <summary>
        /// Holds the last size OnSizeAllocated handled; both start at 0, so the first nonzero
        /// allocation triggers a layout.
        /// </summary>
        double width = 0;
        double height = 0;

        public QuemSomosLargePage()
        {
            InitializeComponent();
			try
			{
				// Subscribing on Appearing and unsubscribing on Disappearing keeps the handler
				// attached only while the page is shown, so a hidden page raises no alerts.
				Appearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged += Curret_ConnectivityChanged;
				Disappearing += (sender, e) => CrossConnectivity.Current.ConnectivityChanged -= Curret_ConnectivityChanged;
			}
			catch (Exception ex) { }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
			
			
			if (!CrossConnectivity.Current.IsConnected)
			{
				DisplayAlert("Error", "" , "OK");
			}
        }
		
		private async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
		{
			if (!e.IsConnected)
			{
				await DisplayAlert("Error", "Sem internet" , "OK");
			}
		}
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

			// Layout can be requested many times; an allocation of 800x600 followed by 800x600
			// again rebuilds nothing the second time.
			if (width != this.width || height != this.height)
			{
				this.width = width;
				this.height = height;


				// Only width strictly greater than height counts as landscape; a 500x500 size
				// takes the portrait branch.
				if (width > height)
				{
					gridPrincipal.RowDefinitions.Clear();
					gridPrincipal.ColumnDefinitions.Clear();
					gridPrincipal.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
					gridPrincipal.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
					gridPrincipal.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

					// Both boxes are removed before being re-added, so each ends up in exactly one
					// cell at its new row and column.
					gridPrincipal.Children.Remove(CaixaVideo);
					gridPrincipal.Children.Remove(CaixaTexto);

					gridPrincipal.Children.Add(CaixaVideo, 0, 0);
					gridPrincipal.Children.Add(CaixaTexto, 1, 0);
					this.CaixaThumb.RowDefinitions.Clear();
					// In landscape the thumbnail gets two thirds of the video box height, so 300
					// gives 200; portrait uses the full height.
					this.CaixaThumb.HeightRequest = CaixaVideo.Height / 1.5;


				}
				else
				{
					gridPrincipal.RowDefinitions.Clear();
					gridPrincipal.ColumnDefinitions.Clear();
					// The stars split the height 1.5:2, giving the video 3/7 and the text 4/7 of
					// the grid.
					gridPrincipal.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1.5, GridUnitType.Star) });
					gridPrincipal.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(2, GridUnitType.Star) });
					gridPrincipal.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

					gridPrincipal.Children.Remove(CaixaVideo);
					gridPrincipal.Children.Remove(CaixaTexto);

					gridPrincipal.Children.Add(CaixaVideo, 0, 0);
					gridPrincipal.Children.Add(CaixaTexto, 0, 1);
					this.CaixaThumb.RowDefinitions.Clear();
					this.CaixaThumb.HeightRequest = CaixaVideo.Height;
				}

			}

        }
    }
}
