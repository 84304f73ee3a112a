/*
 * Builds a declined-recommendations view model that holds a fixed set of sample entries. The
 * constructor lets the base constructor run, then FillDeclinedRecommendationsList adds 21
 * RadarDeclinedRecommendation items, each under its own string key, through the inherited
 * InternalDeclinedRecommendationsList(). The enable-check command is overridden so that it only
 * touches a private flag and never enters the base handler. A read-only FormTitle supplies a fixed
 * window title for binding.
 */
using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    /// <summary>
    /// Derives from the real view model, so every public member of
    /// ProactiveSupportDeclinedRecommendationsVM is still there for bindings. Only the list
    /// contents, the title and the enable-check handler come from this class.
    /// </summary>
    public class ProactiveSupportDeclinedRecommendationsVMMock :
        ProactiveSupportDeclinedRecommendationsVM
    {
        /// <summary>
        /// Flag read and cleared only by the command override below. As a bool field it starts out
        /// false.
        /// </summary>
        private bool auxiliary;
         
         /// <summary>
         /// Backing string for FormTitle. Nothing in this class reassigns it after construction.
         /// </summary>
         private String myMockTitle = "HP DesignJet Utility - HP Proactive Support";         

         /// <summary>
         /// C# runs the base constructor before this body, so anything the base class prepares is
         /// already in place when the sample items are added.
         /// </summary>
         public ProactiveSupportDeclinedRecommendationsVMMock() : base() 
         {
            // This is the only call to the fill method in this class. Each run adds the same 21
            // keys, so the list is filled once for each instance.
            FillDeclinedRecommendationsList();          
         }

        #region Properties

         /// <summary>
         /// FormTitle has a getter and no setter, so a binding can read the fixed title but can't
         /// write to it.
         /// </summary>
         public String FormTitle
        {
            get { return myMockTitle;}   
            
        }

        
        #endregion Properties

        #region Command Methods

        /// <summary>
        /// This override does not call base, so none of the base class's handling for this command
        /// runs for this type. Its only effect is to reset auxiliary to false when it is set.
        /// </summary>
        protected override void EnableRadarDeclinedRecommendationsChecked()
        {
            if (auxiliary)
            {
                auxiliary = false;
            }
        }

        #endregion //Command Methods

        /// <summary>
        /// Adds 21 items in a fixed order. The first nine use a key equal to their Identifier; the
        /// other twelve use recommendationN keys. Only the first and third items are Enabled and
        /// the other 19 are disabled, so the list holds both states. Titles and descriptions are
        /// fixed sample text.
        /// </summary>
        protected void FillDeclinedRecommendationsList()
        {
            // First item: key and Identifier are both "1". It is one of the two enabled entries.
            RadarDeclinedRecommendation defaultDeclinedRecommendation = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation.Identifier = "1";
            defaultDeclinedRecommendation.Enabled = true;
            defaultDeclinedRecommendation.Title = "T520MagentaToExpiredSoon";
            defaultDeclinedRecommendation.Description = "Magenta ink cartridge will expire soon.";
            this.InternalDeclinedRecommendationsList().Add("1",defaultDeclinedRecommendation);
          
            // Second item, disabled. In this first group the keys grow by one digit per item ("1",
            // "12", "123", ... up to "123456789"), which keeps all nine distinct.
            RadarDeclinedRecommendation defaultDeclinedRecommendation1 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation1.Identifier = "12";
            defaultDeclinedRecommendation1.Enabled = false;
            defaultDeclinedRecommendation1.Title = "T120YellowToExpiredSoon";
            defaultDeclinedRecommendation1.Description = "Yellow ink cartridge will expire soon.";
            this.InternalDeclinedRecommendationsList().Add("12", defaultDeclinedRecommendation1);
            
            // Third item, and the second of the only two that are Enabled.
            RadarDeclinedRecommendation defaultDeclinedRecommendation2 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation2.Identifier = "123";
            defaultDeclinedRecommendation2.Enabled = true;
            defaultDeclinedRecommendation2.Title = "T520NewFirmwareAvailable";
            defaultDeclinedRecommendation2.Description = "New T520 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("123",defaultDeclinedRecommendation2);

            // Fourth item. From here on every entry repeats the same Title and Description, so
            // only the key, Identifier and Enabled state tell them apart.
            RadarDeclinedRecommendation defaultDeclinedRecommendation3 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation3.Identifier = "1234";
            defaultDeclinedRecommendation3.Enabled = false;
            defaultDeclinedRecommendation3.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation3.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("1234",defaultDeclinedRecommendation3);
            
            // Items five to nine follow the same pattern. Each adds one digit to the key and uses
            // that same string as Identifier.
            RadarDeclinedRecommendation defaultDeclinedRecommendation4 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation4.Identifier = "12345";
            defaultDeclinedRecommendation4.Enabled = false;
            defaultDeclinedRecommendation4.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation4.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("12345",defaultDeclinedRecommendation4);

            RadarDeclinedRecommendation defaultDeclinedRecommendation5 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation5.Identifier = "123456";
            defaultDeclinedRecommendation5.Enabled = false;
            defaultDeclinedRecommendation5.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation5.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("123456",defaultDeclinedRecommendation5);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation6 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation6.Identifier = "1234567";
            defaultDeclinedRecommendation6.Enabled = false;
            defaultDeclinedRecommendation6.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation6.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("1234567",defaultDeclinedRecommendation6);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation7 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation7.Identifier = "12345678";
            defaultDeclinedRecommendation7.Enabled = false;
            defaultDeclinedRecommendation7.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation7.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("12345678",defaultDeclinedRecommendation7);
                         
            // Ninth item, the last one whose key matches its Identifier ("123456789").
            RadarDeclinedRecommendation defaultDeclinedRecommendation8 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation8.Identifier = "123456789";
            defaultDeclinedRecommendation8.Enabled = false;
            defaultDeclinedRecommendation8.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation8.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("123456789",defaultDeclinedRecommendation8);
            // From this item on, key and Identifier separate. The keys run recommendation10 to
            // recommendation21, while Identifier cycles through "123456", "1234567", "12345678"
            // and "123456789", the values already used by defaultDeclinedRecommendation5 to 8.
            // Identifier values therefore repeat across the list while the keys stay distinct;
            // keep the two apart when changing anything that looks items up.
            RadarDeclinedRecommendation defaultDeclinedRecommendation9 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation9.Identifier = "123456";
            defaultDeclinedRecommendation9.Enabled = false;
            defaultDeclinedRecommendation9.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation9.Description = "New T120 firmware's version is available.";
            // The number in each recommendationN key equals the item's one-based position. This is
            // the tenth item, so its key is recommendation10, and the last item is
            // recommendation21.
            this.InternalDeclinedRecommendationsList().Add("recommendation10",defaultDeclinedRecommendation9);
            
            // Eleventh item. Its Identifier, "1234567", is the second value of the four-value
            // cycle.
            RadarDeclinedRecommendation defaultDeclinedRecommendation10 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation10.Identifier = "1234567";
            defaultDeclinedRecommendation10.Enabled = false;
            defaultDeclinedRecommendation10.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation10.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation11",defaultDeclinedRecommendation10);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation11 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation11.Identifier = "12345678";
            defaultDeclinedRecommendation11.Enabled = false;
            defaultDeclinedRecommendation11.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation11.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation12",defaultDeclinedRecommendation11);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation12 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation12.Identifier = "123456789";
            defaultDeclinedRecommendation12.Enabled = false;
            defaultDeclinedRecommendation12.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation12.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation13",defaultDeclinedRecommendation12);

            // The Identifier cycle starts over at "123456" here. It runs once through items ten to
            // thirteen, again through fourteen to seventeen, and a third time through eighteen to
            // twenty-one.
            RadarDeclinedRecommendation defaultDeclinedRecommendation13 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation13.Identifier = "123456";
            defaultDeclinedRecommendation13.Enabled = false;
            defaultDeclinedRecommendation13.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation13.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation14",defaultDeclinedRecommendation13);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation14 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation14.Identifier = "1234567";
            defaultDeclinedRecommendation14.Enabled = false;
            defaultDeclinedRecommendation14.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation14.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation15",defaultDeclinedRecommendation14);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation15 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation15.Identifier = "12345678";
            defaultDeclinedRecommendation15.Enabled = false;
            defaultDeclinedRecommendation15.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation15.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation16",defaultDeclinedRecommendation15);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation16 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation16.Identifier = "123456789";
            defaultDeclinedRecommendation16.Enabled = false;
            defaultDeclinedRecommendation16.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation16.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation17",defaultDeclinedRecommendation16);

            // Third pass of the Identifier cycle. Each of the four values now appears four times
            // in the list: once among the first nine items and three times among the
            // recommendationN items.
            RadarDeclinedRecommendation defaultDeclinedRecommendation17 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation17.Identifier = "123456";
            defaultDeclinedRecommendation17.Enabled = false;
            defaultDeclinedRecommendation17.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation17.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation18",defaultDeclinedRecommendation17);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation18 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation18.Identifier = "1234567";
            defaultDeclinedRecommendation18.Enabled = false;
            defaultDeclinedRecommendation18.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation18.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation19",defaultDeclinedRecommendation18);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation19 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation19.Identifier = "12345678";
            defaultDeclinedRecommendation19.Enabled = false;
            defaultDeclinedRecommendation19.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation19.Description = "New T120 firmware's version is available.";
            this.InternalDeclinedRecommendationsList().Add("recommendation20",defaultDeclinedRecommendation19);
            
            RadarDeclinedRecommendation defaultDeclinedRecommendation20 = new RadarDeclinedRecommendation();
            defaultDeclinedRecommendation20.Identifier = "123456789";
            defaultDeclinedRecommendation20.Enabled = false;
            defaultDeclinedRecommendation20.Title = "T120NewFirmwareAvailable";
            defaultDeclinedRecommendation20.Description = "New T120 firmware's version is available.";
            // Last item. After this Add the list holds 21 entries, two enabled and 19 disabled,
            // all sharing the same sample text from the fourth entry on.
            this.InternalDeclinedRecommendationsList().Add("recommendation21",defaultDeclinedRecommendation20);
        }
	}
}
