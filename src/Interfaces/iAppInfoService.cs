/*
 * Contract for reporting the app's version and name as strings.
 */
namespace weldebex.Interfaces
{
    public interface iAppInfoService
    {
        string GetAppVersion();
        string GetAppName();
    }
}
