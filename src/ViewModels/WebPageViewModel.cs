/*
 * Holds the address that the web page shows, taken from the "url" navigation parameter when Prism
 * navigates to the page.
 */
using Prism.Navigation;

namespace weldebex.ViewModels
{
    /// <summary>
    /// The address that arrives under "url", shown by the page's WebView.
    /// </summary>
    public class WebPageViewModel : BaseViewModel, INavigationAware
    {
        string _urlPage;

        public string UrlPage
        {
            get { return _urlPage; }
            set { SetProperty(ref _urlPage, value); }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
            // This is set while navigating to the page, so the address is there before the page
            // appears; a value that is not a string makes the cast throw.
            UrlPage = (string)parameters["url"];
        }
    }
}
