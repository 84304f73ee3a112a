/*
 * Builds the catalogue request, which carries client settings and a from-date parameter. The
 * constructor validates and stores the inputs. The two render overrides then write XML through the
 * writer and element-name constants of the base Request: a ClientRequestSettings element with
 * Languages, an optional Models, OperatingSystems and Targets, each holding Value children,
 * followed by a Parameters element with FromDate. PreemptiveServer builds this object with the
 * date read from the cache and the pending metric events, then renders and sends it.
 */
using System;
using IXVEVO.ProactiveServices.Metrics;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
	/// <summary>
	/// Class that builds a request for a catalogue
	/// </summary>
	internal class RequestCatalogue:Request
	{
		private string m_operatingSystem;
		private string m_locale;
		private string m_printerModel;
		private string m_applicationName;
		private string m_fromDate;
		#region Constants
		private const string catalogueConstant = "catalogue";
		#endregion Constants

		#region Constructor
		/// <summary>
		/// fromDate must not be null but may be empty; printerModel may be null but not empty. The
		/// events are passed to the base constructor before any of these checks run.
		/// </summary>
		internal RequestCatalogue(string operatingSystem, string locale, string printerModel, string applicationName, string fromDate, MetricEventsCollection events):base(events)
		{
			if (operatingSystem == null)
				throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			if (locale == null)
				throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
			if (applicationName == null)
				throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);
			if (fromDate == null)
				throw new ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[4].Name);

			if (operatingSystem.Length==0)
				throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			if (locale.Length==0)
				throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
			if (printerModel!=null && printerModel.Length==0)
				throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[2].Name);
			if (applicationName.Length==0)
				throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[3].Name);

			this.m_operatingSystem = operatingSystem;
			this.m_locale = locale;
			this.m_printerModel = printerModel;
			this.m_applicationName = applicationName;
			this.m_fromDate = fromDate;
		}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Returns "catalogue" as the request type.
		/// </summary>
		internal override string RequestType
		{
			get
			{
				return catalogueConstant;
			}
		}
		#endregion Properties

		#region Protected Methods
		protected override bool RenderClientRequestSettings()
		{
			writer.WriteStartElement(REQ_ClientRequestSettings);

			writer.WriteStartElement(REQ_Languages);
			writer.WriteElementString(REQ_Value, m_locale);
			writer.WriteEndElement();

			// The Models element is left out when no printer model was given.
			if (!string.IsNullOrEmpty(this.m_printerModel))
			{
				writer.WriteStartElement(REQ_Models);
				writer.WriteElementString(REQ_Value, m_printerModel);
				// A specific model also asks for entries for all models: "X" yields the Values X
				// and ALL, while "ALL" or "NONE" yields only itself.
				if ((this.m_printerModel != "NONE") && (this.m_printerModel != "ALL"))
					writer.WriteElementString(REQ_Value, "ALL");
				writer.WriteEndElement();
			}

			writer.WriteStartElement(REQ_OperatingSystems);
			writer.WriteElementString(REQ_Value, m_operatingSystem);
			writer.WriteEndElement();

			writer.WriteStartElement(REQ_Targets);
			writer.WriteElementString(REQ_Value, m_applicationName);
			writer.WriteEndElement();

			// Closes ClientRequestSettings, which was opened at the start of this method.
			writer.WriteEndElement();
			return true;
		}

		protected override bool RenderParameters()
		{
			writer.WriteStartElement(REQ_Parameters);
			writer.WriteElementString(REQ_FromDate,m_fromDate);
			writer.WriteEndElement();
			
			return true;
		}
		#endregion Protected
	}
}
