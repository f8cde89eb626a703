/*
 * Maps a JSON object of video URLs keyed by names such as 1080p, which cannot be C# identifiers,
 * onto named properties; keys missing from the JSON leave their property null.
 */
using Newtonsoft.Json;

namespace weldebex.Moldels
{
    public class Resolucao
    {
        [JsonProperty("1080p")]
        public string Resolution1080p { get; set; }

        [JsonProperty("720p")]
        public string Resolution720p { get; set; }

        [JsonProperty("360p")]
        public string Resolution360p { get; set; }

        [JsonProperty("240p")]
        public string Resolution240p { get; set; }

        [JsonProperty("480p")]
        public string Resolution480p { get; set; }

        [JsonProperty("default")]
        public string ResolutionDefault { get; set; }
    }
}
