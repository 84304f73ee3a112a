/*
 * Provides a rule-scan view model with a fixed list of sample devices. The constructor sets the
 * canceled, failed and finished flags to false and sets the notification text. DevicesList reads
 * through InternalDevicesList, which fills the private devices collection the first time it is
 * read while empty and returns that same collection on every read.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using System;
using System.Collections.ObjectModel;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    /// <summary>
    /// Subclasses the real scan view model, adding only a title and a device list built from fixed
    /// sample data.
    /// </summary>
    public class ProactiveSupportScanRulesVMMock :
        ProactiveSupportScanRulesVM
    {
                
        private String myMockTitle = "HP DesignJet Utility - HP Proactive Support";
        /// <summary>
        /// Created together with the object, so it is never null here. It stays empty until
        /// InternalDevicesList is first called.
        /// </summary>
        private ObservableCollection<RadarCheckDevice> devices = new ObservableCollection<RadarCheckDevice>();
        
        public ProactiveSupportScanRulesVMMock() : base() 
         {
            // The three end-state flags are all set to false, so the view model starts with no
            // scan marked as canceled, failed or finished.
            this.IsCanceled = false;
            this.IsFailed = false;
            this.IsFinished = false;
            this.BELNERELNotificationText = "HP DesignJet Utility will notify you if HP Proactive Support discovers any new issues.";
         }
      
        #region Properties

        public String FormTitle
        {
            get { return myMockTitle;}   
            
        }

        /// <summary>
        /// Every read returns the same ObservableCollection instance, so a bound list sees later
        /// adds and removes through the collection's change notifications.
        /// </summary>
        public ObservableCollection<RadarCheckDevice> DevicesList
        {
            get { return InternalDevicesList();}
        }
        
        #endregion Properties

        #region Protected Methods
        /// <summary>
        /// Fills lazily, only when the collection is empty: the first read populates it and later
        /// reads return it unchanged. If a caller empties the collection, the next call refills it
        /// with the same 20 entries.
        /// </summary>
        protected ObservableCollection<RadarCheckDevice> InternalDevicesList()
        {
            if (devices.Count == 0)
            {
                RadarCheckDevice radarCheckDevice = null;

                // Each device gets a name, a status text and a colour string. Every "Scanning"
                // entry uses one colour string and every "Completed" entry the other, so status
                // and colour always match.
                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 24", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 48", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                // Of the 19 devices appended here, six are Completed (every third one) and 13 are
                // Scanning.
                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 24", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 48", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 18", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 21", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 42", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 43", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 22", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 49", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 47", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 78", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 55", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 33", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 29", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 99", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T510 11", "Scanning", "#FFF600");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 20", "Completed", "#45CF31");
                devices.Add(radarCheckDevice);

                radarCheckDevice = new RadarCheckDevice("HP DesignJet T120 100", "Scanning", "#FFF600");
                // Last appended device. The entry created next is inserted at index 0 instead of
                // appended, so it is listed ahead of all 19 devices added above.
                devices.Add(radarCheckDevice);

                //Add the Printing System device
                radarCheckDevice = new RadarCheckDevice("Printing System", "Completed", "#45CF31");

                //Add Printing System on first position on collection
                devices.Insert(0, radarCheckDevice);
            }
            // The returned collection holds 20 items, seven Completed and 13 Scanning, with the
            // Printing System entry first.
            return devices;
        }
        #endregion //Protected Methods
	}
}
