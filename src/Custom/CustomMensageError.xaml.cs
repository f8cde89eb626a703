/*
 * Code-behind for a XAML-defined error message layout compiled ahead of time; the constructor only
 * loads the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldebex.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomMensageError : StackLayout
    {
        public CustomMensageError()
        {
            InitializeComponent();
        }
    }
}
