/*
 * Generic contract that returns the full list of series as T items asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace weldebex.Interfaces
{
    public interface iSerieService<T>
    {
        Task<List<T>> GetSeries();
    }
}
