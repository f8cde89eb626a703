// Stand-in for the broadcaster's API: a small HTTP server on 127.0.0.1 that answers the app's requests from
// data.json, filtering and searching for real; the schedule's days are counted from today.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Api
{
    public class ApiServer
    {
        const string Vod = "/midias/videos/vod";
        const string Guide = "/guia/emissora/weldebex/programacao";
        readonly JsonNode _data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        readonly HttpListener _listener = new HttpListener();

        public string Url { get; }

        /// <summary>Starts answering on a free loopback port.</summary>
        public ApiServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        async Task Listen()
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var answer = Answer(context.Request.Url.AbsolutePath.TrimEnd('/'), context.Request.QueryString);
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                var body = Encoding.UTF8.GetBytes(answer?.ToJsonString() ?? "{}");
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        }

        JsonNode Answer(string path, System.Collections.Specialized.NameValueCollection query)
        {
            var videos = _data["videos"].AsArray();
            string term = query["termo"]?.ToLowerInvariant();
            switch (path)
            {
                case Vod:
                    return Wrap("videos", videos.Where(v => Matches(v, query)));
                case Vod + "/busca":
                    return Wrap("videos", videos.Where(v => Names(v).Append((string)v["Episodio"]["Sinopse"]).Any(w => w.ToLowerInvariant().Contains(term))));
                case Vod + "/busca/autocomplete":
                    return new JsonArray(videos.SelectMany(Names).Distinct().Where(w => w.ToLowerInvariant().Contains(term)).Select(w => (JsonNode)w).ToArray());
                case Vod + "/serie":
                    return Wrap("series", _data["series"].AsArray());
                case "/midias/videos/institucional":
                case "/midias/videos/live":
                    return _data[path.Split('/').Last()].DeepClone();
                case Guide:
                    return Wrap("programacoes", Schedule().Where(d => InPeriod((string)d["Data"], query["dataInicio"], query["dataFim"])));
            }
            if (path.StartsWith(Vod + "/"))
                return videos.FirstOrDefault(v => Vod + "/" + (string)v["Index"] == path)?.DeepClone();
            if (path.StartsWith(Guide + "/"))
                return Schedule().FirstOrDefault(d => Guide + "/" + (string)d["Data"] == path);
            return null;
        }

        static JsonObject Wrap(string name, IEnumerable<JsonNode> items) =>
            new JsonObject { [name] = new JsonArray(items.Select(i => i.DeepClone()).ToArray()) };

        /// <summary>A video passes when it has the asked highlight and series and any of the asked tags, genres and categories.</summary>
        static bool Matches(JsonNode video, System.Collections.Specialized.NameValueCollection query)
        {
            bool AnyOf(string name, string list, string field) =>
                query[name] == null || video[list].AsArray().Any(i => query[name].Split(',').Contains(i[field].ToString()));
            return (query["destaque"] == null || (string)video["Destaque"] == query["destaque"])
                && (query["serie"] == null || (string)video["Serie"]["Index"] == query["serie"])
                && AnyOf("tags", "Tags", "Nome") && AnyOf("generos", "generos", "Index") && AnyOf("categorias", "categorias", "Index");
        }

        static IEnumerable<string> Names(JsonNode video) =>
            video["Tags"].AsArray().Select(t => (string)t["Nome"]).Prepend((string)video["Episodio"]["Nome"]);

        static bool InPeriod(string day, string from, string to) =>
            (from == null || string.CompareOrdinal(day, from) >= 0) && (to == null || string.CompareOrdinal(day, to) <= 0);

        /// <summary>The data's schedule, each day offset from today made a date, each start time a date and time.</summary>
        IEnumerable<JsonNode> Schedule() => _data["programacao"].AsArray().Select(day =>
        {
            var date = DateTime.Today.AddDays((int)day["Dia"]).ToString("yyyy-MM-dd");
            var programas = day["Programas"].AsArray().Select(p =>
            {
                var programa = p.DeepClone();
                programa["Inicio"] = date + " " + (string)p["Inicio"];
                programa["Termino"] = date + " " + (string)p["Termino"];
                return programa;
            });
            return (JsonNode)new JsonObject { ["Data"] = date, ["Programas"] = new JsonArray(programas.ToArray()) };
        }).ToList();
    }
}
