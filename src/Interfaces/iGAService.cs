/*
 * Contract for tracking page views and events, each event tagged with a category.
 */
namespace weldebex.Interfaces
{
    public interface iGAService
    {
        void Track_App_Page(string PageNameToTrack);
        void Track_App_Event(string GAEventCategory, string EventToTrack);
    }
}
