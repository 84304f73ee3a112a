namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    /// <summary>
    /// A printer alert as the mocks build it: its id, its text and the description (name and type) of
    /// what it is about.
    /// </summary>
    public class PrinterAlertMock
    {
        public PrinterAlertMock(string alertId, string text, string descriptionName, string descriptionType)
        {
            this.AlertId = alertId;
            this.Text = text;
            this.Description = new AlertDescriptionMock(descriptionName, descriptionType);
        }

        public string AlertId { get; private set; }

        public string Text { get; private set; }

        public AlertDescriptionMock Description { get; private set; }
    }

    /// <summary>
    /// The description of a mock printer alert: the name and the type of the part it is about.
    /// </summary>
    public class AlertDescriptionMock
    {
        public AlertDescriptionMock(string name, string type)
        {
            this.Name = name;
            this.Type = type;
        }

        public string Name { get; private set; }

        public string Type { get; private set; }
    }
}
