/*
 * Plain settable properties, one for each fact about the tool and the computer. Most are kept as
 * text, including RAM, CPU speed, video memory and screen resolution. The core, logical CPU and
 * CPU counts are integers, and HighContrast is a flag.
 */
namespace PrivoNia.MetricDatum
{
    /// <summary>
    /// The tool and the computer it runs on.
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// This is a string, not a bool, to match the string isDemoVersion parameter of
        /// IMetricData.SetSystemInfo.
        /// </summary>
        public string IsDemoVersion { get; set; }

        public string ToolName { get; set; }

        public string ToolPlatform { get; set; }

        public string ToolVersion { get; set; }

        public string OSPlatform { get; set; }

        public string OSName { get; set; }

        public string OSVersion { get; set; }

        public string ScreenResolution { get; set; }

        public bool HighContrast { get; set; }

        public int NumberOfCores { get; set; }

        public int NumberLogicCpus { get; set; }

        public int NumberCpus { get; set; }

        public string MaxCpuSpeed { get; set; }

        public string ProcessorName { get; set; }

        public string PCModel { get; set; }

        public string PCManufacturer { get; set; }

        public string TotalRam { get; set; }

        public string VideoCardDescription { get; set; }

        public string VideoRam { get; set; }
    }
}
