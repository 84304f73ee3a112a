/*
 * Extension methods let any printer-interface implementation drive a firmware upgrade through the
 * static UpgradeService. SendUpgrade forwards upload progress to the implementer's OnStatusChange,
 * then starts the upload with its Ip and FirmwareFilePath.
 */
using RalriNex.Data;
using RalriNex.Services;
using RalriNex.Utils;
using RalriNex.Utils.Events;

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
        public static void SendUpgrade(this IPrinterInterface printerInterface, int refreshTime = 5)
        {
            // The handler removes itself once the upload ends, so a later upload is not reported here.
            StatusEventHandler handler = null;
            handler = (o, e) =>
            {
                // End, Error and Stopped unsubscribe first, yet the final status is still
                // forwarded below.
                if (e.Status == HttpSenderStatus.End || e.Status == HttpSenderStatus.Error || e.Status == HttpSenderStatus.Stopped)
                {
                    UpgradeService.StatusChange -= handler;
                }
                printerInterface.OnStatusChange(e.Percentage, e.Status, e.ErrorMessage);
            };
            // Subscribing before Send lets statuses raised while Send runs reach the handler.
            UpgradeService.StatusChange += handler;
            UpgradeService.Send(printerInterface.Ip, printerInterface.FirmwareFilePath, refreshTime);
        }

        public static PackageManagerStatus GetPackageManagerStatus(this IPrinterInterface printerInterface)
        {
            // The Ip set on the shared instance before reading the status stays set for later
            // calls.
            UpgradeService.Instance.Ip = printerInterface.Ip;
            return UpgradeService.PackageManagerStatus;
        }

        public static void CancelUpgrade(this IPrinterInterface printerInterface)
        {
            // No printer is passed, so this cancels whatever upload the service is running.
            UpgradeService.Cancel();
        }
    }
}
