using RalriNex.Data;
using RalriNex.Services;
using RalriNex.Utils;

namespace RalriNex
{
    public interface IPrinterInterface
    {
        string Ip { get; set; }
        string FirmwareFilePath { get; set; }
        void OnStatusChange(float percentage, HttpSenderStatus status, string errorMessage);
    }

    public static class PELTENIXPrinterInterface
    {
        /// <summary>
        /// refreshTime is in seconds and sets how often progress is re-reported. The call does
        /// nothing while another upload is still sending.
        /// </summary>
        public static void SendUpgrade(this IPrinterInterface printerInterface, int refreshTime = 5)
        {
            UpgradeService.Send(printerInterface.Ip, printerInterface.FirmwareFilePath, refreshTime);
            UpgradeService.StatusChange += (o, e) => { printerInterface.OnStatusChange(e.Percentage, e.Status, e.ErrorMessage); };
        }

        public static PackageManagerStatus GetPackageManagerStatus(this IPrinterInterface printerInterface)
        {
            // The shared service's Ip is overwritten, so the status comes from this printer. The
            // result is null when the request fails.
            UpgradeService.Instance.Ip = printerInterface.Ip;
            return UpgradeService.PackageManagerStatus;
        }

        public static void CancelUpgrade(this IPrinterInterface printerInterface)
        {
            UpgradeService.Cancel();
        }
    }
}
