/*
 * Coordinates one firmware upload at a time through a lazily created single instance. The static
 * Send stores the target address and file path, builds an HttpFileSender and subscribes to its
 * status events. Those events move the service between FreeToSend and Sending and are forwarded to
 * the static StatusChange event. A new upload starts only while the state is FreeToSend, and
 * Cancel forwards to the current sender. The service also fetches and deserializes the device's
 * status document from the address stored by the last accepted Send.
 */
using RalriNex.Data;
using RalriNex.Utils;
using RalriNex.Utils.Events;
using System;
using System.IO;
using System.Xml.Serialization;

namespace RalriNex.Services
{
    public enum UpgradeServiceState
    {
        FreeToSend,
        Sending
    }

    internal class UpgradeService
    {
        #region Fields
        #endregion

        #region Properties
        public string Path { get; set; }
        public string Ip { get; set; }
        private HttpFileSender fileSender;
        private UpgradeServiceState status;

        public UpgradeServiceState Status
        {
            get
            {
                return status;
            }
        }
        #endregion

        #region Events
        public static event StatusEventHandler StatusChange;

        /// <summary>
        /// Created on first access; every static member goes through this one instance.
        /// </summary>
        public static UpgradeService Instance
        {
            get
            {
                instance = instance == null ? new UpgradeService() : instance;
                return instance;
            }
        }

        /// <summary>
        /// Each read makes a new HTTP request; the value is null when the getter returns no stream.
        /// </summary>
        public static PackageManagerStatus PackageManagerStatus
        {
            get
            {
                return Instance.GetPackageManagerStatus();
            }
        }
        #endregion

        #region Private Methods
        private PackageManagerStatus GetPackageManagerStatus()
        {
            // Ip is set only by Send, so this request targets the device of the last accepted
            // upload.
            HttpGetter httpGetter = new HttpGetter("http://"+ Ip + "/LFPWebServices/PI/PM/PackageManagerStatus.xml");
            PackageManagerStatus packageManagerStatus = null;
            using (Stream stream = httpGetter.Get())
            {
                if (stream != null)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(PackageManagerStatus));
                    packageManagerStatus = ser.Deserialize(stream) as PackageManagerStatus;
                }             
            }
            return packageManagerStatus;
        }


        #endregion

        #region Constructors & Destructors
        private static UpgradeService instance;

        private UpgradeService()
        {
            this.fileSender = null;
            this.status = UpgradeServiceState.FreeToSend;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Ready, error, stopped and finished reports all free the service for another upload. The
        /// event is forwarded even when the state does not change, for example on the sender's
        /// periodic timer ticks, so subscribers see every progress update.
        /// </summary>
        public void FileSender_OnStatusChange(object source, StatusEventArgs e)
        {
            switch (e.Status)
            {
                case HttpSenderStatus.ReadyForSend:
                case HttpSenderStatus.Error:
                case HttpSenderStatus.Stopped:
                case HttpSenderStatus.End:
                    this.status = UpgradeServiceState.FreeToSend;
                    break;
                case HttpSenderStatus.Sending:
                    this.status = UpgradeServiceState.Sending;
                    break;
                default:
                    break;
            }

            if (StatusChange != null)
            {
                StatusChange(source, e);
            }
        }

        #endregion

        internal static void Send(string ip, string path, int refreshTime)
        {
            // While an upload is in progress, further calls are silently ignored; ip and path are
            // stored only when the upload is accepted.
            if (Instance.Status == UpgradeServiceState.FreeToSend)
            {
                Instance.Ip = ip;
                Instance.Path = path;
                Instance.fileSender = new HttpFileSender(Instance.Ip, Instance.Path, TimeSpan.FromSeconds(refreshTime));
                Instance.Send();
            }
        }

        private void Send()
        {
            // The handler is attached before the sender starts its task, so the worker's first
            // Sending change is not missed.
            this.fileSender.StatusChange += FileSender_OnStatusChange;
            fileSender.Send();           
        }

        internal static void Cancel()
        {
            // Does nothing if no upload has been started yet.
            if (Instance.fileSender != null)
            {
                Instance.fileSender.Cancel();
            }
        }
    }
}
