/*
 * Checks how PaperManagementVersion47Service maps printer replies to HPCCError values, each test
 * with its own PrinterFixture serving copied paper data on a local port.
 */
namespace Ncc.Tests
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services;
    using Xunit;

    public class PaperManagementTests
    {
        [Fact]
        public void UnknownPaperIsReportedAsMissing()
        {
            using (var printer = new PrinterFixture())
            using (var service = new PaperManagementVersion47Service(printer.Address("PaperManagementService47"), new CultureInfo("en-US")))
            {
                // An id that the copied media.xml does not contain.
                var gone = new Paper { PaperId = "NO-SUCH-PAPER" };

                Assert.Equal(HPCCError.MediumDoesNotExist, service.SetMediumProperties(gone));
            }
        }

        [Fact]
        public void PrinterFaultIsReportedAsError()
        {
            // The prepare hook replaces media.xml with truncated XML before the host starts, so
            // the printer's reply fails and GetMediumList must return Error rather than throw.
            using (var printer = new PrinterFixture(folder => File.WriteAllText(Path.Combine(folder, "media.xml"), "<PrinterMedia")))
            using (var service = new PaperManagementVersion47Service(printer.Address("PaperManagementService47"), new CultureInfo("en-US")))
            {
                ICollection<Paper> papers = new List<Paper>();

                Assert.Equal(HPCCError.Error, service.GetMediumList(ref papers, null));
            }
        }
    }
}
