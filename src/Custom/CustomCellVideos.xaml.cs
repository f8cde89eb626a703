/*
 * Code-behind for a Grid-based cell whose layout comes from compiled XAML via InitializeComponent.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomCellVideos : Grid
    {
        public CustomCellVideos()

        {
            InitializeComponent();

        }
    }
}
