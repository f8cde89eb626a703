/*
 * Builds each request URL by plain concatenation of the base URL and the path, reading the base
 * URL on every call, and parses the body with Newtonsoft.Json. A non-success status and any
 * exception from sending or parsing all end as default(T), so callers never see an exception from
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using weldebex.Configurations;

namespace weldebex.Services
{
    /// <summary>
    /// Reads the broadcaster's API at AppConfig.RestApiBaseUrl; a failed request answers null.
    /// </summary>
    static class RestClient
    {
        /// <summary>
        /// One HttpClient is shared by every call for the life of the process.
        /// </summary>
        static readonly HttpClient Http = new HttpClient();

        public static async Task<T> GetAsync<T>(string path)
        {
            try
            {
                var response = await Http.GetAsync(AppConfig.RestApiBaseUrl + path);
                if (!response.IsSuccessStatusCode)
                    return default(T);
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Values are escaped but keys are not, e.g. {serie: "3", termo: "a b"} gives
        /// "?serie=3&amp;termo=a%20b"; an empty dictionary gives just "?".
        /// </summary>
        public static string Query(Dictionary<string, string> parametros) =>
            "?" + string.Join("&", parametros.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
    }
}
