using System;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.DataAdaptors.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
  /// <summary>
  /// This class is a general class for SNMP and PML.
  /// </summary>
  public class SnmpPmlImpl : IDataAdaptor
  {
    #region Fields
    /// <summary>
    /// Fixed at construction; selects between the SNMP and PML reading paths in SnmpPmlUtility.
    /// </summary>
    bool m_isSnmp;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="isSnmp">indicate what kind of data source is for this instance</param>
    protected SnmpPmlImpl(bool isSnmp)
    {
     this.m_isSnmp = isSnmp;
    } 
    #endregion Constructors

    /// <summary>
    /// This property is for V1 SDA, Not Applicable here.
    /// </summary>
    public String Location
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


      		// Reached only after the null and empty checks, so those inputs keep their standard
      		// argument exceptions.
      		throw new LocationMeaningLessException();    
      #endregion input validation
      }
    }

    /// <summary>
    /// The adapter call this method to get a vaild XPath expression form the original data
    /// </summary>
    /// <param name="inputValue">Original data</param>
    /// <returns>XPath expression</returns>
    public String GetXpath(String inputValue)
    {
      #region validation
      ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
	 	if (null == inputValue)
	 		throw new ArgumentNullException(methodParaInfo[0].Name);
	 	if (0 == inputValue.Length)
	 		throw new ArgumentOutOfRangeException(methodParaInfo[0].Name);
      #endregion validation
      
	  // Input here is an OID, turned into the XPath form used by the generated document.
	  String returnXpath = SnmpPmlUtility.ConvertOid2XPath(inputValue);
      
      return returnXpath;
    }

    /// <summary>
    /// Get a list of XML nodes by using XPath expression
    /// </summary>
    /// <param name="rha">This RHA is using for MPS process</param>
    /// <param name="xPath">XPath expression</param>
    /// <param name="device">Device Object</param>
    /// <returns>XML Node List</returns>
    public XmlNodeList GetData(IRadarHostingApplicationFacade rha, String xPath, AtomDataType type, Device device)
    {
	// input validation, if the input is wrong, then the coder is wrong.
	ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
		if (rha == null)
			throw new ArgumentNullException(methodParaInfo[0].Name);

		if (xPath == null)
			throw new ArgumentNullException(methodParaInfo[1].Name);
		// Index 3 is device because the signature is rha, xPath, type, device; type is index 2.
		if (device == null)
			throw new ArgumentNullException(methodParaInfo[3].Name);
		if (xPath.Length == 0)
			throw new ArgumentOutOfRangeException(methodParaInfo[1].Name);
		   
		if (!Enum.IsDefined(typeof(AtomDataType), type))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);
		if ((type).Equals(AtomDataType.Unknown))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);

	    // Always true after the null check above; every device field listed must be non-empty.
	    if (device != null)
	    {
		    if (device.Id == null || device.Id.Length == 0) 
			    throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".id");
		    if (device.IdType.Equals(DeviceIdType.Unknown)) 
			    throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".IdType");
		    if (device.DeviceModel == null || device.DeviceModel.Length == 0) 
			    throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".DeviceModel");
		    if (device.FriendlyName == null || device.FriendlyName.Length == 0) 
			    throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".FriendlyName");
	    }
				
		// A fresh document is built on every call with no caching; false here versus true in
		// GetDocument is the only difference between the two calls.
		XmlDocument xmlDoc = SnmpPmlUtility.CreateXmlFromSNMPML(rha, xPath, type, device, false, m_isSnmp);
		
		// No namespace manager is passed, so xPath cannot use namespace prefixes.
		XmlNodeList xmlList = xmlDoc.SelectNodes(xPath);
		
		return xmlList;
    }

    /// <summary>
    /// Get a document from the data source
    /// </summary>
	/// <param name="rha">This RHA is using for MPS process</param>
	/// <param name="xPath">XPath expression</param>
	/// <param name="device">Device Object</param>
	/// <returns>XML Document string</returns>
    public String GetDocument(IRadarHostingApplicationFacade rha, String xPath, AtomDataType type, Device device)
    {
      // input validation, if the input is wrong, then the coder is wrong.
		ParameterInfo[] methodParaInfo = MethodBase.GetCurrentMethod().GetParameters();
		if (rha == null)
			throw new ArgumentNullException(methodParaInfo[0].Name);

		if (xPath == null)
			throw new ArgumentNullException(methodParaInfo[1].Name);
		if (device == null)
			throw new ArgumentNullException(methodParaInfo[3].Name);
		if (xPath.Length == 0)
			throw new ArgumentOutOfRangeException(methodParaInfo[1].Name);
		   
		if (!Enum.IsDefined(typeof(AtomDataType), type))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);
		if ((type).Equals(AtomDataType.Unknown))
			throw new ArgumentOutOfRangeException(methodParaInfo[2].Name);


	if (device != null)
	{
		if (device.Id == null || device.Id.Length == 0) 
			throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".id");
		if (device.IdType.Equals(DeviceIdType.Unknown)) 
			throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".IdType");
		if (device.DeviceModel == null || device.DeviceModel.Length == 0) 
			throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".DeviceModel");
		if (device.FriendlyName == null || device.FriendlyName.Length == 0) 
			throw new ArgumentOutOfRangeException(methodParaInfo[3].Name + ".FriendlyName");
	}

	// Passes true where GetData passes false, asking for the full document rather than the
	// query-limited one.
	XmlDocument xmlDoc = SnmpPmlUtility.CreateXmlFromSNMPML(rha, xPath, type, device, true, m_isSnmp);
	
	// OuterXml returns the whole document, including any XML declaration.
	return xmlDoc.OuterXml;
	
    }
  }
  /// <summary>
  /// This class is a PML adapter for the datasource of SDA.
  /// It enables you to use PML as the data source of SDA.
  /// </summary>
  public class Pml : SnmpPmlImpl
  {
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public Pml() : base(false)
    {
    }
    #endregion Constructors
  }
}
