/*
 * Keeps an event log as XML in a data file handled by DataFileContent under the common data
 * folder. Each public method takes a lock shared by all instances and loads the whole document
 * from Content. LogEvent and ClearEvents write the whole text back, and nothing is cached between
 * calls. An event is an Event element under the EventLog root, with its fields as attributes and
 * its app version and message as named Data children, which Events turns back into MetricEvent
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml;
using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Metrics
{
    /// <summary>
    /// The event log: events are kept in an encrypted data file until the solutions server has
    /// received them.
    /// </summary>
    public sealed class MetricsManager : IDisposable
    {
        internal const string UUIDConstant = "{5B0E7C1A-2D4F-4C8E-9A61-3F2B7D9E0C45}";
        internal const string FileNameConstant = "metrics";
        private const string RootConstant = "EventLog";
        private const string EventConstant = "Event";
        private const string DataConstant = "Data";
        /// <summary>
        /// Static, so two MetricsManager instances in one process cannot overwrite each other's
        /// read-modify-write of the file.
        /// </summary>
        private static readonly object fileLock = new object();

        private DataFileContent file;

        public MetricsManager()
        {
            file = new DataFileContent(UUIDConstant);
            // DataFilePath creates the data folder if needed, and the name must pass the file-name
            // check.
            file.PathToFile = new DataFilePath().Append(FileNameConstant, true);
        }

        /// <summary>Adds an event to the log, stamped with the current time (UTC).</summary>
        public void LogEvent(string type, string collectionId, string printerModel, string locale, string application,
            string appVersion, string message, string operatingSystem = null)
        {
            lock (fileLock)
            {
                XmlDocument log = Load();
                XmlElement item = log.CreateElement(EventConstant);
                SetAttribute(item, "Type", type);
                // The invariant culture keeps the separators fixed; T and Z are literal
                // characters, and the time is UTC.
                SetAttribute(item, "TimeStamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
                SetAttribute(item, "CollectionId", collectionId);
                SetAttribute(item, "PrinterModel", printerModel);
                SetAttribute(item, "Locale", locale);
                SetAttribute(item, "Application", application);
                // Null fields are left out as attributes, and Events reads them back as null.
                SetAttribute(item, "OperatingSystem", operatingSystem);
                AddData(item, "AppVersion", appVersion);
                AddData(item, "Message", message);
                log.DocumentElement.AppendChild(item);
                // The full log is rewritten on every event.
                file.Content = log.OuterXml;
            }
        }

        /// <summary>The events of an application, or all of them when <paramref name="application"/> is null.</summary>
        public MetricEventsCollection Events(string application)
        {
            MetricEventsCollection events = new MetricEventsCollection();
            lock (fileLock)
            {
                foreach (XmlElement item in Load().DocumentElement.ChildNodes)
                {
                    // A null filter returns every event. An event without an Application attribute
                    // matches only the empty string, because GetAttribute then returns an empty
                    // string.
                    if (application != null && item.GetAttribute("Application") != application)
                    {
                        continue;
                    }
                    MetricEvent metricEvent = new MetricEvent();
                    metricEvent.Type = GetAttribute(item, "Type");
                    metricEvent.TimeStamp = GetAttribute(item, "TimeStamp");
                    metricEvent.CollectionId = GetAttribute(item, "CollectionId");
                    metricEvent.PrinterModel = GetAttribute(item, "PrinterModel");
                    metricEvent.Locale = GetAttribute(item, "Locale");
                    metricEvent.Application = GetAttribute(item, "Application");
                    metricEvent.OperatingSystem = GetAttribute(item, "OperatingSystem");
                    foreach (XmlElement data in item.ChildNodes)
                    {
                        metricEvent.EventData.Add(new MetricEventData(data.GetAttribute("name"), data.InnerText));
                    }
                    events.Add(metricEvent);
                }
            }
            return events;
        }

        /// <summary>Removes the events of an application, or all of them when <paramref name="application"/> is null.</summary>
        public void ClearEvents(string application)
        {
            lock (fileLock)
            {
                XmlDocument log = Load();
                // The matches are copied into a list first so that removing nodes does not change
                // the sequence being enumerated; the path only matches Event children of an
                // EventLog root.
                foreach (XmlElement item in new List<XmlNode>(log.SelectNodes("/" + RootConstant + "/" + EventConstant).Cast<XmlNode>()))
                {
                    if (application == null || item.GetAttribute("Application") == application)
                    {
                        log.DocumentElement.RemoveChild(item);
                    }
                }
                // Written back even when nothing was removed.
                file.Content = log.OuterXml;
            }
        }

        /// <summary>
        /// Holds no resource to release.
        /// </summary>
        public void Dispose()
        {
        }

        private XmlDocument Load()
        {
            XmlDocument log = new XmlDocument();
            log.XmlResolver = null;
            try
            {
                log.LoadXml(file.Content);
            }
            catch (XmlException)
            {
                // Empty or unparsable content starts an empty log, so the next write replaces the
                // damaged text.
                log.LoadXml("<" + RootConstant + "/>");
            }
            return log;
        }

        private static void SetAttribute(XmlElement item, string name, string value)
        {
            if (value != null)
            {
                item.SetAttribute(name, value);
            }
        }

        private static string GetAttribute(XmlElement item, string name)
        {
            // HasAttribute separates a missing attribute, returned as null, from an empty one,
            // because GetAttribute returns an empty string for both.
            return item.HasAttribute(name) ? item.GetAttribute(name) : null;
        }

        private static void AddData(XmlElement item, string name, string value)
        {
            // Null or empty values are not stored, so they are simply absent from EventData when
            // read back.
            if (!string.IsNullOrEmpty(value))
            {
                XmlElement data = item.OwnerDocument.CreateElement(DataConstant);
                data.SetAttribute("name", name);
                data.InnerText = value;
                item.AppendChild(data);
            }
        }
    }
}
