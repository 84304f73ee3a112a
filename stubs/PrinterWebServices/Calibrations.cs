// Stand-in for the printer's calibrations (remote management) SOAP service: starts a calibration
// or a profiling of a paper, reports its steps as it is polled, and cancels it. A finished
// calibration is written to the paper in media.xml.
namespace PrinterWebServices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Answers the calibration calls. Each status request moves the running operation one step on.
    /// </summary>
    public sealed class Calibrations
    {
        public static readonly XNamespace Rm = "http://www.bpo.example/RemoteManagement";

        private static readonly string[] CalibrationSteps = { "STARTING", "PRINTING", "DRYING", "SCANNING", "CALCULATING", "FINISHED" };

        private static readonly Dictionary<string, string[]> ProfilingSteps = new Dictionary<string, string[]>
        {
            { "PRINTONLY", new[] { "STARTING", "PREPARINGTOPRINT", "PRINTING", "DRYING", "FINISHED" } },
            { "SCANONLY", new[] { "STARTING", "PREPARINGTOSCAN", "SCANNING", "CALCULATING", "FINISHED" } },
            { "PRINTANDSCAN", new[] { "STARTING", "PREPARINGTOPRINT", "PRINTING", "DRYING", "PREPARINGTOSCAN", "SCANNING", "CALCULATING", "FINISHED" } },
        };

        private readonly MediaStore store;
        private readonly Dictionary<int, Operation> operations = new Dictionary<int, Operation>();
        private int lastOperationId;

        public Calibrations(MediaStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Answers a request body, or returns null when the request is not a calibrations call.
        /// </summary>
        public XElement Answer(XElement request)
        {
            if (request.Name.Namespace != Rm)
            {
                return null;
            }

            var response = new XElement(Rm + request.Name.LocalName.Replace("-REQUEST", "-RESPONSE"));
            string outcome;
            switch (request.Name.LocalName)
            {
                case "NEW-CALIBRATION-REQUEST":
                    outcome = this.Start(Value(request, "MediumId"), "ScanningSupported", CalibrationSteps, true, response);
                    break;
                case "NEW-PROFILE-REQUEST":
                    string[] steps;
                    if (!ProfilingSteps.TryGetValue((string)request.Attribute("workflowKind") ?? "PRINTANDSCAN", out steps))
                    {
                        outcome = "ERRORINPARAMS";
                        break;
                    }

                    outcome = this.Start(Value(request, "MediumId"), "ProfilingSupported", steps, false, response);
                    break;
                case "GET-STATUS-REQUEST":
                    outcome = this.GetStatus(Value(request, "operationId"), response);
                    break;
                case "CANCEL-REQUEST":
                    outcome = this.Cancel(Value(request, "operationId"));
                    break;
                default:
                    throw new SoapFault("soap:Client", "Unknown calibrations operation " + request.Name.LocalName);
            }

            response.SetAttributeValue("outcome", outcome);
            return response;
        }

        private string Start(string mediumId, string supportedBy, string[] steps, bool calibration, XElement response)
        {
            if (this.operations.Values.Any(o => !o.Ended))
            {
                return "PRINTERBUSY";
            }

            XElement medium = MediaStore.Find(this.store.Load(), mediumId);
            if (medium == null)
            {
                return "UNDEFINEDMEDIUM";
            }

            if (!MediaStore.Fixed(medium, supportedBy))
            {
                return "INVALIDMEDIUM";
            }

            int id = ++this.lastOperationId;
            this.operations[id] = new Operation { MediumId = mediumId, Steps = steps, Calibration = calibration };
            response.Add(new XElement(Rm + "operationId", id));
            return "OK";
        }

        private string GetStatus(string operationId, XElement response)
        {
            Operation operation = this.Find(operationId);
            if (operation == null)
            {
                return "UNKNOWNOPERATION";
            }

            string process;
            int percent;
            if (operation.Canceled)
            {
                process = "CANCELED";
                percent = 100;
            }
            else
            {
                process = operation.Steps[operation.Step];
                percent = operation.Step * 100 / (operation.Steps.Length - 1);
                if (process == "FINISHED" && operation.Calibration && !operation.Finished)
                {
                    XDocument media = this.store.Load();
                    XElement medium = MediaStore.Find(media, operation.MediumId);
                    if (medium != null)
                    {
                        medium.Elements(MediaStore.Eo + "Calibration").Remove();
                        (medium.Elements(MediaStore.Eo + "Properties").First()).AddAfterSelf(new XElement(
                            MediaStore.Eo + "Calibration",
                            new XAttribute("date", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                            new XAttribute("obsolete", "false")));
                        this.store.Save(media);
                    }

                }

                operation.Finished = process == "FINISHED";

                if (operation.Step < operation.Steps.Length - 1)
                {
                    operation.Step++;
                }
            }

            response.Add(
                new XElement(Rm + "process", process),
                new XElement(Rm + "percent", percent),
                new XElement(Rm + "detail", "NONE"),
                new XElement(Rm + "showToUser", "true"));
            return "OK";
        }

        private string Cancel(string operationId)
        {
            Operation operation = this.Find(operationId);
            if (operation == null)
            {
                return "UNKNOWNOPERATION";
            }

            if (!operation.Ended)
            {
                operation.Canceled = true;
            }

            return "OK";
        }

        private Operation Find(string operationId)
        {
            int id;
            Operation operation;
            return int.TryParse(operationId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && this.operations.TryGetValue(id, out operation) ? operation : null;
        }

        private static string Value(XElement parent, string localName)
        {
            XElement child = parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
            return child == null ? null : child.Value;
        }

        private sealed class Operation
        {
            public string MediumId;
            public string[] Steps;
            public bool Calibration;
            public int Step;
            public bool Canceled;
            public bool Finished;

            public bool Ended
            {
                get { return this.Canceled || this.Finished; }
            }
        }
    }
}
