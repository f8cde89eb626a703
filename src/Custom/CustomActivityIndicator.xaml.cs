/*
 * Wraps a XAML-defined view with a bindable isVisible flag, default true, whose changes are copied
 * onto the view's own IsVisible, so binding it shows or hides the whole indicator.
 */
using Xamarin.Forms;

namespace weldebex.Custom
{
    public partial class CustomActivityIndicator : ContentView
    {
        public static readonly BindableProperty isVisibleProperty =
             BindableProperty.Create("isVisible", typeof(bool), typeof(CustomActivityIndicator), true, propertyChanged: VisiblePropertyChanged);

        public CustomActivityIndicator()
        {
            InitializeComponent();
        }


        private static void VisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomActivityIndicator)bindable).IsVisible = (bool)newValue;
        }
    }
}
