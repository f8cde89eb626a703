/*
 * Live entry: description, thumbnail and per-resolution video URLs.
 */
namespace weldebex.Moldels
{
    public class Live
    {
        public string Descricao { get; set; }
        public Thumb Thumbs { get; set; }
        public Resolucao Resolucoes { get; set; }
    }
}
