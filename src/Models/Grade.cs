using System;
using System.Collections.ObjectModel;
using System.Globalization;
using weldebex.Moldels;

namespace weldebex.Models
{
    /// <summary>
    /// One day of the schedule: its programmes, and the group header's text, icon and colours.
    /// </summary>
    public class Grade : ObservableCollection<Programa>
    {
        public string Title { get; set; }
        public string ShortName { get; set; }
        public bool Expanded { get; set; }
        public int GradeCount { get; set; }

        public Grade(string title, string shortName, bool expanded, int index)
        {
            Title = title;
            ShortName = shortName;
            Expanded = expanded;
        }

        /// <summary>
        /// Title holds the day as yyyy-MM-dd; today's day is shown as "HOJE - dd/MM/yyyy".
        /// </summary>
        public string FormatedTitle
        {
            get
            {
                var day = DateTime.ParseExact(Title, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                var text = day.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                return day == DateTime.Today ? "HOJE - " + text : text;
            }
        }

        public string StateIcon => Expanded ? "img_arrow_up" : "img_arrow_down";
        public string ColorCell => Expanded ? "#4ccc92" : "White";
        public string ColorText => Expanded ? "White" : "Gray";
    }
}
