using System.Xml;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    /// <summary>
    /// Can't apply Doxygen doc comment on interface member due to Doxygen limitations with Interface member
    /// documentation and completion page does not show list of IDataAdaptor methods.
    /// Refer to Interface member document in IXVEVO.ProactiveServices.Solutions.SolutionObjectModel to get more 
    /// information about this interface.
    /// </summary>
    public interface IDataAdaptor
    {
        #region Interface property/methods definition
        /// <summary>
        /// Contract shared by all data adaptors; an adaptor may throw when a member has no meaning
        /// for it, as Wmi does for Location and GetXpath.
        /// </summary>
        string Location {get;set;}
        string GetXpath(string inputValue);
        XmlNodeList GetData(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device);
        string GetDocument(IRadarHostingApplicationFacade rha, string xPath, AtomDataType type, Device device);
        #endregion
    }
}
