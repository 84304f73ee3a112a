namespace Ncc.Tests
{
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;
    using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Services;
    using Xunit;

    public class RemoteManagementTests
    {
        [Fact]
        public void CalibrationStatusIsReadFromThePrinter()
        {
            using (var printer = new PrinterFixture())
            using (var service = new RemoteManagementService(printer.Address("CalibrationsService")))
            {
                int operationId = 0;
                Assert.Equal(HPCCError.Success, service.NewCalibration(new Paper { PaperId = "PLAIN-PAPER" }, ref operationId));

                string status = null;
                int percent = -1;
                Assert.Equal(HPCCError.Success, service.GetStatus(operationId, ref status, ref percent));
                Assert.Equal("STARTING", status);
                Assert.Equal(0, percent);
            }
        }
    }
}
