using System.Collections.Generic;
using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;

namespace weldebex.Services
{
    public class UtilService : iUtilService<string>
    {
        /// <summary>
        /// The episode and tag names that the API suggests for the "termo" parameter.
        /// </summary>
        public Task<List<string>> GetAutocompleate(Dictionary<string, string> parametros) =>
            RestClient.GetAsync<List<string>>(AppConfig.Autocompleate + RestClient.Query(parametros));
    }
}
