/*
 * Exposes a Title for the page, filled from a navigation parameter.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using Xamarin.Forms;
using weldebex.Moldels;

using Prism.Navigation;
using static Prism.Mvvm.BindableBase;

namespace weldebex.ViewModels
{
    public class MainPageViewModel : BaseViewModel, INavigationAware
    {
        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public List<Video> lista;

        public MainPageViewModel()
        {
            
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
           
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a title parameter changes Title, with and Prism appended: Home gives Home and
            // Prism. Without the parameter, Title keeps its value.
            if (parameters.ContainsKey("title"))
                Title = (string)parameters["title"] + " and Prism";
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
            
        }

    }
}
