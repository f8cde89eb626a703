/*
 * Production details of a title, all kept as strings: year, type, distributor, producer, origin
 * country.
 */
namespace weldebex.Moldels
{
    public class Producao
    {
        public string Ano { get; set; }
        public string Tipo { get; set; }
        public string Distribuidora { get; set; }
        public string Produtora { get; set; }
        public string PaisOrigem { get; set; }
    }
}
