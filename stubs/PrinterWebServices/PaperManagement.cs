// Stand-in for the printer's paper management SOAP service (the PM 4.0 and PM 4.7 calls are the
// same on the wire): papers, their properties and their ICC profiles, kept in the data folder.
namespace PrinterWebServices
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Answers the paper management calls.
    /// </summary>
    public sealed class PaperManagement
    {
        public static readonly XNamespace Pm = "http://www.bpo.hp.com/PaperManagement";

        private static readonly XNamespace Eo = MediaStore.Eo;

        private readonly MediaStore store;

        public PaperManagement(MediaStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Answers a request body, or returns null when the request is not a paper management call.
        /// </summary>
        public XElement Answer(XElement request)
        {
            if (request.Name.Namespace != Pm)
            {
                return null;
            }

            XDocument media = this.store.Load();
            var response = new XElement(Pm + request.Name.LocalName.Replace("-REQUEST", "-RESPONSE"));
            string outcome;
            switch (request.Name.LocalName)
            {
                case "GET-MEDIUM-LIST-REQUEST":
                    response.Add(new XElement(Pm + "MediumList", MediaStore.Media(media).Select(m => MediaStore.Sent(m, Eo + "Medium"))));
                    outcome = "OK";
                    break;
                case "GET-MEDIUM-CATEGORY-LIST-REQUEST":
                    response.Add(MediaStore.Media(media).Select(m => m.Element(Eo + "CategoryLocalization"))
                        .GroupBy(c => (string)c.Element(Eo + "Name")).Select(g => MediaStore.Sent(g.First(), Pm + "Category")));
                    outcome = "OK";
                    break;
                case "GET-MEDIUM-LIST-VERSION-REQUEST":
                    response.Add(new XElement(Pm + "Version", (string)media.Root.Attribute("version")));
                    outcome = "OK";
                    break;
                case "SET-MEDIUM-PROPERTIES-REQUEST":
                    outcome = this.SetMediumProperties(media, Value(request, "MediumId"), Child(request, "Properties"));
                    break;
                case "SET-DEFAULT-PAPER-PRESET-REQUEST":
                    outcome = this.SetDefaultPaperPreset(media, Value(request, "MediumId"));
                    break;
                case "NEW-CUSTOM-MEDIUM-REQUEST":
                    outcome = this.NewCustomMedium(media, request, response);
                    break;
                case "DELETE-CUSTOM-MEDIUM-REQUEST":
                    outcome = this.DeleteCustomMedium(media, Value(request, "MediumId"));
                    break;
                case "GET-PROFILE-REQUEST":
                    outcome = this.GetProfile(media, Value(request, "MediumId"), Gloss(Child(request, "Key")), response);
                    break;
                case "SET-PROFILE-REQUEST":
                    outcome = this.SetProfile(media, request);
                    break;
                case "DELETE-PROFILE-REQUEST":
                    outcome = this.DeleteProfile(media, Value(request, "MediumId"), Gloss(Child(request, "Key")));
                    break;
                default:
                    throw new SoapFault("soap:Client", "Unknown paper management operation " + request.Name.LocalName);
            }

            response.SetAttributeValue("outcome", outcome);
            return response;
        }

        private string SetMediumProperties(XDocument media, string mediumId, XElement properties)
        {
            XElement medium = MediaStore.Find(media, mediumId);
            if (medium == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            if (properties == null)
            {
                return "ERROR-IN-PARAMS";
            }

            XElement variable = medium.Element(Eo + "Properties").Element(Eo + "Variable");
            if (medium.Element(MediaStore.Own + "FactoryVariable") == null)
            {
                medium.Add(new XElement(MediaStore.Own + "FactoryVariable", variable.Elements()));
            }

            // Only the properties sent are changed; the others keep their values.
            foreach (XElement property in properties.Elements())
            {
                XElement kept = variable.Element(property.Name);
                if (kept == null)
                {
                    variable.Add(new XElement(property));
                }
                else
                {
                    kept.Value = property.Value;
                }
            }

            this.Changed(media, medium);
            return "OK";
        }

        private string SetDefaultPaperPreset(XDocument media, string mediumId)
        {
            XElement medium = MediaStore.Find(media, mediumId);
            if (medium == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            XElement factory = medium.Element(MediaStore.Own + "FactoryVariable");
            if (factory != null)
            {
                medium.Element(Eo + "Properties").Element(Eo + "Variable").ReplaceNodes(factory.Elements());
                factory.Remove();
                this.Changed(media, medium);
            }

            return "OK";
        }

        private string NewCustomMedium(XDocument media, XElement request, XElement response)
        {
            XElement donor = MediaStore.Find(media, (string)request.Attribute("donorId"));
            if (donor == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            XElement localization = Child(request, "Localizations");
            string name = localization == null ? null : (string)localization.Elements().FirstOrDefault(e => e.Name.LocalName == "Name");
            if (string.IsNullOrEmpty(name))
            {
                return "MISSING-MEDIUM-NAME";
            }

            if (MediaStore.Media(media).Any(m => (string)m.Element(Eo + "Localization").Element(Eo + "Name") == name))
            {
                return "MEDIUM-ALREADY-EXISTS";
            }

            int number = 1;
            while (MediaStore.Find(media, "CUSTOM-" + number) != null)
            {
                number++;
            }

            // The new preset copies the donor's properties, profiling tickets and profiles, under
            // its own id and name, with no calibration.
            var medium = new XElement(donor);
            medium.Elements().Where(e => e.Name.Namespace == MediaStore.Own || e.Name == Eo + "Calibration" || e.Name == Eo + "DonorId").Remove();
            medium.Element(Eo + "MediumId").Value = "CUSTOM-" + number;
            foreach (string gloss in new[] { "OFF", "FULLPAGE", "INKAREA" })
            {
                byte[] profile = this.store.ReadProfile((string)donor.Element(Eo + "MediumId"), gloss);
                if (profile != null)
                {
                    this.store.WriteProfile("CUSTOM-" + number, gloss, profile);
                }
            }

            medium.Element(Eo + "Localization").ReplaceWith(new XElement(Eo + "Localization", localization.Attributes(), new XElement(Eo + "Name", name)));
            medium.Element(Eo + "Version").AddAfterSelf(new XElement(Eo + "DonorId", (string)donor.Element(Eo + "MediumId")));
            medium.Element(Eo + "Visible").Value = "true";
            medium.Element(Eo + "Locked").Value = "false";
            media.Root.Add(medium);
            this.store.Save(media);

            response.Add(MediaStore.Sent(medium, Pm + "Medium"));
            return "OK";
        }

        private string DeleteCustomMedium(XDocument media, string mediumId)
        {
            XElement medium = MediaStore.Find(media, mediumId);
            if (medium == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            // Only presets created from a donor can be deleted.
            if (string.IsNullOrEmpty((string)medium.Element(Eo + "DonorId")))
            {
                return "MEDIUM-CANNOT-BE-DELETED";
            }

            foreach (string gloss in new[] { "OFF", "FULLPAGE", "INKAREA" })
            {
                this.store.DeleteProfile(mediumId, gloss);
            }

            medium.Remove();
            this.store.Save(media);
            return "OK";
        }

        private string GetProfile(XDocument media, string mediumId, string gloss, XElement response)
        {
            if (MediaStore.Find(media, mediumId) == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            byte[] contents = this.store.ReadProfile(mediumId, gloss);
            if (contents == null)
            {
                return "PROFILE-DOESNT-EXIST";
            }

            response.Add(new XElement(Pm + "ProfileContents", Convert.ToBase64String(contents)));
            return "OK";
        }

        private string SetProfile(XDocument media, XElement request)
        {
            string mediumId = Value(request, "MediumId");
            XElement medium = MediaStore.Find(media, mediumId);
            if (medium == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            XElement ticket = Child(request, "ProfilingTicket");
            string contents = Value(request, "ProfileContents");
            if (ticket == null || string.IsNullOrEmpty(contents))
            {
                return "ERROR-IN-PARAMS";
            }

            string gloss = Gloss(ticket.Elements().FirstOrDefault(e => e.Name.LocalName == "Key"));
            this.store.WriteProfile(mediumId, gloss, Convert.FromBase64String(contents));

            // The medium keeps one ticket per gloss enhancer setting: the new one replaces the old.
            Tickets(medium).Elements(Eo + "ProfilingTicket").Where(t => Gloss(t.Element(Eo + "Key")) == gloss).Remove();
            var kept = new XElement(Eo + "ProfilingTicket", ticket.Attributes().Where(a => a.Name != "uuid"), ticket.Nodes());
            kept.SetAttributeValue("uuid", Guid.NewGuid().ToString());
            Tickets(medium).Add(kept);
            this.Changed(media, medium);
            return "OK";
        }

        private string DeleteProfile(XDocument media, string mediumId, string gloss)
        {
            XElement medium = MediaStore.Find(media, mediumId);
            if (medium == null)
            {
                return "MEDIUM-DOESNT-EXIST";
            }

            if (!this.store.DeleteProfile(mediumId, gloss))
            {
                return "PROFILE-DOESNT-EXIST";
            }

            Tickets(medium).Elements(Eo + "ProfilingTicket").Where(t => Gloss(t.Element(Eo + "Key")) == gloss).Remove();
            this.Changed(media, medium);
            return "OK";
        }

        /// <summary>
        /// Raises the medium's own version and saves the list (which raises the list version).
        /// </summary>
        private void Changed(XDocument media, XElement medium)
        {
            XElement version = medium.Element(Eo + "Version");
            int number;
            version.Value = (int.TryParse(version.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number + 1 : 1).ToString(CultureInfo.InvariantCulture);
            this.store.Save(media);
        }

        /// <summary>
        /// The medium's list of profiling tickets, made when it has none.
        /// </summary>
        private static XElement Tickets(XElement medium)
        {
            XElement tickets = medium.Element(Eo + "ProfilingTickets");
            if (tickets == null)
            {
                tickets = new XElement(Eo + "ProfilingTickets");
                medium.Element(Eo + "Version").AddBeforeSelf(tickets);
            }

            return tickets;
        }

        private static XElement Child(XElement parent, string localName)
        {
            return parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        private static string Value(XElement parent, string localName)
        {
            XElement child = Child(parent, localName);
            return child == null ? null : child.Value;
        }

        private static string Gloss(XElement key)
        {
            return MediaStore.Gloss(key == null ? null : Value(key, "GlossEnhancer"));
        }
    }
}
