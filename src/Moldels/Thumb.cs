/*
 * Maps the JSON key default, a reserved C# word, onto DefaultImage.
 */
using Newtonsoft.Json;

namespace weldebex.Moldels
{
    public class Thumb
    {
        [JsonProperty("default")]
        public string DefaultImage { get; set; }
    }
}
