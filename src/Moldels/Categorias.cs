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
    /// Newtonsoft reads this type as a JSON object, filling the categorias property by name.
    /// </summary>
    [JsonObject]
    public class Categorias
    {
        public List<Categoria> categorias { get; set; }
    }
}
