// Stand-in for the native printer SDK HPLFPSDK, which no registry serves: the entry points and
// the device object that the SDK wrapper (IXVEVO.SdkInterop) calls. A device keeps the printer's
// address in unmanaged memory; each query asks the printer at that address over HTTP for the
// matching XML document and returns it as the SDK's answer.
namespace HPLFPSDK
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Xml.Linq;
    using HPLFPSDK.Types;

    /// <summary>The library's entry points: start and stop it, make and free a printer device.</summary>
    public static unsafe class Sdk
    {
        /// <summary>Milliseconds a printer has to answer one query.</summary>
        public const int RequestTimeout = 10000;

        private static LogLevel level = LogLevel.LOGLEVEL_NONE;

        public static Result Init(LogLevel logLevel)
        {
            level = logLevel;
            Log(LogLevel.LOGLEVEL_VERBOSE, "init, log level " + logLevel);
            return Result.RESULT_OK;
        }

        public static Result Release()
        {
            Log(LogLevel.LOGLEVEL_VERBOSE, "release");
            level = LogLevel.LOGLEVEL_NONE;
            return Result.RESULT_OK;
        }

        /// <summary>Makes the device of the printer at the address ("host" or "host:port").</summary>
        public static Result NewPrinter(string ipAddress, string printerModelName, IDevice** device)
        {
            if (string.IsNullOrEmpty(ipAddress) || string.IsNullOrEmpty(printerModelName) || device == null)
            {
                return Result.RESULT_ERROR_INVALID_PARAMETER;
            }

            IDevice* created = (IDevice*)Marshal.AllocHGlobal(sizeof(IDevice));
            created->address = Marshal.StringToHGlobalUni(ipAddress);
            created->model = Marshal.StringToHGlobalUni(printerModelName);
            *device = created;
            Log(LogLevel.LOGLEVEL_VERBOSE, "new printer " + printerModelName + " at " + ipAddress);
            return Result.RESULT_OK;
        }

        public static Result DiscardPrinter(IDevice* device)
        {
            if (device == null)
            {
                return Result.RESULT_ERROR_INVALID_PARAMETER;
            }

            Log(LogLevel.LOGLEVEL_VERBOSE, "discard printer at " + Marshal.PtrToStringUni(device->address));
            Marshal.FreeHGlobal(device->address);
            Marshal.FreeHGlobal(device->model);
            Marshal.FreeHGlobal((IntPtr)device);
            return Result.RESULT_OK;
        }

        internal static void Log(LogLevel messageLevel, string text)
        {
            if (messageLevel <= level)
            {
                System.Diagnostics.Trace.WriteLine("HPLFPSDK: " + text);
            }
        }
    }

    /// <summary>
    /// One printer. It lives in unmanaged memory (made by Sdk.NewPrinter, freed by
    /// Sdk.DiscardPrinter) and is used through a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IDevice
    {
        internal IntPtr address;

        internal IntPtr model;

        public Result GetPrinterStatus(out string xml)
        {
            return this.Request("/Sdk/PrinterStatus.xml", out xml);
        }

        public Result GetPrinterConfiguration(out string xml)
        {
            return this.Request("/Sdk/PrinterConfiguration.xml", out xml);
        }

        public Result GetPrinterInkStatus(out string xml)
        {
            return this.Request("/Sdk/InkSystem.xml", out xml);
        }

        public Result GetPrintheadStatus(out string xml)
        {
            return this.Request("/Sdk/Printheads.xml", out xml);
        }

        public Result GetPrinterInputDevicesStatus(out string xml)
        {
            return this.Request("/Sdk/InputDevices.xml", out xml);
        }

        public Result GetPrinterOutputDevicesStatus(out string xml)
        {
            return this.Request("/Sdk/OutputDevices.xml", out xml);
        }

        public Result GetPrinterMaintenanceSystemStatus(out string xml)
        {
            return this.Request("/Sdk/MaintenanceSystem.xml", out xml);
        }

        /// <summary>A non-empty filter goes to the printer as the query's filter parameter.</summary>
        public Result GetPrinterAlertsStatus(string filter, out string xml)
        {
            return this.Request("/Sdk/Alerts.xml" + (string.IsNullOrEmpty(filter) ? string.Empty : "?filter=" + Uri.EscapeDataString(filter)), out xml);
        }

        /// <summary>Each medium has its own document, named after its key.</summary>
        public Result GetMediaInformation(string mediaKey, out string xml)
        {
            if (string.IsNullOrEmpty(mediaKey))
            {
                xml = string.Empty;
                return Result.RESULT_ERROR_MEDIUM_KEY_NOT_VALID;
            }

            return this.Request("/Sdk/Media/" + Uri.EscapeDataString(mediaKey) + ".xml", out xml);
        }

        private Result Request(string path, out string xml)
        {
            xml = string.Empty;
            string url = "http://" + Marshal.PtrToStringUni(this.address) + path;
            Sdk.Log(LogLevel.LOGLEVEL_VERBOSE, "GET " + url);
            Result result = Result.RESULT_OK;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = null;
                request.Timeout = Sdk.RequestTimeout;
                request.ReadWriteTimeout = Sdk.RequestTimeout;

                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    xml = reader.ReadToEnd();
                }

                if (string.IsNullOrWhiteSpace(xml))
                {
                    result = Result.RESULT_ERROR_EMPTY_RESPONSE;
                }
                else
                {
                    XDocument.Parse(xml);
                }
            }
            catch (UriFormatException)
            {
                result = Result.RESULT_ERROR_INVALID_PARAMETER;
            }
            catch (XmlException)
            {
                result = Result.RESULT_ERROR_INVALID_RESPONSE;
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (e.Status == WebExceptionStatus.Timeout)
                {
                    result = Result.RESULT_ERROR_TIMEOUT;
                }
                else if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    result = Result.RESULT_NOT_SUPPORTED;
                }
                else if (response != null)
                {
                    result = Result.RESULT_ERROR_INVALID_RESPONSE;
                }
                else
                {
                    result = Result.RESULT_ERROR_CONNECTION;
                }

                e.Response?.Close();
            }

            if (result != Result.RESULT_OK)
            {
                xml = string.Empty;
                Sdk.Log(LogLevel.LOGLEVEL_ERROR, "GET " + url + " failed: " + result);
            }

            return result;
        }
    }
}
