/*
 * Generic video contract covering featured lists, lookups by id or uri, keyed search, and lists
 * filtered by series, genres, categories, tags or relation to a given video.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using weldebex.Models;
using weldebex.Moldels;

namespace weldebex.Interfaces
{
    public interface iVideoService<T>
    {
        Task<List<T>> GetVideosDestaquesAsync();
        Task<T> GetVideoIdAsync(string idVideo);
        /// <summary>
        /// Unlike the other members, this returns the concrete Video type rather than T.
        /// </summary>
        Task<Video> GetVideoUriAsync(string uri);
        Task<List<T>> GetVideosBuscaAsync(Dictionary<String,String> search);
        Task<List<T>> GetVideosPorSerie(Serie serie);
        Task<List<T>> GetVideoPorGeneros(List<Genero> generos);
        Task<List<T>> GetVideosPorCategorias(List<Categoria> categorias);
        Task<List<T>> GetVideosPorTags(List<Tag> tags);
        Task<List<T>> GetVideosRelacionados(Video video);

        
    }
}
