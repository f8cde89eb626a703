/*
 * Every list query goes through the two private GetVideos overloads, which turn one name and
 * value, or a whole dictionary, into a query string with RestClient.Query and unwrap the videos
 * list from the answer. Single videos are fetched directly, by id or by a path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using weldebex.Configurations;
using weldebex.Interfaces;
using weldebex.Models;
using weldebex.Moldels;

namespace weldebex.Services
{
    public class VideoService : iVideoService<Video>
    {
        public Task<List<Video>> GetVideosDestaquesAsync() => GetVideos(AppConfig.RecuperaVideosDestaque, "destaque", "true");

        /// <summary>
        /// The id is appended after a slash, e.g. id 42 asks for RecuperaVideosDestaque + "/42".
        /// </summary>
        public Task<Video> GetVideoIdAsync(string idVideo) => RestClient.GetAsync<Video>(AppConfig.RecuperaVideosDestaque + "/" + idVideo);

        /// <summary>
        /// The uri is appended to AppConfig.RestApiBaseUrl, so it must be a path on the API, not a
        /// full address.
        /// </summary>
        public Task<Video> GetVideoUriAsync(string uri) => RestClient.GetAsync<Video>(uri);

        /// <summary>
        /// The caller's dictionary becomes the whole query, e.g. {termo: "jogo final"} asks for
        /// BuscaTermo + "?termo=jogo%20final".
        /// </summary>
        public Task<List<Video>> GetVideosBuscaAsync(Dictionary<String, String> search) => GetVideos(AppConfig.BuscaTermo, search);

        /// <summary>
        /// serie.Index is read when the method is called, so a null serie throws before any request
        /// is made.
        /// </summary>
        public Task<List<Video>> GetVideosPorSerie(Serie serie) => GetVideos(AppConfig.RecuperaVideosPorSerie, "serie", serie.Index);

        /// <summary>
        /// Indexes are joined with commas, which escaping turns into %2C: genres 2 and 5 give
        /// "?generos=2%2C5". An empty list sends an empty value.
        /// </summary>
        public Task<List<Video>> GetVideoPorGeneros(List<Genero> generos) =>
            GetVideos(AppConfig.RecuperaVideosPorGeneros, "generos", string.Join(",", generos.Select(g => g.Index)));

        public Task<List<Video>> GetVideosPorCategorias(List<Categoria> categorias) =>
            GetVideos(AppConfig.RecuperaVideosPorCategorias, "categorias", string.Join(",", categorias.Select(c => c.Index)));

        /// <summary>
        /// Tags are sent by Nome rather than by an index, so spaces in a name are escaped.
        /// </summary>
        public Task<List<Video>> GetVideosPorTags(List<Tag> tags) =>
            GetVideos(AppConfig.RecuperaVideosPorTags, "tags", string.Join(",", tags.Select(t => t.Nome)));

        /// <summary>
        /// The videos that the search finds for the video's series name.
        /// </summary>
        public Task<List<Video>> GetVideosRelacionados(Video video) => GetVideos(AppConfig.RecuperaVideosRelacionados, "termo", video.Serie.Nome);

        Task<List<Video>> GetVideos(string path, string name, string value) =>
            GetVideos(path, new Dictionary<string, string> { { name, value } });

        /// <summary>
        /// The null-conditional means a failed request yields null rather than an empty list.
        /// </summary>
        async Task<List<Video>> GetVideos(string path, Dictionary<string, string> query) =>
            (await RestClient.GetAsync<Videos>(path + RestClient.Query(query)))?.videos;
    }
}
