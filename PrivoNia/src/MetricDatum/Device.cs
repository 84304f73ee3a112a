/*
 * Records what the metrics hold about one printer: its identity, driver, installation mode and
 * alert settings, plus the user's actions on it. ButtonClick keeps one PUButton per distinct name,
 * source and target, adding to that entry's clicks instead of adding a duplicate.
 */
namespace PrivoNia.MetricDatum
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// A printer seen by the utility, with the actions done on it.
    /// </summary>
    public class Device
    {
        public Device()
        {
            // Starts empty so that ButtonClick can search and add without first creating the
            // collection.
            this.Actions = new Collection<PUButton>();
        }

        public string Id { get; set; }

        public string Queue { get; set; }

        public string DriverName { get; set; }

        public string Model { get; set; }

        public string ProductNumber { get; set; }

        public string FirmwareVersion { get; set; }

        public InstallationType InstallationMode { get; set; }

        public string DriverType { get; set; }

        public string DriverVersion { get; set; }

        public AlertsSettingsInfo AlertSettings { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Is necessary to asign the value")]
        public Collection<PUButton> Actions { get; set; }

        /// <summary>
        /// Counts a click on this device the way MetricData counts it in the general actions.
        /// </summary>
        public void ButtonClick(string name, string source, string target, int numberOfClicks)
        {
            // All three strings must be equal, and a null matches only a null. For example,
            // ("Print","Menu","Queue",1) followed by ("Print","Menu","Queue",2) leaves one entry
            // with Clicks 3.
            var action = this.Actions.FirstOrDefault(btn => btn.Name == name && btn.Source == source && btn.Target == target);
            if (action == null)
            {
                // The first click for a combination starts its count at numberOfClicks, not at
                // zero.
                this.Actions.Add(new PUButton { Name = name, Source = source, Target = target, Clicks = numberOfClicks });
            }
            else
            {
                action.Click(numberOfClicks);
            }
        }
    }
}
