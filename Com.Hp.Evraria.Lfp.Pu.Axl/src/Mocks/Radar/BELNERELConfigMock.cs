using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks.Radar
{
    /// <summary>
    /// Use for testing
    /// </summary>
    public class BELNERELConfigMock : BELNERELConfig
    {
        /// <summary>
        /// Puts checkTimeSpan equals UpdateTimeSpan and CheckTime equals UpdateTime to allow enabling radar Button
        /// </summary>
        public void EqualUpdateTimeSpanToCheckTimeSpan()
        {
            // The time is copied before the span, which makes the update values equal to the check
            // values.
            UpdateTime = CheckTime;
            UpdateSpan = CheckSpan;
        }
    }
}
