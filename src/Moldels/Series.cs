/*
 * Holds a series' string index, name, number, synopsis and thumbnail, plus the Series list
 * wrapper.
 */
using System;
using System.Collections.Generic;

namespace weldebex.Moldels
{
    public class Serie
    {
        public string Index { get; set; }
        public string Nome { get; set; }
        public string Numero { get; set; }
        public string Sinopse { get; set; }
        public Thumb Thumbs { get; set; }
    }

    public class Series
    {
        public List<Serie> series;
    }
}
