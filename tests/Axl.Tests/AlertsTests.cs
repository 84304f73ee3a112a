/*
 * Checks how an alerts status document becomes alerts and notifications, and that a printer error
 * with no detail still gives a notification. Every text id is handed back unchanged by the strings
 * locator, so the expected values are the ids themselves. The parser returns an array whose first
 * item is the list of notifications and whose second is the list of alerts.
 */
using System.Collections.Generic;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
using Xunit;

namespace Axl.Tests
{
    public class AlertsTests
    {
        /// <summary>
        /// Gives each text id back as its text, as the strings dictionary of the windows would give its text.
        /// </summary>
        private class Texts : ILiteralStringLocator
        {
            public string GetStringNames(string idValue)
            {
                return idValue;
            }
        }

        public AlertsTests()
        {
            // xUnit builds a new instance for each test, so the locator is registered again before
            // every one of them.
            ServiceLocator.AddService<ILiteralStringLocator>(new Texts());
        }

        /// <summary>
        /// Three alerts, of which the tests expect only the first two to come back; the third is
        /// named NOT_AN_ALERT.
        /// </summary>
        private const string Status =
            "<PrinterAlertsStatus><AlertCollection count=\"3\">" +
            "<Alert><FullName>/IDS/CARTRIDGES/INK_black_1/LOW</FullName><Severity>Warning</Severity><Name>LOW</Name></Alert>" +
            "<Alert><FullName>/COVERS/COVER_3/OPEN</FullName><Severity>Error</Severity><Name>OPEN</Name></Alert>" +
            "<Alert><FullName>/IDS/CARTRIDGES/INK_cyan_2/NOT_AN_ALERT</FullName><Severity>Warning</Severity><Name>NOT_AN_ALERT</Name></Alert>" +
            "</AlertCollection></PrinterAlertsStatus>";

        [Fact]
        public void AlertStatusDocumentGivesTheAlertsListed()
        {
            object[] result = SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml(null, Status);

            var notifications = (List<AlertNotification>)result[0];
            var alerts = (List<Alert>)result[1];
            // Both lists hold two items, so the third alert of the document gives neither an alert
            // nor a notification.
            Assert.Equal(2, alerts.Count);
            Assert.Equal(2, notifications.Count);

            Assert.Equal("cartridgeLow", alerts[0].Id);
            // Info is a text id here, because the locator gives each id back as its text.
            Assert.Equal("litTitleCartridgeLow", alerts[0].Info);
            Assert.Equal(Severity.Warning, alerts[0].Severity);
            Assert.Equal("CARTRIDGES", alerts[0].AlertType);
            Assert.Equal("Black", alerts[0].DescriptionName);

            Assert.Equal("closeDoorOrCover", alerts[1].Id);
            Assert.Equal(Severity.Error, alerts[1].Severity);
            Assert.Equal("frontWindow", alerts[1].DescriptionName);
        }

        [Fact]
        public void MalformedDocumentGivesNoAlerts()
        {
            // The document stops inside an Alert, and the parser is expected to give two empty
            // lists rather than throw.
            object[] result = SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml(null, "<PrinterAlertsStatus><AlertCollection count=\"1\"><Alert>");

            Assert.Empty((List<AlertNotification>)result[0]);
            Assert.Empty((List<Alert>)result[1]);
        }

        [Fact]
        public void StatusDocumentWithoutAnAlertCollectionGivesNoAlerts()
        {
            object[] result = SDK2PrinterAlertStatusXmlParser.GetPrinterAlertsStatusFromXml(null, "<PrinterAlertsStatus/>");

            Assert.Empty((List<AlertNotification>)result[0]);
            Assert.Empty((List<Alert>)result[1]);
        }

        [Fact]
        public void PrinterErrorWithoutADetailGivesANotification()
        {
            // The alert comes as a tuple of its name and the kind of detail, with null for the
            // other arguments the call takes.
            AlertNotification notification = AlertsMapping.Instance.AlertMappingTranslator(new System.Tuple<string, AlertDetailValue>("printerError", AlertDetailValue.PrinterStatus), null, Severity.Error, new Texts(), null);

            Assert.NotNull(notification);
        }
    }
}
