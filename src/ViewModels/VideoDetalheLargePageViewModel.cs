/*
 * Uses VideoDetalhePageViewModel unchanged, only passing the navigation service to its base
 * constructor.
 */
using Prism.Navigation;

namespace weldebex.ViewModels
{
    public class VideoDetalheLargePageViewModel : VideoDetalhePageViewModel
    {
        public VideoDetalheLargePageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
