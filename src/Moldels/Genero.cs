/*
 * Plain holders for a genre's string index and name, and a list of genres.
 */
using System;
using System.Collections.Generic;

namespace weldebex.Moldels
{
    public class Genero
    {
        public string Index { get; set; }
        public string Nome { get; set; }
    }

    public class Generos
    {
        public List<Genero> generos { get; set; }
    }
}
