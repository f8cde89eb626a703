/*
 * Loads the featured videos into VideosDestaque when it is constructed and again on retry. A
 * failure sets ListNull, and Busy is cleared when the load ends. A tapped video opens the detail
 * page, passed as the video parameter.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using weldebex.Interfaces;
using weldebex.Moldels;
using weldebex.Services;
using System.Collections.ObjectModel;
using Xamarin.Forms;


using System.Threading.Tasks;

namespace weldebex.ViewModels
{
    public class DestaquesPageViewModel : BaseViewModel, INavigationAware
    {
        ObservableCollection<Video> _videosDestaque;
        /// <summary>
        /// This field hides the base class field of the same name, so ExecuteGoDetalheVideo writes
        /// this one and the base's stays unset.
        /// </summary>
        public Video _videoSelecionado;

        private iVideoService<Video> _wsVideo;
        private readonly INavigationService _navigationService;

        public ObservableCollection<Video> VideosDestaque
        {
            get { return _videosDestaque; }
            set { SetProperty(ref _videosDestaque, value); }
        }

        public DestaquesPageViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            _wsVideo = new VideoService();
            Busy = true;
            ListNull = false;
            VideosDestaque = new ObservableCollection<Video>();
            // Not awaited, so the commands below are assigned while the request is still running.
            LoadData();
            TapDetalheCommand = new Command(ExecuteGoDetalheVideo);
            TapCommandRetry = new Command(ExecuteLoadData);
        }

        private void ExecuteLoadData(object obj)
        {
            LoadData();
        }

        void ExecuteGoDetalheVideo(Object obj)
        {
            _videoSelecionado = (Video)obj;

            var navigationParams = new NavigationParameters();
            navigationParams.Add("video", _videoSelecionado);
            _navigationService.NavigateAsync(GetVideoDetalhePage(false), navigationParams);

        }

        public async Task LoadData()
        {
            // Each call builds a new collection, so a retry never adds videos on top of an earlier
            // load.
            VideosDestaque = new ObservableCollection<Video>();
            try
            {
                var destaques = await _wsVideo.GetVideosDestaquesAsync();

               

                foreach (var video in destaques)
                {
                    VideosDestaque.Add(video);
                }

                ListNull = false;

            }
            catch (Exception e)
            {
                // Any failure, including one inside the adding loop, keeps whatever was already
                // added and sets ListNull.
                ListNull = true;

            }
            finally
            {
                Busy = false;
            }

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
