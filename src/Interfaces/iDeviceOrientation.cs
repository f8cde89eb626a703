/*
 * Contract with a single method that forces the device into portrait orientation.
 */
namespace weldebex.Interfaces
{
    public interface iDeviceOrientation
    {
        void setDeviceOrientationPortrait();
        
    }
}
