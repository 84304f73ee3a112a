/*
 * Holds a recommendation's enabled flag, title, description and identifier; the parameterless
 * constructor gives a disabled entry with empty strings, while the four-argument one copies values
 * as given, nulls included.
 */
using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    public class RadarDeclinedRecommendation
    {
        public bool Enabled { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Identifier { get; set; }

        public RadarDeclinedRecommendation()
        {
            Enabled = false;
            Title = String.Empty;
            Description = String.Empty;
            Identifier = String.Empty;
        }

        public RadarDeclinedRecommendation(bool enabled, string title, string description, string identifier)
        {
            Enabled = enabled;
            Title = title;
            Description = description;
            Identifier = identifier;
        }
    }
}
