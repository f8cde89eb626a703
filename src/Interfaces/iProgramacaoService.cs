/*
 * Generic schedule contract: it returns lists of T for a date range or for the whole grid, or a
 * single T for a given date.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using weldebex.Moldels;

namespace weldebex.Interfaces
{
    public interface iProgramacaoService<T>
    {
        Task<List<T>> GetProgramacaoByPeriodoAsync(string dataInicio, string dataFim);
        Task<List<T>> GetProgramacaoGradeAsync();
        Task<T> GetProgramacaoByDataAsync(string data);
    }
}
