/*
 * Shared base for the app's page view models. It holds the Busy, ListNull and EnableView flags
 * that pages bind to and the tap commands that subclasses assign. On Android it fetches the live
 * stream address so the live command can play it. Its static helpers size a GridView from the
 * screen's width and height, and build the Prism names of the search and video detail pages.
 */
using Prism.Mvvm;
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using System.Windows.Input;
using weldebex.Interfaces;
using Prism.Services;
using Prism.Navigation;
using weldebex.Moldels;
using weldebex.Services;
using weldebex.Common;

namespace weldebex.ViewModels
{
    public class BaseViewModel : BindableBase
    {
        /// <summary>
        /// Written by subclasses with the video picked from a list, before it is passed to the
        /// detail page.
        /// </summary>
        public Video _videoSelecionado;
        /// <summary>
        /// Stays null until LoadLive succeeds, which only happens on Android; while it is null the
        /// live command does nothing.
        /// </summary>
        private string _urlLive;
        private bool _busy;
        private bool _listNull;
        private bool _enableView;

        public Command TapDetalheCommand { get; set; }
        public Command TapLiveCommand { get; set; }
        public Command TapSearchCommand { get; set; }
        public Command TapCommandRetry { get; set; }

        public bool Busy
        {
            get { return _busy; }
            set { SetProperty(ref _busy, value); }
        }

        /// <summary>
        /// Subclasses set it true after a failed load and false after a successful one.
        /// </summary>
        public bool ListNull
        {
            get { return _listNull; }
            set { SetProperty(ref _listNull, value); }
        }

        public bool EnableView
        {
            get { return _enableView; }
            set { SetProperty(ref _enableView, value); }
        }

        public BaseViewModel()
        {

        }

        public void ExecuteLiveCommand(Object obj)
        {
            if (_urlLive != null)
            {
                // The page is tracked first, then the address goes to the platform video player
                // resolved through DependencyService.
                GASConnect.Track_App_Page("LIVE");
                DependencyService.Get<iVideoPlayer>().videoSource(_urlLive);
            };
        }

        /// <summary>
        /// The commands of a page that lists videos: a video's detail, the search page and the live stream.
        /// </summary>
        protected void SetVideoCommands(INavigationService navigationService)
        {
            // The tapped item, which is the command parameter, goes to the detail page under the
            // key video; false keeps the page name without the NavigationPage/ prefix.
            TapDetalheCommand = new Command(obj => navigationService.NavigateAsync(GetVideoDetalhePage(false), new NavigationParameters { { "video", obj } }));
            TapSearchCommand = new Command(obj => navigationService.NavigateAsync(GetSearchPage()));
            TapLiveCommand = new Command(ExecuteLiveCommand);
            // Not awaited: the live URL arrives later, and a tap on live before then does nothing.
            LoadLive();
        }

        public async System.Threading.Tasks.Task LoadLive()
        {
            if(Device.RuntimePlatform == "Android")
            {
                LiveService live = new LiveService();
                try
                {
                    // A failed request is swallowed and leaves _urlLive unchanged.
                    _urlLive = await live.GetLiveAsync();
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Sizes a grid of portrait thumbnails. It sets 15 units of width aside and splits the rest
        /// into two columns on tablets, four in phone landscape and three in phone portrait; each
        /// row is 1.45 times the item width. At 375 by 667 in portrait: (375 - 15) / 3 = 120 wide,
        /// (int)(120 * 1.45) = 174 high.
        /// </summary>
        public static GridView GetGridMetricPortraitThumb(double width, double height, GridView grid)
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                var minWidth = (width - 15) / 2;
                grid.MinItemWidth = minWidth;
                grid.RowHeight = (int)(minWidth * 1.45);
            }
            else
            {
                if (width > height)
                {
                    var minWidth = (width - 15) / 4;
                    grid.MinItemWidth = minWidth;
                    grid.RowHeight = (int)(minWidth * 1.45);
                }
                else
                {
                    var minWidth = (width - 15) / 3;
                    grid.MinItemWidth = minWidth;
                    grid.RowHeight = (int)(minWidth * 1.45);
                }
            }
            return grid;
        }

        /// <summary>
        /// Only Android with isNavigation true gets NavigationPage/SearchVideoPage; every other
        /// case gets the bare SearchVideoPage.
        /// </summary>
        public static string GetSearchPage(bool isNavigation = true)
        {
            string page = "";

            if (Device.RuntimePlatform == "Android") { 

                if(isNavigation== true)
                {
                    page = "NavigationPage/SearchVideoPage";
                }
                else
                {
                    page = "SearchVideoPage";
                }
                

            }else{
                page = "SearchVideoPage";
            }

            
            return page;
        }

        /// <summary>
        /// Tablets get VideoDetalheSmallPage and other idioms get VideoDetalheLargePage; the
        /// NavigationPage/ prefix is added only on Android when isNavigation is true.
        /// </summary>
        public static string GetVideoDetalhePage(bool isNavigation = true)
        {
            string page = "";
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (Device.RuntimePlatform == "Android") {
                    if (isNavigation == true)  {
                        page = "NavigationPage/VideoDetalheSmallPage";
                    } else {
                        page = "VideoDetalheSmallPage";
                    }
                }
                else
                {
                    page = "VideoDetalheSmallPage";
                }
                
            }
            else
            {
                if (Device.RuntimePlatform == "Android") {
                    if (isNavigation == true)  {
                        page = "NavigationPage/VideoDetalheLargePage";
                    } else {
                        page = "VideoDetalheLargePage";
                    }
                } else {
                    page = "VideoDetalheLargePage";
                }
            }
            return page;
        }

        /// <summary>
        /// Sizes a grid whose row height is half the item width times 1.45. Tablets use the whole
        /// width as one column; phones set 15 units aside and use three columns in landscape or two
        /// in portrait. At 375 by 667 in portrait: (375 - 15) / 2 = 180 wide, (int)(90 * 1.45) =
        /// 130 high.
        /// </summary>
        public static GridView GetGridMetric(double width, double height, GridView grid)
        {

            if(Device.Idiom == TargetIdiom.Tablet)
            {
                var minWidth = width;
                grid.MinItemWidth = minWidth;
                grid.RowHeight = (int)((minWidth/2) * 1.45);
            }
            else
            {
                if (width > height)
                {
                    var minWidth = (width - 15) / 3;
                    grid.MinItemWidth = minWidth;
                    grid.RowHeight = (int)((minWidth / 2) * 1.45);
                }
                else
                {
                    var minWidth = (width - 15) / 2;
                    grid.MinItemWidth = minWidth;
                    grid.RowHeight = (int)((minWidth / 2) * 1.45);
                }
            }
            return grid;
        }
    }
}
