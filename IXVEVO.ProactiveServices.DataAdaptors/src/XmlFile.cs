using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Net;
using System.Reflection;

using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// This class is a raw XML file/document adapter for the datasource of SDA.
    /// It enables you to use an XML file as the data source of SDA.
    /// </summary>
    public class XmlFile : IDataAdaptor
    {
      #region Fields
      /// <summary>
      /// This field stores the full path of the XML file. It is set value by the propery Location.
      /// </summary>
      protected string xmlFileName;
      
      /// <summary>
      /// These record whether the XML file has been loaded or not. If the XML file is load,
      /// this value is equal to true, and otherwise, it is false.
      /// </summary>
      protected bool isXmlDocLoaded;
      
      /// <summary>
      /// This field object contains the XML file in a document object.
      /// </summary>
      protected XmlDocument xmlDoc;

      #endregion Fields

    /// <summary>
    /// Use this method to get/set the full path of the XML file which stores the data source or set the Uri to get the data from network.
    /// </summary>
    public virtual string Location
    {
        get
        {
            return xmlFileName;
        }
        set
        {
            #region input validation
            
            ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
      			if (null == value)
      				throw new ArgumentNullException(methodParaInfo[0].Name);
      			if (0 == value.Length)
      				throw new ArgumentOutOfRangeException(methodParaInfo[0].Name);
      			try
      			{
      			    Uri uriLocation = new Uri(value);
      			    // The string prefix check keeps file locations to explicit file: URIs; new Uri
      			    // also accepts a bare absolute path like C:\data\dev.xml with scheme file,
      			    // which this rejects.
      			    if ((Uri.UriSchemeFile == uriLocation.Scheme && value.StartsWith(Uri.UriSchemeFile))
      			    || Uri.UriSchemeFtp == uriLocation.Scheme
      			    || Uri.UriSchemeHttp == uriLocation.Scheme
      			    || Uri.UriSchemeHttps == uriLocation.Scheme
      			   )
      			   {            
      			     xmlFileName = value;
      			     // Changing the location drops the cached document so the next LoadDocument
      			     // reads from the new source instead of returning stale data.
      			     if (isXmlDocLoaded == true)
      			     {
      			       xmlDoc = null;
      			       isXmlDocLoaded = false;
      			     }
      				
      			   }
      			   else
      				throw new ArgumentOutOfRangeException("Location.value", "Only file, ftp, http, and https are supported!");
      			}
      			catch (UriFormatException exc)
      			{
      				// Any string Uri cannot parse is reported as out of range rather than a format
      				// error, so callers only need to handle one exception type for a bad location.
      				throw new ArgumentOutOfRangeException("Only file, ftp, http, and https are supported!",
      					exc);
      			}
            #endregion input validation
        } // set
    }

    /// <summary>
    /// The adapter call this method to get a valid XPath expression form the original data
    /// </summary>
    /// <param name="inputValue">Original data</param>
    /// <returns>String, the XPath expression</returns>
    public String GetXpath(String inputValue)
    {
      #region validation
      ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
	 	if (null == inputValue)
	 		throw new ArgumentNullException(methodParaInfo[0].Name);
	 	if (0 == inputValue.Length)
	 		throw new ArgumentOutOfRangeException(methodParaInfo[0].Name);
      #endregion validation
      // A raw XML source has no native address form to translate, so any non-empty input ends in
      // this exception once it passes validation.
      throw new MeaninglessXPathTranslationException();
    } // GetXpath

  
    /// <summary>
    /// Get a list of XML nodes by using XPath expression
    /// </summary>
    /// <param name="rha">This RHA is using for MPS process</param>
    /// <param name="xPath">XPath expression</param>
    /// <param name="type">What kind of Data Source it retrieved from</param>
    /// <param name="device">Device Object</param>
    /// <returns>XML Node List</returns>
    public XmlNodeList GetData(IRadarHostingApplicationFacade rha, String xPath, AtomDataType type, Device device)
    {
	// input validation, if the input is wrong, then the coder is wrong.
	ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
		if (xPath == null)
			throw new ArgumentNullException(methodParaInfo[1].Name);
		if (xPath.Length == 0)
			throw new ArgumentOutOfRangeException(methodParaInfo[1].Name);
		   
		// Enum.IsDefined rejects integer values cast into the enum that have no named member;
		// Unknown is named, so it needs its own check below.
		if (!Enum.IsDefined(typeof(AtomDataType), type))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);
		if ((type).Equals(AtomDataType.Unknown))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);

	XmlNamespaceManager nsMgr = null;
	XmlNodeList returnXmlList = null;
	try
	{
		// Loading must come first because the namespace manager is built from the loaded
		// document's namespaces.
		this.LoadDocument(rha, xPath, device);
		
		// ref http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconadditionalxpathsupportforxmlnamespacescomprehensivecode.asp	
		nsMgr = MiscellaneousFunctions.GetNamespacesInDoc(xmlDoc);		
	      
		//verify if xpath is valid and reveal an XPathException if not.  p2m service/task doesn't display XPathException in 
		//P2MServicesDiag.txt file. So call LimitedXPathParser here.
		LimitedXPathParser xpathParser = new LimitedXPathParser();		      
		// Runs before SelectNodes so an invalid expression surfaces as an XPathException here,
		// which is rewrapped below.
		xpathParser.CheckInvalidXPath(xPath, nsMgr);
		
		returnXmlList = xmlDoc.SelectNodes(xPath, nsMgr); // Lookup the results if we have a successful connection.
	}
	catch (XPathException xpe)
	{
		// Callers see only InvalidXPathException; the original XPathException is kept as the inner
		// exception.
		throw new InvalidXPathException(xpe.Message, xpe);
	}
	return returnXmlList;
    } // GetData


    /// <summary>
    /// This method gets a full XML document.
    /// Note: a full document origin from a device.
	/// </summary>
	/// <param name="rha">This RHA is using for MPS process</param>
	/// <param name="xPath">XPath expression</param>
	/// <param name="type">What kind of Data Source it retrieved from</param>
	/// <param name="device">Device Object</param>
	/// <returns>XML Document</returns>
    public String GetDocument(IRadarHostingApplicationFacade rha, String xPath, AtomDataType type, Device device)
    {
      // The node list is discarded; the call is made for its validation and for loading xmlDoc as
      // a side effect.
      this.GetData(rha, xPath, type, device);
      // InnerXml of a document excludes nothing at the top level, so this is the whole loaded
      // document as text.
      return this.xmlDoc.InnerXml;
    }

    /// <summary>
    /// Load XML document from a XML file
    /// </summary>
    /// <param name="rha">This RHA is using for MPS process</param>
    /// <param name="xPath">XPath expression</param>
    /// <param name="device">Device Object</param>
  	public virtual void LoadDocument(IRadarHostingApplicationFacade rha, String xPath, Device device)
	{
		// input validation, if the input is wrong, then the coder is wrong.
		ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
			if (xPath == null)
				throw new ArgumentNullException(methodParaInfo[1].Name);
			if (xPath.Length == 0)
				throw new ArgumentOutOfRangeException(methodParaInfo[1].Name);
		   
		// Location must be set before any load; the field starts null, so a fresh instance always
		// fails here.
		if (String.IsNullOrEmpty(xmlFileName))
			throw new LocationNotSetException(null, null, GetType().Name);    

		try 
		{
			// The document is read once and reused by later calls until Location is set again.
			if (this.isXmlDocLoaded == false)
			{		
				this.xmlDoc = new XmlDocument();
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// Ignore skips the DOCTYPE instead of throwing, so documents that carry a DTD
				// still load, but entities it declares are not expanded.
				readerSettings.DtdProcessing = DtdProcessing.Ignore;
				using (XmlReader reader = XmlReader.Create(this.xmlFileName, readerSettings))
				{
                this.xmlDoc.Load(reader); 
				}
				// Set only after a successful Load, so a failed read leaves the flag false and the
				// next call retries.
				this.isXmlDocLoaded = true;
			}
		}
		catch (XmlException xmle)
		{
			// All four catch blocks map read failures to ErrorGettingDataException so callers
			// handle one type regardless of file or network source.
			throw new ErrorGettingDataException(xmle.Message, xmle);
		}
		catch (DirectoryNotFoundException directoryEx)
		{
			throw new ErrorGettingDataException(directoryEx.Message, directoryEx);
		}
		catch (FileNotFoundException fileEx)
		{
			throw new ErrorGettingDataException(fileEx.Message, fileEx);
		}
		catch (WebException webEx)
		{
			throw new ErrorGettingDataException(webEx.Message, webEx);
		}
	} // LoadDocument
  }

  /// <summary>
  /// This class is a raw device ticket (XML format) adapter for the datasource of SDA.
  /// It enables you to use a device ticket as the data source of SDA.
  /// </summary>
  public class DeviceTicket : XmlFile
  {
    #region Fields
    /// <summary>
    /// Starts null, so the first call with any device always loads a ticket.
    /// </summary>
    private string m_lastId; // if the last Id is same as the current device id, the doc will not load again
    #endregion Fields

	  /// <summary>
	  /// This property is for V1 SDA, Not Applicable here.
	  /// </summary>
    public override string Location
    {
      get
      {
	      throw new LocationMeaningLessException();
      }
      set
      {
      #region input validation
      
      ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
      	if (null == value)
      			throw new ArgumentNullException(methodParaInfo[0].Name);
      	if (0 == value.Length)
      			throw new ArgumentOutOfRangeException(methodParaInfo[0].Name);


      		// Reached only after the null and empty checks, so null still throws
      		// ArgumentNullException and empty still throws ArgumentOutOfRangeException.
      		throw new LocationMeaningLessException();    
      #endregion input validation
      }
    }

	/// <summary>
	/// This method Load a specific XML file according to specific device into xmlDoc.
	/// </summary>
	public override void LoadDocument(IRadarHostingApplicationFacade rha, string xPath, Device device)
	{
		// input validation, if the input is wrong, then the coder is wrong.
		ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
			if (rha == null)
				throw new ArgumentNullException(methodParaInfo[0].Name);
			if (xPath == null)
				throw new ArgumentNullException(methodParaInfo[1].Name);
			if (device == null)
				throw new ArgumentNullException(methodParaInfo[2].Name);
			if (xPath.Length == 0)
				throw new ArgumentOutOfRangeException(methodParaInfo[1].Name);
			// Always true here because null was rejected above; the device fields are each
			// required to be present.
			if (device != null)
			{
				if (device.Id == null || device.Id.Length == 0) 
					throw new ArgumentOutOfRangeException(methodParaInfo[2].Name + ".id");
				if (device.IdType.Equals(DeviceIdType.Unknown)) 
					throw new ArgumentOutOfRangeException(methodParaInfo[2].Name + ".IdType");
				if (device.DeviceModel == null || device.DeviceModel.Length == 0) 
					throw new ArgumentOutOfRangeException(methodParaInfo[2].Name + ".DeviceModel");
				if (device.FriendlyName == null || device.FriendlyName.Length == 0) 
					throw new ArgumentOutOfRangeException(methodParaInfo[2].Name + ".FriendlyName");
			}				
		
		try
		{
			if (this.xmlDoc == null)
			{
			    this.xmlDoc = new XmlDocument();
			}
			// Clearing the resolver stops LoadXml from fetching any external resources the ticket
			// text refers to.
			this.xmlDoc.XmlResolver = null;
			// Caches by device id only: a second call for the same device reuses the loaded ticket
			// even if the ticket type or ticket content differs.
			if (this.m_lastId != device.Id)
			{
			    // m_lastId is cleared before fetching, so if fetching or parsing throws, the next
			    // call for any device retries the load.
			    this.m_lastId = null;
			    this.xmlDoc.LoadXml(rha.DeviceTicketGet(this.GetTicketType(), device));
			    this.m_lastId = device.Id;
			}
		}
		catch (XmlException exc)
		{
			throw new ErrorGettingDataException(exc.Message, exc);
		}
		catch (RhaErrorGettingDataException rhaEx)
		{
			throw new ErrorGettingDataException(rhaEx.Message, rhaEx);
		}
	} // LoadDocument
    /// <summary>
    /// Get the ticket type
    /// </summary>
    /// <returns>device ticket type</returns>
    protected internal virtual DeviceTicketType GetTicketType()
    {
      // Subclasses override this to fetch a different ticket kind through the same load path.
      return DeviceTicketType.Device;
    }
  }

  /// <summary>
  /// This class is a raw XDM ticket (XML format) adapter for the datasource of SDA.
  /// It enables you to use an XDM ticket as the data source of SDA.
  /// </summary>
  public class Xdm : DeviceTicket
  {
    /// <summary>
    /// Get the ticket type
    /// </summary>
    /// <returns>device ticket type</returns>
    protected internal override DeviceTicketType GetTicketType()
    {
      // Everything else, including the id cache, is inherited from DeviceTicket.
      return DeviceTicketType.Xdm;
    }
  }
}
