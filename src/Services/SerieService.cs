/*
 * Lists the series by unwrapping the series list from the RecuperaSeries answer; a failed request
 * gives null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;
using weldebex.Moldels;

namespace weldebex.Services
{
    public class SerieService : iSerieService<Serie>
    {
        public async Task<List<Serie>> GetSeries() => (await RestClient.GetAsync<Series>(AppConfig.RecuperaSeries))?.series;
    }
}
