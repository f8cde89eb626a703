/*
 * Handles taps on a video cell: the tap command casts its parameter to Video, stores it as the
 * selection and starts navigation to the detail page, passing that video under the "video" key.
 */
using weldebex.ViewModels;
using Xamarin.Forms;
using weldebex.Moldels;
using FFImageLoading.Forms;
using Prism.Navigation;
using Microsoft.AppCenter.Analytics;
using weldebex.Models;

namespace weldebex.Custom
{
    public class CustomCellVideosViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        private INavigationService _navigationService;


        public Video VideoSelecionado
        {
            get { return _videoSelecionado; }
            set { SetProperty(ref _videoSelecionado, value); }
        }

        public CustomCellVideosViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;

            TapDetalheCommand = new Command(ExecuteGoDetalheVideo);

            // Starts with an empty Video so the selection is not null before the first tap.
            VideoSelecionado = new Video();
        }

        void ExecuteGoDetalheVideo(object obj)
        {
            Busy = true;

            // A command parameter that is not a Video throws InvalidCastException here.
            VideoSelecionado = (Video)obj;

            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("video", VideoSelecionado);
            // NavigateAsync is not awaited, so Busy is cleared once navigation starts rather than
            // when it finishes.
            _navigationService.NavigateAsync(GetVideoDetalhePage(false), parameters);
            Busy = false;

        }



        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
