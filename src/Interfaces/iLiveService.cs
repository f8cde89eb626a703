/*
 * Generic contract for fetching live content of type T asynchronously.
 */
using System.Threading.Tasks;

namespace weldebex.Interfaces
{
    public interface iLiveService<T>
    {
        Task<T> GetLiveAsync();
    }
}
