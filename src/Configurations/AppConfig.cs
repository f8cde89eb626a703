/*
 * Holds the base address, REST endpoint paths, live-stream settings and fixed strings as static
 * fields that any code can read or reassign.
 */
namespace weldebex.Configurations
{
    public static class AppConfig
    {
        public static string RestApiBaseUrl = "http://api.broadcaster.example";
        /// <summary>
        /// Several path fields share one value: the featured, per-series, per-tag, per-genre and
        /// per-category lookups all use this path, and BuscaTermo and RecuperaVideosRelacionados
        /// also match.
        /// </summary>
        public static string RecuperaVideosDestaque = "/midias/videos/vod"; //busca vídeos em destaque
        public static string RecuperaInstitucional = "/midias/videos/institucional";
        public static string BuscaTermo = "/midias/videos/vod/busca";
        public static string RecuperaLive = "/midias/videos/live";
        public static string RecuperaSeries = "/midias/videos/vod/serie";
        public static string RecuperaVideosRelacionados = "/midias/videos/vod/busca";
        public static string RecuperaVideosPorSerie = "/midias/videos/vod";
        public static string RecuperaVideosPorTags = "/midias/videos/vod";
        public static string RecuperaVideosPorGeneros = "/midias/videos/vod";
        public static string RecuperaVideosPorCategorias = "/midias/videos/vod";
        public static string MsgSeminternet = "Sem internet";
        public static string clientType = "MOBILE";
        public static string emissora = "weldebex";
        /// <summary>
        /// Static initializers run in textual order, so emissora must stay declared above these
        /// paths; moved below, it would still be null here and its segment would come out empty.
        /// The paths are built once, so reassigning emissora later leaves them unchanged.
        /// </summary>
        public static string ProgramaAoVivo = "/guia/emissora/" + emissora + "/programacao/aovivo";
        /// <summary>
        /// The template keeps the literal &lt;data&gt; and &lt;indexPrograma&gt; tokens inside the
        /// path.
        /// </summary>
        public static string ProgramaByData = "/guia/emissora/" + emissora + "/programacao/<data>/programa/<indexPrograma>";
        public static string ProgramacaoByPeriodo = "/guia/emissora/" + emissora + "/programacao";
        public static string ProgramacaoByData = "/guia/emissora/" + emissora + "/programacao/";
        public static string Autocompleate = "/midias/videos/vod/busca/autocomplete";
        public static string ProjectHash = "YOUR_PROJECT_HASH";
        public static string LiveChannelId = "YOUR_LIVE_CHANNEL_ID";
        public static string LiveEndpoint = "https://fast.player.liquidplatform.com/pApiv2/v1/";
        public static string URL_BASE_LIVE = "https://video.rnp.br/services/channel/";
        public static string ID_CHANNEL_LIVE = "57952";
        public static string PARAMS_LIVE = "/url?https=true";
        public static string CLIENTKEY_LIVE = "YOUR_CLIENT_KEY";
        public static string ACCEPT_LIVE = "application/json";
    }
}
