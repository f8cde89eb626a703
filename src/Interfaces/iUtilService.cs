/*
 * Generic autocomplete contract that takes query parameters as key-value strings and returns
 * matching T items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace weldebex.Interfaces
{
    public interface iUtilService<T>
    {
        Task<List<T>> GetAutocompleate(Dictionary<string, string> parametros);
    }
}
