/*
 * OnNavigatingTo takes the series from the navigation parameters and starts LoadData without
 * awaiting it. LoadData replaces Videos with that series' videos, or sets ListNull when the load
 * fails. The retry command reruns the same load for the series already held.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prism.Navigation;
using weldebex.Interfaces;
using weldebex.Moldels;
using weldebex.Services;
using Xamarin.Forms;

namespace weldebex.ViewModels
{
    /// <summary>
    /// The videos of the series that arrives under "serieSelecionada".
    /// </summary>
    public class VideosPageViewModel : BaseViewModel, INavigationAware
    {
        private iVideoService<Video> _wsVideo;
        Serie _serieSelecionada;
        ObservableCollection<Video> _videos;

        public Serie SerieSelecionada
        {
            get { return _serieSelecionada; }
            set { SetProperty(ref _serieSelecionada, value); }
        }

        public ObservableCollection<Video> Videos
        {
            get { return _videos; }
            set { SetProperty(ref _videos, value); }
        }

        public VideosPageViewModel(INavigationService navigationService)
        {
            _wsVideo = new VideoService();
            Videos = new ObservableCollection<Video>();
            TapCommandRetry = new Command(obj => LoadData());
            SetVideoCommands(navigationService);
        }

        public async Task LoadData()
        {
            Busy = true;
            try
            {
                // Two failures land in the catch and set ListNull: a null SerieSelecionada throws
                // inside GetVideosPorSerie before any request, and a null answer from a failed
                // request makes the ObservableCollection constructor throw.
                Videos = new ObservableCollection<Video>(await _wsVideo.GetVideosPorSerie(SerieSelecionada));
                ListNull = false;
            }
            catch (Exception)
            {
                ListNull = true;
            }
            finally
            {
                // Busy is cleared on both outcomes, so the page's busy state always ends.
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
            // The cast throws if the value is not a Serie. Unlike the detail page, this reloads on
            // every OnNavigatingTo, even when the series is the same.
            SerieSelecionada = (Serie)parameters["serieSelecionada"];
            // This call is not awaited, so navigation continues while the videos load.
            LoadData();
        }
    }
}
