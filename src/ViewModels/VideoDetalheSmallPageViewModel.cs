/*
 * Adds nothing to VideoDetalhePageViewModel; a distinct type that gives a second detail page the
 * same behaviour.
 */
using Prism.Navigation;

namespace weldebex.ViewModels
{
    public class VideoDetalheSmallPageViewModel : VideoDetalhePageViewModel
    {
        public VideoDetalheSmallPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
