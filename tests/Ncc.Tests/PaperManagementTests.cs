namespace Ncc.Tests
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services;
    using Xunit;

    public class PaperManagementTests
    {
        [Fact]
        public void PaperListIsReadFromThePrinter()
        {
            using (var printer = new PrinterFixture())
            using (var service = new PaperManagementVersion47Service(printer.Address("PaperManagementService47"), new CultureInfo("en-US")))
            {
                ICollection<Paper> papers = new List<Paper>();

                Assert.Equal(HPCCError.Success, service.GetMediumList(ref papers, null));

                Assert.Equal(new[] { "PLAIN-PAPER", "HW-COATED", "CLEAR-FILM" }, papers.Select(p => p.PaperId));
                Paper coated = papers.Single(p => p.PaperId == "HW-COATED");
                Assert.Equal("Heavyweight Coated Paper", coated.PaperType);
                Assert.Equal(CalibrationType.Recommended, coated.CalibrationType);
                Assert.Equal("Heavyweight Coated.icc", coated.Profile.Single().IccName);
                Assert.Equal(CalibrationType.Ok, papers.Single(p => p.PaperId == "PLAIN-PAPER").CalibrationType);
                Assert.Equal(CalibrationType.NotSupported, papers.Single(p => p.PaperId == "CLEAR-FILM").CalibrationType);
            }
        }

        [Fact]
        public void ChangedPaperPropertyIsReadBack()
        {
            using (var printer = new PrinterFixture())
            using (var service = new PaperManagementVersion40Service(printer.Address("PaperManagementService"), new CultureInfo("en-US")))
            {
                ICollection<Paper> papers = new List<Paper>();
                service.GetMediumList(ref papers, null);
                Paper plain = papers.Single(p => p.PaperId == "PLAIN-PAPER");
                plain.GlobalInkLimit = 85;

                Assert.Equal(HPCCError.Success, service.SetMediumProperties(plain));

                ICollection<Paper> reread = new List<Paper>();
                service.GetMediumList(ref reread, null);
                Assert.Equal(85, reread.Single(p => p.PaperId == "PLAIN-PAPER").GlobalInkLimit);
            }
        }

        [Fact]
        public void UnknownPaperIsReportedAsMissing()
        {
            using (var printer = new PrinterFixture())
            using (var service = new PaperManagementVersion47Service(printer.Address("PaperManagementService47"), new CultureInfo("en-US")))
            {
                var gone = new Paper { PaperId = "NO-SUCH-PAPER" };

                Assert.Equal(HPCCError.MediumDoesNotExist, service.SetMediumProperties(gone));
            }
        }

        [Fact]
        public void PrinterFaultIsReportedAsError()
        {
            using (var printer = new PrinterFixture(folder => File.WriteAllText(Path.Combine(folder, "media.xml"), "<PrinterMedia")))
            using (var service = new PaperManagementVersion47Service(printer.Address("PaperManagementService47"), new CultureInfo("en-US")))
            {
                ICollection<Paper> papers = new List<Paper>();

                Assert.Equal(HPCCError.Error, service.GetMediumList(ref papers, null));
            }
        }
    }
}
