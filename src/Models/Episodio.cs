/*
 * An episode's name and synopsis; ShareCommand shares the name as text.
 */
namespace weldebex.Models
{
    public class Episodio
    {
        public string Nome { get; set; }
        public string Sinopse { get; set; }
    }
}
