/*
 * Fetches the institutional content at AppConfig.RecuperaInstitucional, giving RestClient's
 * default answer when the request fails.
 */
using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;
using weldebex.Moldels;

namespace weldebex.Services
{
    public class InstitucionalService : iInstitucionalService<Institucional>
    {
        public Task<Institucional> GetInstitucionalAsync() => RestClient.GetAsync<Institucional>(AppConfig.RecuperaInstitucional);
    }
}
