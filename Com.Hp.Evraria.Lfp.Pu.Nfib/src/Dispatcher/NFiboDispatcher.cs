using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Com.Hp.Evraria.Lfp.Pu.Nfib.Configurator;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Interfaces;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Logger;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Scheduler;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Sender;
using Com.Hp.Evraria.Lfp.Pu.Nfib.Utils;
using log4net;

namespace Com.Hp.Evraria.Lfp.Pu.Nfib.Dispatcher
{
    /// <summary>
    /// Represents the data dispatcher.
    /// </summary>
    [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Nfibo",
            Justification = "The name was requested by business. It is OK.")]
    [SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "Nfibo",
            Justification = "The name was requested by business. It is OK.")]
    public class NFiboDispatcher
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog logger = NFiboLogger.Log4NetLogger;

        /// <summary>
        /// The sender.
        /// </summary>
        private NFiboSender sender;

        /// <summary>
        /// The application name.
        /// </summary>
        private string applicationName;

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboDispatcher"/> class.
        /// </summary>
        public NFiboDispatcher()
        {
            this.applicationName = null;
            this.sender = new NFiboSender(null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NFiboDispatcher"/> class.
        /// </summary>
        /// <param name="applicationName">
        /// The _application Name.
        /// </param>
        public NFiboDispatcher(string applicationName)
        {
            this.applicationName = applicationName;
            this.sender = new NFiboSender(this.applicationName);
        }

        /// <summary>
        /// The dispatch.
        /// </summary>
        /// <param name="task">
        /// The task.
        /// </param>
        /// <param name="device">
        /// The device.
        /// </param>
        /// <exception cref="FaultException{NFiboServiceFault}">
        /// Configuration exception.
        /// </exception>
        /// <exception cref="ProtocolException">
        /// Any endpoint exception from WCF client.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// Any endpoint exception from WCF client.
        /// </exception>
        /// <exception cref="TimeoutException">
        /// Any endpoint exception from WCF client.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Object cannot be null.
        /// </exception>
        public void Dispatch(NFiboTask task, IFiboDevice device)
        {
            // Both arguments are checked before any file or network work, so a null never reaches
            // the sender. The exception names whichever is null, and "device" wins if both are.
            if ((device != null) && (task != null))
            {
                // The file name comes from the device identifier, e.g. identifier 42 gives
                // "cip42.xml". The invariant culture keeps number formatting the same on every
                // machine.
                string fileName = string.Format(
                        CultureInfo.InvariantCulture,
                        "cip{0}.xml",
                        device.Identifier);
                // The file is looked up under the configuration folder for this application name.
                // The parameterless constructor leaves that name null.
                string filePath = Path.GetFullPath(Path.Combine(
                        NFiboConfigurator.MakeConfigPath(this.applicationName),
                        fileName));
                // A task with Expires set reuses the content already stored in the local file.
                // Otherwise fresh content is built from the device. Either way, the result is kept
                // on the device so the debug copy below saves exactly what was sent.
                device.Content = task.Expires
                            ? device.ReadLocalFiboContent(filePath)
                            : device.MakeFiboContent();

                // The debug copy and the success log happen only when SendWCF returns true. A
                // false result passes silently here, and exceptions from the WCF client go to the
                // caller.
                if (this.sender.SendWCF(
                        device.Content,
                        NFiboConfigurator.AddressName,
                        task.Server.AbsoluteUri))
                {
                    logger.Info("The task has been sent successfully.");

                    if (NFiboDebug.IsDebug)
                    {
                        // The timestamp has a resolution of a ten-thousandth of a second, so
                        // repeated sends for one device get separate files, e.g.
                        // "cip42_20240101_1230450123.xml".
                        string debugFileName = string.Format(
                        CultureInfo.InvariantCulture,
                        "cip{0}_{1:yyyyMMdd_HHmmssffff}.xml",
                        device.Identifier,
                        DateTime.Now);
                        // DebugCompletePath is used here after IsDebug has just reassigned it, so
                        // the two must be read in this order.
                        string debugFilePath = Path.GetFullPath(Path.Combine(
                        NFiboDebug.DebugCompletePath,
                        debugFileName));
                        NFiboDebug.SaveContentToLocalPath(device, debugFilePath);
                    }
                }
            }
            else
            {
                throw new ArgumentNullException(device == null ? "device" : "task");
            }
        }
    }
}
