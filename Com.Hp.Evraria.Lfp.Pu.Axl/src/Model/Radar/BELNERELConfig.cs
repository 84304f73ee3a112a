using System;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    /// <summary>
    /// <para>Represent the configuration for RHA</para>
    /// </summary>
    public class BELNERELConfig : BELNERELConfigInfo
    {
        /// <summary>
        /// <para>Construct a new BELNERELConfig with default values.</para>
        /// </summary>
        public BELNERELConfig()
        {
            // Both spans default to seven days, and checking starts enabled.
            this.UpdateSpan = new TimeSpan(7, 0, 0, 0);
            this.CheckSpan = new TimeSpan(7, 0, 0, 0);
            this.Enabled = true;
        }

        /// <summary>
        /// <para>Serialize the configuration to the ProgramData folder.</para>
        /// </summary>
        public void Serialize()
        {
            // Values are copied into a plain BELNERELConfigInfo so that the base type, not this
            // subclass, is what gets saved.
            BELNERELConfigInfo infoTemp = new BELNERELConfigInfo();
            if (null != infoTemp)
            {
                infoTemp.Enabled = this.Enabled;
                infoTemp.UpdateTime = this.UpdateTime;
                infoTemp.UpdateSpan = this.UpdateSpan;
                infoTemp.CheckTime = this.CheckTime;
                infoTemp.CheckSpan = this.CheckSpan;
            }

            RHADataSingleton.Instance.SaveConfigInfo(infoTemp);
        }

        /// <summary>
        /// <para>Deserialize the configuration from the ProgramData folder.</para>
        /// </summary>
        public void Deserialize()
        {
            // A null load leaves the current values, including the constructor defaults,
            // unchanged.
            BELNERELConfigInfo infoTemp = RHADataSingleton.Instance.LoadConfigInfo();
            if (null != infoTemp)
            {
                this.Enabled = infoTemp.Enabled;
                this.UpdateTime = infoTemp.UpdateTime;
                this.UpdateSpan = infoTemp.UpdateSpan;
                this.CheckTime = infoTemp.CheckTime;
                this.CheckSpan = infoTemp.CheckSpan;
            }
        }

        /// <summary>
        /// <para>Check if the manifest need to be updated.</para>
        /// </summary>
        /// <returns>
        /// <para>true: because this manifest is too old or never updated before</para>
        /// <para>false: no need to update because this manifest is new</para>
        /// </returns>
        public bool NeedsUpdate()
        {
            bool needUpdate = false;
            // When disabled, this always returns false, whatever the stored times are.
            if (this.Enabled)
            {
                // With the default UpdateTime of DateTime.MinValue and a 7-day span, the next time
                // is very early, so the first call returns true.
                DateTime timeNext = this.UpdateTime + this.UpdateSpan;
                // Strictly later than the due time; the comparison uses local time.
                needUpdate = DateTime.Now > timeNext;
            }
            return needUpdate;
        }

        /// <summary>
        /// <para>Check if the device need to check.</para>
        /// </summary>
        /// <returns>
        /// <para>true: need to check the device as the date is upon.</para>
        /// <para>false: no need to check</para>
        /// </returns>
        public bool NeedsCheck()
        {
            bool needCheck = false;
            if (this.Enabled)
            {
                // For example, a check at noon on day 1 with a 7-day span becomes due after noon
                // on day 8.
                DateTime timeNext = this.CheckTime + this.CheckSpan;
                needCheck = DateTime.Now > timeNext;
            }

            return needCheck;
        }

        /// <summary>
        /// <para>Record now as the time to check the device.</para>
        /// </summary>
        public void Checked()
        {
            // Only changes the value in memory; call Serialize to save it.
            this.CheckTime = DateTime.Now;
        }

        /// <summary>
        /// <para>Record now as the time to update the manifest.</para>
        /// </summary>
        public void Updated()
        {
            this.UpdateTime = DateTime.Now;
        }
    }
}
