/*
 * Holds what is known about one discovered printer (its display model, connection details, host
 * name and device data) and lets listeners follow its selection. Every assignment to IsSelected
 * stores the value and then raises IsSelectedPrinterStatusChanged, even when the value is
 * unchanged.
 */
using System;
using Com.Hp.Evraria.Lfp.HostIO;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    public class DeviceDiscoveryNetInfo
    {
        private bool isSelected;
        #region property

        public string ModelToDisplay { get; set; }
        public Boolean IsDriverlessPrinter { get; set; }
        public String ConnectionString { get; set; }
        public ConnectionType InfoConnectionType { get; set; }
        public String NetworkConnection { get; set; }
        public String HostName { get; set; }

        [CLSCompliant(false)]
        public DeviceInfo DeviceInformation { get; set; }

        public PrinterSKUConf PrinterSKUConfiguration { get; set; }

        public Boolean IsSelected
        {
            get { return isSelected; }

            set
            {
                isSelected = value;
                // Raised after the field is set, so handlers that read IsSelected see the new
                // value.
                LaunchIsSelectedPrinterStatusChangedEvent();
            }
            
        }
        #endregion

        #region Event
        public event EventHandler<EventArgs> IsSelectedPrinterStatusChanged;

        protected void LaunchIsSelectedPrinterStatusChangedEvent()
        {
            // With no subscribers the event is null, so the raise is skipped.
            if (IsSelectedPrinterStatusChanged != null)
            {
                IsSelectedPrinterStatusChanged(this, new EventArgs());
            }
        }
        #endregion

    }
}
