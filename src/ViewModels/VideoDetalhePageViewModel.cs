/*
 * VideoSelecionado is replaced only when navigation hands in a different Video object. Each
 * replacement starts LoadTagDados without awaiting it, which rebuilds VideosTags from the tag
 * query. Busy and ListNull tell the page whether that load is running and whether it failed. The
 * play and share commands work on the Video passed as the command parameter, not on
 * VideoSelecionado.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prism.Navigation;
using weldebex.Interfaces;
using weldebex.Moldels;
using weldebex.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace weldebex.ViewModels
{
    /// <summary>
    /// The selected video, which arrives under "video", and the videos that share its tags.
    /// </summary>
    public class VideoDetalhePageViewModel : BaseViewModel, INavigationAware
    {
        private iVideoService<Video> _wsVideo;
        ObservableCollection<Video> _videosTags;

        public Command TapPlayVideoCommand { get; set; }
        public Command ShareCommand { get; set; }

        public Video VideoSelecionado
        {
            get { return _videoSelecionado; }
            set { SetProperty(ref _videoSelecionado, value); }
        }

        public ObservableCollection<Video> VideosTags
        {
            get { return _videosTags; }
            set { SetProperty(ref _videosTags, value); }
        }

        public VideoDetalhePageViewModel(INavigationService navigationService)
        {
            _wsVideo = new VideoService();
            VideosTags = new ObservableCollection<Video>();
            // The parameter must be a Video. Its GetUrlVideo result goes to whichever iVideoPlayer
            // the platform registered in DependencyService.
            TapPlayVideoCommand = new Command(obj => DependencyService.Get<iVideoPlayer>().videoSource(((Video)obj).GetUrlVideo()));
            // The share text is the episode's name, and the video's URL goes in the request's Uri.
            ShareCommand = new Command(obj => Share.RequestAsync(new ShareTextRequest(((Video)obj).Episodio.Nome) { Uri = ((Video)obj).GetUrlVideo() }));
            // The returned Task is discarded; LoadTagDados catches its own failures.
            TapCommandRetry = new Command(obj => LoadTagDados());
            SetVideoCommands(navigationService);
        }

        public async Task LoadTagDados()
        {
            EnableView = true;
            Busy = true;
            try
            {
                // Three failures land in the catch: a null VideoSelecionado throws here, and so do
                // a null list from a failed request (the ObservableCollection constructor rejects
                // null) and a thrown error. Each one sets ListNull.
                VideosTags = new ObservableCollection<Video>(await _wsVideo.GetVideosPorTags(VideoSelecionado.Tags));
                ListNull = false;
            }
            catch (Exception)
            {
                ListNull = true;
            }
            finally
            {
                // Runs after both success and failure, so the page's busy state always ends.
                Busy = false;
            }
        }

        void TakeVideo(INavigationParameters parameters)
        {
            // The comparison is by reference on object, so the same Video arriving through both
            // OnNavigatingTo and OnNavigatedTo is ignored and the tags load only once.
            if (parameters.ContainsKey("video") && parameters["video"] != VideoSelecionado)
            {
                VideoSelecionado = (Video)parameters["video"];
                // This call is not awaited, so navigation carries on while the tags load.
                LoadTagDados();
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            TakeVideo(parameters);
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
            TakeVideo(parameters);
        }
    }
}
