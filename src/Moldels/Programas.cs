/*
 * Models a schedule: Programacoes lists days, each Programacao pairs a date string with its
 * programs, and each Programa derives row color and display time from Inicio.
 */
using System;
using System.Collections.Generic;

namespace weldebex.Moldels
{
    public class Programa
    {
        #region PROPERTIES

        public string Index { get; set; }
        public string Serie { get; set; }
        public string UriVideo { get; set; }
        public string Episodio { get; set; }
        public string Duracao { get; set; }
        public string Inicio { get; set; }
        public string Termino { get; set; }
        public Thumb Thumbs { get; set; }
        public string Sinopse { get; set; }
        #endregion

        #region GETTERS

        /// <summary>
        /// Rows whose Inicio contains AGORA get the highlight color #d9f9eb, all others White.
        /// </summary>
        public string GetCellCor => Inicio.Contains("AGORA") ? "#d9f9eb" : "White";
        /// <summary>
        /// Otherwise shows the five characters from index 11, so Inicio must be non-null and at
        /// least 16 characters long.
        /// </summary>
        public string GetHorario => Inicio.Contains("AGORA") ? Inicio : Inicio.Substring(11, 5);

        #endregion
    }

    public class Programacao
    {
        public string Data { get; set; }
        public List<Programa> Programas { get; set; }
    }

    public class Programacoes
    {
        public List<Programacao> programacoes;
    }
}
