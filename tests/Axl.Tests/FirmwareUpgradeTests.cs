/*
 * Checks which printers the firmware upgrade check picks: a listed model with old firmware needs
 * an upgrade, while newer firmware or a serial number of another form does not, and case in the
 * serial number does not matter.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using Xunit;

namespace Axl.Tests
{
    public class FirmwareUpgradeTests
    {
        [Fact]
        public void OldFirmwareOfAListedModelNeedsAnUpgradeAndNewFirmwareDoesNot()
        {
            Assert.True(FWUpgradeVM.IsFWUpgradeNeeded("Designjet T520 24in", "CN123AM456", "AXP2CN1233BR"));
            // The check also sets the model tag that is shown to the user.
            Assert.Equal("T520", FWUpgradeVM.ModelTagToDisplay);

            Assert.False(FWUpgradeVM.IsFWUpgradeNeeded("Designjet T520 24in", "CN123AM456", "AXP2CN2016BR"));
        }

        [Fact]
        public void SerialNumberWithoutALetterOrANineNeedsNoUpgrade()
        {
            // The serial number differs from the first test's only in its sixth character, a '1'
            // in place of 'A'.
            Assert.False(FWUpgradeVM.IsFWUpgradeNeeded("Designjet T520 24in", "CN123" + "1M456", "AXP2CN1233BR"));
        }

        [Fact]
        public void SerialNumberInLowerCaseIsCheckedLikeUpperCase()
        {
            Assert.True(FWUpgradeVM.IsFWUpgradeNeeded("Designjet T520 24in", "cn123am456", "AXP2CN1233BR"));
        }
    }
}
