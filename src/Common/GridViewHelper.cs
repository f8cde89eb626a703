/*
 * Shared grid and scroll contracts: a scroll event payload, a provider that reloads data or
 * scrolls to an index, and an element that raises start, stop and scroll events.
 */
using System;
using Xamarin.Forms;

namespace weldebex.Common
{
    public class ControlScrollEventArgs: EventArgs
    {
        public float Delta { get; set; }
        public float CurrentY { get; set; }

        public ControlScrollEventArgs(float delta, float currentY)
        {
            this.Delta = delta;
            this.CurrentY = currentY;
        }
    }

    public interface IGridViewProvider
    {
        void ReloadData();
        void ScrollToItemWithIndex(int index, bool animated);
    }

    public interface IScrollAwareElement
    {
        event EventHandler OnStartScroll;
        event EventHandler OnStopScroll;
        event EventHandler<ControlScrollEventArgs> OnScroll;
        /// <summary>
        /// Implementers pass the offset change and the current vertical position, which
        /// ControlScrollEventArgs carries to OnScroll handlers.
        /// </summary>
        void RaiseOnScroll(float delta, float currentY);
        void RaiseOnStartScroll();
        void RaiseOnStopScroll();
    }
}
