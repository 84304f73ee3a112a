/*
 * Builds the full path of the disabled solutions data file for one application. The constructor
 * checks the name, formats it into the file name pattern and has DataFilePath append that file
 * name, and Path returns the stored result. DisabledSolutionsFileContent creates one of these and
 * copies Path into its PathToFile.
 */
namespace IXVEVO.ProactiveServices.Session {

using System;
using System.Reflection;
using System.Globalization;
using IXVEVO.ProactiveServices.Ccl.DataFile;



  
// *****************************************************************************
//
//      The DisabledSolutionsPath class holds the path to the disabled solutions data file.
//
// ***************************************************************************** 
internal class DisabledSolutionsPath {
  //-------------------------------------------------------------------------
  //                                 CONSTANTS
  //-------------------------------------------------------------------------

  internal const string FileNameFormatConstant = "welmenex.{0}";



  //-------------------------------------------------------------------------
  //                                 FIELDS
  //-------------------------------------------------------------------------

  private string path;




  //-------------------------------------------------------------------------
  //                              CONSTRUCTORS
  //-------------------------------------------------------------------------

  internal DisabledSolutionsPath(string applicationName) {
    // Parameter metadata is read by reflection so the exceptions carry the declared parameter
    // name; parameters[0] is applicationName.
    ParameterInfo[] parameters = MethodInfo.GetCurrentMethod().GetParameters();
    // The null check has to come before the Length check, or an empty-name test on null would
    // throw NullReferenceException instead.
    if (applicationName == null) {
      throw new ArgumentNullException(parameters[0].Name);
    }
    if (applicationName.Length == 0) {
      // An empty name is rejected, so the format placeholder is never filled with nothing.
      throw new ArgumentOutOfRangeException(parameters[0].Name);
    }
    // The name is formatted with the invariant culture, so for an application named App the file
    // name is welmenex.App on any machine locale.
    string fileName = string.Format(CultureInfo.InvariantCulture, DisabledSolutionsPath.FileNameFormatConstant, applicationName);
    DataFilePath dataFilePath = new DataFilePath();
    // The path is computed once here; the Path getter only returns it, so it always reflects the
    // name given at construction.
    this.path = dataFilePath.Append(fileName, true);
  }


  //-------------------------------------------------------------------------
  //                             PROPERTIES
  //-------------------------------------------------------------------------

  internal string Path {
    get {
      return this.path;
    }
  }
}
}
