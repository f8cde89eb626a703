/*
 * Navigation page that takes a title and root page, and styles its bar with a white background and
 * green text.
 */
using Xamarin.Forms;

namespace weldebex.Controls
{
    public class CustomNavigationPage : NavigationPage
    {
        public CustomNavigationPage(string title, Page page) : base(page)
        {
            Title = title;
            this.BarBackgroundColor = Color.White;
            this.BarTextColor = Color.FromHex("#4ccc92");
        }
    }
}
