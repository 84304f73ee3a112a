namespace IXVEVO.ProactiveServices.Session {
using IXVEVO.ProactiveServices.Ccl.DataFile;





// *****************************************************************************
//
//      The DisabledSolutionsFileContent class holds the UUID and path 
//      of the disabled solutions data file.
//
// ***************************************************************************** 
internal class DisabledSolutionsFileContent : DataFileContent {
  //
  // Constants
  //
  internal const string UUIDConstant = "{F3778731-750C-4164-B869-48B32E0BCDCA}";



  
  //
  // Constructors
  //
  internal DisabledSolutionsFileContent(string applicationName) : base(DisabledSolutionsFileContent.UUIDConstant) {
    // The file location depends on the application name, so each application keeps its own
    // disabled solutions file under the same UUID.
    DisabledSolutionsPath sp = new DisabledSolutionsPath(applicationName);
    this.PathToFile = sp.Path;
  }
}
}
