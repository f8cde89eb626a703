/*
 * Concrete FastGridCell whose build and setup steps do nothing, so it adds no views.
 */
using Xamarin.Forms;

namespace weldebex.Common
{
    public class GridViewXamlCell : FastGridCell
    {
        protected override void InitializeCell()
        {

        }

        protected override void SetupCell(bool isRecycled)
        {

        }
    }
}
