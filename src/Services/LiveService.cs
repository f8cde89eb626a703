using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;
using weldebex.Moldels;

namespace weldebex.Services
{
    public class LiveService : iLiveService<string>
    {
        /// <summary>
        /// The live stream's address: the default resolution of the API's live.
        /// </summary>
        public async Task<string> GetLiveAsync() => (await RestClient.GetAsync<Live>(AppConfig.RecuperaLive))?.Resolucoes?.ResolutionDefault;
    }
}
