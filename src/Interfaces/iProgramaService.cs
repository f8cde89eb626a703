/*
 * Generic contract that fetches one T, either the live programme or one chosen by date and index.
 */
using System.Threading.Tasks;

namespace weldebex.Interfaces
{
    public interface iProgramaService<T>
    {
        Task<T> GetProgramaByData(string data, string indexPrograma);
        Task<T> GetProgramaAoVivo();
    }
}
