/*
 * Label subclass that only adds a public Lines field defaulting to 2.
 */
using Xamarin.Forms;

namespace weldebex.Custom
{
    public class MultiLineLabel : Label
    {
        public int Lines = 2;

        public MultiLineLabel()
        {
        }
    }
}
