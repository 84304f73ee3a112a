namespace PrivoNia.MetricDatum
{
    /// <summary>
    /// An action of the user, counted by name, source and target.
    /// </summary>
    public class PUButton
    {
        public string Name { get; set; }

        public string Source { get; set; }

        public string Target { get; set; }

        public int Clicks { get; set; }

        public void Click(int numberOfClicks)
        {
            this.Clicks += numberOfClicks;
        }
    }
}
