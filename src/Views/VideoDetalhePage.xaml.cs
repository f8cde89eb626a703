/*
 * A compiled-XAML content page for the video detail, with an empty constructor.
 */
using weldebex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using weldebex.Moldels;

namespace weldebex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VideoDetalhePage : ContentPage
	{
		public VideoDetalhePage ()
		{
        }
	}
}
