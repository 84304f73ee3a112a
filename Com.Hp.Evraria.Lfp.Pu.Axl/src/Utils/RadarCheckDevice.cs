/*
 * Holds a device's name, status and fill colour as plain strings; the parameterless constructor
 * starts all three empty rather than null.
 */
using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    public class RadarCheckDevice
    {
        public string Name { get; set;}
        public string Status { get; set;}
        public string FillColor { get; set; }

        public RadarCheckDevice(String name, String status, String fillColor)
        {
            Name = name;
            Status = status;
            FillColor = fillColor;
        }

        public RadarCheckDevice()
        {
            Name = String.Empty;
            Status = String.Empty;
            FillColor = String.Empty;
        }

    }
}
