/*
 * Describes one catalog video and turns its raw string fields into display text: a comma-joined
 * tag list, a playback URL chosen from the resolution map, durations in minutes and the
 * publication date in short formats. Every date getter goes through one helper that reads
 * Publicacao as yyyy-MM-dd, while Duracao is read in two different shapes by two members.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using weldebex.Models;

namespace weldebex.Moldels
{
    public class Video
    {
        #region PROPERTIES

        public string Index { get; set; }
        public string Destaque { get; set; }
        public Producao Producao { get; set; }
        public Episodio Episodio { get; set; }
        public string Publicacao { get; set; }

        public List<Genero> generos { get; set; }
        public Thumb Thumbs { get; set; }
        public Resolucao Resolucoes { get; set; }
        public Serie Serie { get; set; }

        public List<Categoria> categorias { get; set; }

        public string Duracao { get; set; }
        public List<Tag> Tags { get; set; }



        #endregion

        #region GETTERS

        /// <summary>
        /// Puts a comma and space between tag names but none after the last, so tags A, B, C give
        /// "A, B, C"; null Tags give an empty string.
        /// </summary>
        public string GetTagsNameCancat
        {
            get
            {
                string result = "";

                if (this.Tags != null)
                {
                    foreach (Tag t in this.Tags)
                    {
                        var index = this.Tags.IndexOf(t) + 1;

                        if (this.Tags.Count > index)
                        {
                            result += t.Nome + ", ";
                        }
                        else
                        {
                            result += t.Nome;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Tries the lowest resolution first, 360p then 480p, 720p, 1080p; 240p and default are
        /// never picked, and null comes back when none is set or Resolucoes is null.
        /// </summary>
        public string GetUrlVideo()
        {
            if (Resolucoes != null)
            {
                if (Resolucoes.Resolution360p != null)
                {
                    return Resolucoes.Resolution360p;
                }
                if (Resolucoes.Resolution480p != null)
                {
                    return Resolucoes.Resolution480p;
                }
                if (Resolucoes.Resolution720p != null)
                {
                    return Resolucoes.Resolution720p;
                }
                if (Resolucoes.Resolution1080p != null)
                {
                    return Resolucoes.Resolution1080p;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        public string DuracaoEmMinutos
        {
            get
            {
                // Expects hours, minutes, seconds and hundredths joined by colons; null or any
                // other shape yields 0 min.
                string inFormat = @"hh\:mm\:ss\:ff";

                TimeSpan result;


                string retorno;

                if (TimeSpan.TryParseExact(Duracao, inFormat, CultureInfo.InvariantCulture, TimeSpanStyles.None, out result))
                {
                    // Math.Round uses banker's rounding, so 00:02:30:00 gives 2 min but
                    // 00:03:30:00 gives 4 min.
                    retorno = Math.Round(result.TotalMinutes, 0) + " min";
                }
                else
                {
                    retorno = "0 min";
                }

                return retorno;

            }
        }


        public string GetdataCadastroFormat
        {
            get
            {
                // Day without leading zero, two-digit month, four-digit year, joined by hyphens;
                // empty when Publicacao does not parse.
                var format = "{0:d-MM-yyyy}";

                return FormatDataPublicacao(format);
            }
        }


        /// <summary>
        /// Method form of GetdataCadastroFormat with identical output, used by GetTituloJornal.
        /// </summary>
        public string getdataCadastroFormat()
        {
            var format = "{0:d-MM-yyyy}";

            return FormatDataPublicacao(format);
        }

        public string GetAno
        {
            get
            {
                var format = "{0:yyyy}";

                return FormatDataPublicacao(format);
            }
        }

        /// <summary>
        /// Parses Publicacao strictly as yyyy-MM-dd with the invariant culture, then applies the
        /// composite format outFormat; null or malformed input gives an empty string.
        /// </summary>
        private string FormatDataPublicacao(string outFormat)
        {
            string inFormat = "yyyy-MM-dd";
            string text = "";
            DateTime result;

            if (DateTime.TryParseExact(Publicacao, inFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                text = String.Format(outFormat, result);
            }

            return text;
        }

        public string GetDuracao()
        {

            if (Duracao != null)
            {
                // Needs ten or more characters, yet only the first eight, read as hh:mm:ss, are
                // parsed; shorter or null values give Sem Informação.
                if (Duracao.Length >= 10)
                {
                    try
                    {
                        // Seconds are not zero-padded, so a value starting 00:02:05 shows 2'5",
                        // and text that fails to parse shows a dash.
                        TimeSpan t = TimeSpan.Parse(Duracao.Substring(0, 8));
                        // Hours count as minutes, so "01:05:30:00" shows as 65'30".
                        return (int)t.TotalMinutes + "'" + t.Seconds + "\"";
                    }
                    catch (Exception)
                    {
                        return " - ";
                    }
                }
                else
                {
                    return "Sem Informação.";
                }

            }
            else
            {
                return "Sem Informação.";
            }

        }

        public string GetTituloJornal()
        {
            // A news title is just the publication date in day-month-year form.
            return getdataCadastroFormat();
        }


        public string GetTituloBoletim()
        {
            // Episodio itself must be non-null; only its Nome may be null.
            if (Episodio.Nome != null)
            {
                // Keeps the second hyphen-separated piece, so Boletim - Chuva - Sul gives Chuva; a
                // name with no hyphen falls through to Sem Titulo.
                string[] titulo = Episodio.Nome.Split(new char[] { '-' });


                if (titulo.Length >= 2)
                {
                    return titulo[1].Trim();
                }
            }
            return "Sem Titulo";
        }
        #endregion

    }

    public class Videos
    {
        public List<Video> videos;
    }
}
