/*
 * A tag's name; tag-filtered video requests join these names with commas.
 */
namespace weldebex.Models
{
    public class Tag
    {
        public string Nome { get; set; }
    }
}
