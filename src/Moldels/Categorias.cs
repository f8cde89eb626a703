using System.Collections.Generic;
using Newtonsoft.Json;

namespace weldebex.Moldels
{
    public class Categoria
    {
        public int Index { get; set; }

        public string Nome { get; set; }
    }

    /// <summary>
    /// Newtonsoft reads this type as a JSON array rather than an object, so the categorias property
    /// is not filled by name.
    /// </summary>
    [JsonArray]
    public class Categorias
    {
        public List<Categoria> categorias { get; set; }
    }
}
