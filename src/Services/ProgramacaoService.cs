/*
 * Fetches the broadcaster's schedule from the REST API through RestClient, either for a yyyy-MM-dd
 * period, unfiltered, or for a single day. Both list methods go through GetProgramacoes, which
 * takes the programacoes list out of the response wrapper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;
using weldebex.Moldels;

namespace weldebex.Services
{
    public class ProgramacaoService : iProgramacaoService<Programacao>
    {
        /// <summary>
        /// Dates are yyyy-MM-dd.
        /// </summary>
        public Task<List<Programacao>> GetProgramacaoByPeriodoAsync(string dataInicio, string dataFim) =>
            GetProgramacoes(AppConfig.ProgramacaoByPeriodo + RestClient.Query(new Dictionary<string, string> { { "dataInicio", dataInicio }, { "dataFim", dataFim } }));

        /// <summary>
        /// The schedule as the API gives it when no period is asked for.
        /// </summary>
        public Task<List<Programacao>> GetProgramacaoGradeAsync() => GetProgramacoes(AppConfig.ProgramacaoByPeriodo);

        /// <summary>
        /// The day goes straight onto the ProgramacaoByData path rather than into a query string.
        /// </summary>
        public Task<Programacao> GetProgramacaoByDataAsync(string data) => RestClient.GetAsync<Programacao>(AppConfig.ProgramacaoByData + data);

        /// <summary>
        /// Returns null when RestClient gives back no wrapper; otherwise it returns the wrapper's
        /// list.
        /// </summary>
        async Task<List<Programacao>> GetProgramacoes(string path) => (await RestClient.GetAsync<Programacoes>(path))?.programacoes;
    }
}
