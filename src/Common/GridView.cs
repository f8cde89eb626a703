using Xamarin.Forms;

namespace weldebex.Common
{
    /// <summary>
    /// A ListView that a phone's renderer lays out as a grid of items at least MinItemWidth wide.
    /// </summary>
    public class GridView : ListView
    {
        public double MinItemWidth { get; set; }
    }
}
