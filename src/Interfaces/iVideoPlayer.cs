/*
 * Contract that hands a video URL to a player implementation.
 */
namespace weldebex.Interfaces
{
    public interface iVideoPlayer
    {
        void videoSource(string url);
    }
}
