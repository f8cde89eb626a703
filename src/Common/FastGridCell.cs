/*
 * Base for grid cells built in two stages: PrepareCell stores the size and builds the view, then
 * SetupCell fills it from the binding context, first fresh and later as recycled.
 */
using Xamarin.Forms;

namespace weldebex.Common
{
    public abstract class FastGridCell : ViewCell
    {
        public bool IsInitialized { get; private set; }
        public Size CellSize { get; private set; }

        /// <summary>
        /// IsInitialized is set last, so any context change during InitializeCell or the first
        /// SetupCell does not cause an extra recycled setup.
        /// </summary>
        public void PrepareCell(Size cellSize)
        {
            CellSize = cellSize;
            InitializeCell();
            if (BindingContext != null)
            {
                SetupCell(false);
            }
            IsInitialized = true;
        }

        protected abstract void InitializeCell();
        protected abstract void SetupCell(bool isRecycled);

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Context changes before PrepareCell are ignored here, because PrepareCell does the
            // first setup itself if a context is already present.
            if (IsInitialized)
            {
                SetupCell(true);
            }
        }

        public virtual void OnSizeChanged(Size size)
        {
        }

        public virtual void OnScroll(Point contentOffset, Point cellLocation)
        {
        }
    }
}
