/*
 * Warns the user when the network is missing: once each time the page appears, and through
 * connectivity-change events while it is shown, subscribing on Appearing and unsubscribing on
 * Disappearing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace weldebex.Views
{
	public partial class QuemSomosPage : ContentPage
	{
		public QuemSomosPage()
		{
			InitializeComponent();
			try
			{
				// Pairing this with the Disappearing removal keeps repeated visits from stacking
				// handlers.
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
			if (!CrossConnectivity.Current.IsConnected)
			{
				// The alert is not awaited.
				DisplayAlert("Error", "", "OK");
			}
		}
		private async void Curret_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
		{
			// Only a lost connection alerts; regaining one is ignored.
			if (!e.IsConnected)
			{
				await DisplayAlert("Error", "Sem internet", "OK");

			}
		}

	}
}
