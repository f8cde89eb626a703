using weldebex.Interfaces;
using Xamarin.Forms;

namespace weldebex.Services
{
    /// <summary>
    /// Page tracking; the phone's head project provides the analytics service.
    /// </summary>
    public static class GASConnect
    {
        public static void Track_App_Page(string page) => DependencyService.Get<iGAService>().Track_App_Page(page);
    }
}
