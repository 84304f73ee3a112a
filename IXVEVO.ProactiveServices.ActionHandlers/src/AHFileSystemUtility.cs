using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Tool class is used by ActionHandlers that provides common method for file system interactions.
    /// </summary>
    class AHFileSystemUtility
    {
        #region data structures and const
        // HResult of an IOException raised when the disk is full: 0x80070070 (ERROR_DISK_FULL)
        internal const int ErrorDiskFullHResult = -2147024784;

        // enum all the file system object type
        internal enum ObjectType
        {
            /// <summary>
            /// Single and multi variants differ only in how the destination path is built: Multi*
            /// append the source name to the destination folder.
            /// </summary>
            File = 0,     
            Directory = 1,
            URLLink =2,
            PayLoad=3,
            MultiFiles=4,
            MultiDirectories=5
        }

        /// <summary>
        /// These strings are compared by value in EnumSourceFiles to decide whether web sources are
        /// allowed.
        /// </summary>
        internal struct AHFileSystemType
        {
            internal const string CopyFile = "CopyFile";
            internal const string MoveFile = "MoveFile";
            internal const string DeleteFile = "DeleteFile";          
        }

        // Define the 01(DeleteFile) ah delete file options 
        internal struct FileDeleteOption
        {
            internal const string SendToRecycleBin = "SendToRecycleBin";
            internal const string DeletePermanently = "DeletePermanently";
        }

        // store file system object info
        internal struct FileSystemObjectEnumStruct
        {
            /// <summary>
            /// This holds a destination local path for copy, or one of the FileDeleteOption strings
            /// for delete.
            /// </summary>
            internal string DestPathOrDeleteOption;
            /// <summary>
            /// The keys are full paths, or the payload text. A duplicate key makes Dictionary.Add
            /// throw ArgumentException, for example when the same source is listed twice for
            /// delete.
            /// </summary>
            internal Dictionary<string,ObjectType> FileSystemObjectList;
        }

        // store file path info
        internal struct FilePathStruct
        {
            internal String fileParentDir;
            internal String filePattern;
        }
        #endregion data structures and const

        /// <summary>
        /// whether or not source is file , if yes , put the file to object list , otherwise , search the pattern file and put them to the object list
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <param name="fods"></param>
        private static void EnumSourceFiles(string sourceValue, ref FileSystemObjectEnumStruct fods, string FileSystemAHType)
        {
            try
            {
                Uri sourceUri = new Uri(sourceValue);

                if (sourceUri.Scheme == Uri.UriSchemeFile)
                {
                    if (!sourceValue.Trim().StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new ParameterInvalidException("Source of File type should start with \"file://\"!", null
                            , ActionParameterInternalName.Source, sourceValue);
                    }
                    #region source is file
                    // The local path is parsed again as a URI inside ParseFilePath.
                    FilePathStruct filePath = ParseFilePath(sourceUri.LocalPath);
                    // if file path does not contain wildcards,
                    if (String.IsNullOrEmpty(filePath.filePattern))
                    {
                        // Without wildcards, fileParentDir holds the whole path with "/"
                        // separators, so fi tests the path as a file, while di tests the original
                        // path as a directory.
                        FileInfo fi = new FileInfo(filePath.fileParentDir);
                        DirectoryInfo di = new DirectoryInfo(sourceUri.LocalPath);
                        if (fi.Exists)
                        {
                            fods.FileSystemObjectList.Add(sourceUri.LocalPath, AHFileSystemUtility.ObjectType.File);
                        }
                        else if (di.Exists)
                        {
                            fods.FileSystemObjectList.Add(sourceUri.LocalPath, AHFileSystemUtility.ObjectType.Directory);
                        }
                        else
                        {
                            // A path that is neither an existing file nor an existing directory
                            // fails here, before any copying starts.
                            throw new SourceNotFoundException(null, null, sourceUri.LocalPath);
                        }

                    }
                    // if file path contains wildcards, enumerate the matching files and directories
                    else
                    {
                        DirectoryInfo d = new DirectoryInfo(filePath.fileParentDir);
                        // The wildcard matches only the top level of the parent folder. Matching
                        // directories are listed alongside matching files, and zero matches yield
                        // an empty list with no error.
                        DirectoryInfo[] diArray =d.GetDirectories(filePath.filePattern, SearchOption.TopDirectoryOnly);
                        FileInfo[] fiArray = d.GetFiles(filePath.filePattern, SearchOption.TopDirectoryOnly);

                        for (int i = 0; i < fiArray.Length; i++)
                        {
                            fods.FileSystemObjectList.Add(fiArray[i].FullName, AHFileSystemUtility.ObjectType.MultiFiles);
                           
                        }
                       
                        foreach(DirectoryInfo di in diArray)
                        {
                            fods.FileSystemObjectList.Add(di.FullName, AHFileSystemUtility.ObjectType.MultiDirectories);
 
                        }

                    }
                    #endregion source is file
                }

                else
                {
                    if (FileSystemAHType ==AHFileSystemType.CopyFile) // deleteFile copy do not support web source 
                    {
                      // Web sources are allowed only for copy. Other schemes, such as mailto, are
                      // rejected.
                      if( sourceUri.Scheme == Uri.UriSchemeFtp||sourceUri.Scheme== Uri.UriSchemeHttp||sourceUri.Scheme ==Uri.UriSchemeHttps)
                      {
                           #region source is url link
                          // the file will be downloaded from the website by url link
                         fods.FileSystemObjectList.Add(Uri.UnescapeDataString(sourceUri.AbsoluteUri), AHFileSystemUtility.ObjectType.URLLink);

                         #endregion source is url link

                      }

                      else
                      {
                          throw new ParameterInvalidException(null, null
                              , ActionParameterInternalName.Source, sourceValue);
                      }

                  }

                  else
                  {
                      throw new ParameterInvalidException(null, null
                          , ActionParameterInternalName.Source, sourceValue);
                  }
                }
            }
            catch (UriFormatException uriEx) // if the input URI value is invalid
            {
                throw new ParameterInvalidException(uriEx.Message, uriEx, ActionParameterInternalName.Source, sourceValue);
            }
            catch(DirectoryNotFoundException notFoundEx) // if the directory specified by the source parameter does not exist.
            {
                // A wildcard parent folder that does not exist is reported as a missing source.
                throw new SourceNotFoundException(notFoundEx.Message, notFoundEx,sourceValue);
            }

        }
        

        /// <summary>
        /// check destpath ,whether or not it is a invalid file path value
        /// </summary>
        /// <param name="destPathValue"></param>
        /// <param name="fods"></param>
        private static void CheckDestinationFile(string DestPath, ref FileSystemObjectEnumStruct fods)
        {
            try
            {
                Uri destUri = new Uri(DestPath);

                // LocalPath is stored before the scheme checks. If a check throws, the caller
                // never receives the struct, so the stored value is never used.
                fods.DestPathOrDeleteOption = destUri.LocalPath;

                if (destUri.Scheme != Uri.UriSchemeFile)
                {
                    throw new ParameterInvalidException(null, null
                        , ActionParameterInternalName.Destination, DestPath);
                }
                if (!DestPath.Trim().StartsWith(Uri.UriSchemeFile, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ParameterInvalidException(null, null
                        , ActionParameterInternalName.Destination, DestPath.Trim());
                }
               
            }
            catch (UriFormatException uriEx) // if the input URI value is invalid
            {
                throw new ParameterInvalidException(uriEx.Message, uriEx, ActionParameterInternalName.Destination, DestPath);
            }
       
        }

        /// <summary>
        /// check source string , if it is a file type , whether or not start with "file://" . 
        /// </summary>
        /// <param name="sourceParamValue"></param>
        /// <param name="fods"></param>
        /// <returns></returns>
        private static string CheckSourceFile(string sourceParamValue)
        {
            try
            {
                Uri sourceUri = new Uri(sourceParamValue);

                // Only the prefix is checked here; the value is returned unchanged. Unparseable
                // values pass through, because payload text need not be a URI.
                if (sourceUri.Scheme == Uri.UriSchemeFile && !sourceParamValue.Trim().StartsWith("file://", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ParameterInvalidException("Source of File type should start with \"file://\"!", null
                        , ActionParameterInternalName.Source, sourceParamValue);
                }

            }
            catch (UriFormatException) // if the input URI value is invalid , here is tranditional filepath value , so nothing to do
            {
            }

            return sourceParamValue;
        
        }
        #region used by interface IActionHandler methods


        /// <summary>
        /// Enumerate all the file system object info used by interface Execute method on class DeleteFile, the file system object information contains the sourceParamValues and ToTrashValue parameters.
        /// </summary>
        /// <param name="sourceParamValue"></param>
        /// <param name="destParamValue"></param>
        /// <returns></returns>
        internal static FileSystemObjectEnumStruct EnumFileSystemObjectListForDeleteFile(StringCollection sourceParamValues, string toTrashValue)
        {
            // Declare a FileSystemObjectEnumStruct struct
            FileSystemObjectEnumStruct fods = new FileSystemObjectEnumStruct();

            // Initiallize the FileSystemObjectEnumStruct DestPathOrDeleteOption and FileSystemObjectList
            fods.DestPathOrDeleteOption = String.Empty;
            fods.FileSystemObjectList = new Dictionary<String, ObjectType>();

            // Check ToTrash parameter and initialize the sourceParamValues
            if (!String.IsNullOrEmpty(toTrashValue))
            {
                // The comparison is case-insensitive and ignores surrounding spaces. Any value
                // other than true or false is rejected.
                if (String.Compare(toTrashValue.Trim(), "true", true) == 0)
                {
                    fods.DestPathOrDeleteOption = FileDeleteOption.SendToRecycleBin;
                }
                else if (String.Compare(toTrashValue.Trim(), "false", true) == 0)
                {
                    fods.DestPathOrDeleteOption =  FileDeleteOption.DeletePermanently;
                }
                else
                {
                    throw new ParameterInvalidException(null, null, ActionParameterInternalName.ToTrash, toTrashValue);
                }


            }

            else // if "ToTrash" is not specified, the default value is "true"
            {

                // An empty or null ToTrash means delete to the recycle bin.
                fods.DestPathOrDeleteOption = FileDeleteOption.SendToRecycleBin;
            }


            for (int index = 0, count = sourceParamValues.Count; index < count; index++)
            {
                // All sources go into one dictionary. Web sources are rejected because the type is
                // DeleteFile.
                EnumSourceFiles(sourceParamValues[index],ref fods,AHFileSystemType.DeleteFile);
            }

            return fods;
        }

        /// <summary>
        /// Enumerate all the file system object info used by interface Execute method, the file system object information contains the source and destination parameters.
        /// </summary>
        /// <param name="sourceParamValue"></param>
        /// <param name="destParamValue"></param>
        /// <returns></returns>
        internal static FileSystemObjectEnumStruct EnumFileSystemObjectList(string sourceParamValue, string destParamValue, string fsType, bool IsSourcePayLoad)
        {
            string source = string.Empty;

            string dest = destParamValue;
           
            // Declare a FileSystemObjectEnumStruct struct
            FileSystemObjectEnumStruct fods = new FileSystemObjectEnumStruct();

            // Initiallize the FileSystemObjectEnumStruct DestPathOrDeleteOption and FileSystemObjectList
            fods.DestPathOrDeleteOption = String.Empty;
            fods.FileSystemObjectList = new Dictionary<String, ObjectType>();


            // Check the source parameter and get the true source strings. 
            // if the true source string is file, check whether it starts with "file://" , otherwise there is invalid file path error
            source = CheckSourceFile(sourceParamValue);
          

            // Check the destination parameter
            // get the destination file path. ff the true source string is file, check whether it starts with "file://" , otherwise there is invalid file path error
            CheckDestinationFile(dest, ref fods);


            //check whether or not source is payload
            if (IsSourcePayLoad)
            {
                // The payload text itself becomes the key; no filesystem check is made on it.
                fods.FileSystemObjectList.Add(source, ObjectType.PayLoad);
            }
            else
            {

                // Enumerate all the file system objects which match the expected pattern in the source parameter.
                EnumSourceFiles(source, ref fods,fsType);
            }

            return fods;
        }
        #endregion used by interface IActionHandler methods

        #region utility methods
        /// <summary>
        /// Parse file path to parent path with actual extist directory and file name with wildcard characters.
        /// </summary>
        /// <param name="filePathWithWildcard"></param>
        /// <returns></returns>
        internal static FilePathStruct ParseFilePath(string filePath)
        {
            Uri sourceUri = new Uri(filePath);

            string source = sourceUri.LocalPath;

            FilePathStruct filePathInfo = new FilePathStruct();

            String[] partsOfPath;

            // Separate filePathWithWildcard as string array by "\" and "/"
            Regex separator = new Regex(@"/|\\");
            partsOfPath = separator.Split(source);
          

            for (int i = 0; i < partsOfPath.Length; i++)
            {

                string onePartOfPath = partsOfPath[i];
                // if wildcard characters ("*" and "?") are existed
                if (onePartOfPath.Contains("*") || onePartOfPath.Contains("?"))
                {
                    // if wildcard characters exits in the middle of file path, throw ParameterInvalidException
                    if (i != partsOfPath.Length - 1)
                    {
                        throw new ParameterInvalidException(null, null, ActionParameterInternalName.Source, filePath);

                    }

                    // save the file name which may include wildcard characters to filePathInfo.filePattern
                    filePathInfo.filePattern = onePartOfPath;
                }

                else
                {
                    // save the parent file path to filePathInfo.fileParentDir
                    filePathInfo.fileParentDir += onePartOfPath;
                }

                if (i < partsOfPath.Length - 1)
                {
                    // The separator is appended after every segment but the last, so a wildcard
                    // path leaves fileParentDir ending in "/".
                    filePathInfo.fileParentDir += "/";
                }
            }

            return filePathInfo;
        }





        /// <summary>
        /// Series of file system operation only return the source object path parent path, ensure the fod.DestPathOrDeleteOption correctly represent the destination file object.
        /// File operations include copy file, copy directory not only support:
        /// single file to single path; 
        /// single file to single file; 
        /// single file to multiple path;
        /// single directory to single directory; etc. all the source and destination are the file type.
        /// But also support payload contents to single file; payload contents to single path; and payload contents to multi-path source..
        /// If the source is payload contents, the fods.DestPathOrDeleteOption always the directory path, the source "object" type is file.
        /// </summary>
        /// <param name="srcPathValue"></param>
        /// <param name="fods"></param>
        /// <returns></returns>
        internal static string GetDestinationFilePath(string sourceString, string destiString, AHFileSystemUtility.ObjectType objectType)
        {
            string destFilePath = string.Empty;

            //source is file type
            if (objectType != ObjectType.PayLoad && objectType != ObjectType.URLLink)
            {
                FileInfo srcFi = new FileInfo(sourceString);
                DirectoryInfo srcDi = new DirectoryInfo(sourceString);
                FileInfo destFi = new FileInfo(destiString);
                DirectoryInfo destDi = new DirectoryInfo(destiString);
                //source is file
                if (objectType == AHFileSystemUtility.ObjectType.File || objectType == AHFileSystemUtility.ObjectType.MultiFiles)
                {
                    destFilePath = GetFileTypeFilePath(destFi, destDi, srcFi, srcDi, objectType, destiString);

                }
                //sourece is directory
                else if (objectType == AHFileSystemUtility.ObjectType.Directory || objectType == AHFileSystemUtility.ObjectType.MultiDirectories)
                {
                   destFilePath = GetDirectoryFilePath(destFi, destDi, srcFi, srcDi, objectType,
                                  destiString);

                }
            }

            // download webfile to webdestination
            else
            {
                FileInfo destFi = new FileInfo(destiString);
                DirectoryInfo destDi = new DirectoryInfo(destiString);
                //download file from web
                destFilePath = GetWebDestFilePath(destFi, destDi);
            }

            return destFilePath;
        }
     
        /// <summary>
        ///  get destination filepath between  file to file ,file to folder relationship when source is file type.
        /// </summary>
        /// <param name="destFi"></param>
        /// <param name="destDi"></param>
        /// <param name="srcFi"></param>
        /// <param name="srcDi"></param>
        /// <param name="objectType"></param>
        /// <param name="destiString"></param>
        /// <returns></returns>
        private static string GetFileTypeFilePath(FileInfo destFi, DirectoryInfo destDi, FileInfo srcFi, DirectoryInfo srcDi, ObjectType objectType,
                    string destiString)
        {
            string destFilePath = string.Empty;
            // copy multiple filepath pattern files to single destination folder
            if (objectType == AHFileSystemUtility.ObjectType.MultiFiles)
            {
                // add the source file filename to destination path
                if (destiString.Trim().EndsWith(@"/") || destiString.Trim().EndsWith(@"\"))
                {
                    // The destination string is treated as a folder, and the matched file keeps
                    // its own name inside it.
                    destFi = new FileInfo(destiString + srcFi.Name);

                    destDi = new DirectoryInfo(destiString + srcFi.Name);
                }

                else
                {
                    destFi = new FileInfo(destiString + "\\" + srcFi.Name);

                    destDi = new DirectoryInfo(destiString + "\\" + srcFi.Name);
                }


            }

            if (destFi.Exists)
            {
                // An existing destination file is the target itself, so the copy overwrites it.
                destFilePath = destFi.FullName;


            }

            else if (destDi.Exists)
            {

                // destFi.Name is empty when the destination ends in a separator. In that case
                // FullName already ends with one, so none is added.
                if (String.IsNullOrEmpty(destFi.Name))
                {
                    destFilePath = destDi.FullName + srcFi.Name;
                }
                else
                {
                    destFilePath = destDi.FullName + "\\" + srcFi.Name;
                }


            }

            // if destFi not exists and destDirectory does not exist , create it and return the new filepath associated to source file name

            else if (!destFi.Exists && !destDi.Exists)
            {
                try
                {

                    // For a missing destination, the parent folder is created. A name without an
                    // extension, like "C:\out\new", is treated as the target file name, not as a
                    // folder.
                    Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(destFi.DirectoryName);

                    if (String.IsNullOrEmpty(destFi.Name.Trim()))
                    {
                        destFilePath = destFi.DirectoryName + "\\" + srcFi.Name;
                    }

                    else
                    {
                        destFilePath = destFi.FullName;
                    }
                }

                catch (Exception e)
                {
                    throw new ActionExecutionFailedException(e.Message, e);
                }

            }

            return destFilePath;
        }

        /// <summary>
        /// get destination file path under condition source is not file type 
        /// </summary>
        /// <param name="destFi"></param>
        /// <param name="destDi"></param>
        /// <param name="srcFi"></param>
        /// <param name="srcDi"></param>
        /// <param name="objectType"></param>
        /// <param name="destiString"></param>
        /// <returns></returns>
        private static string GetDirectoryFilePath(FileInfo destFi, DirectoryInfo destDi, FileInfo srcFi, DirectoryInfo srcDi, ObjectType objectType,
                    string destiString)
        {
            string destFilePath= string.Empty;
            if (objectType == AHFileSystemUtility.ObjectType.MultiDirectories)
            {
                if (destiString.Trim().EndsWith(@"/") || destiString.Trim().EndsWith(@"\"))
                {

                    destFi = new FileInfo(destiString + srcDi.Name);
                    destDi = new DirectoryInfo(destiString + srcDi.Name);
                }

                else
                {
                    destFi = new FileInfo(destiString + "\\" + srcDi.Name);

                    destDi = new DirectoryInfo(destiString + "\\" + srcDi.Name);
                }
            }
            // if destination is an existing file, a directory can not be copied to it, throw exception

            if (destFi.Exists)
            {
                // A directory cannot be copied onto an existing file, so this fails with no
                // message.
                throw new ActionExecutionFailedException();
            }
            if (destDi.Exists)
            {
                // An existing destination folder is used as the target itself; the source folder's
                // contents are merged into it rather than nested.
                destFilePath = destFi.FullName;
            }

            //if destination directory not exists , create destPath Directory and return the new filepath

            else if (!destFi.Exists && !destDi.Exists)
            {
                try
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(destFi.DirectoryName);


                    if (String.IsNullOrEmpty(destFi.Name))
                    {
                        // When the destination ends in a separator, the name comes from srcFi. For
                        // a directory source that is the last segment of its path.
                        destFilePath = destFi.DirectoryName + "\\" + srcFi.Name;
                    }

                    else
                    {
                        destFilePath = destFi.FullName;
                    }

                }

                catch (Exception e)
                {
                    throw new ActionExecutionFailedException(e.Message, e);
                }

            }

            return destFilePath;
        }

        /// <summary>
        /// Get destination file path if the operation is CopyURL
        /// </summary>
        /// <param name="destFi"></param>
        /// <param name="destDi"></param>
        /// <returns></returns>
        private static string GetWebDestFilePath(FileInfo destFi, DirectoryInfo destDi)
        {
            string destFilePath = string.Empty;
            if (destFi.Exists)
            {
                destFilePath = destFi.FullName;
            }

            else
            {

                if (destDi.Exists)
                {
                    // A web download needs a file target; an existing folder is rejected.
                    throw new ParameterInvalidException(null, null, ActionParameterInternalName.Destination, destDi.FullName);
                }

                else if (!destFi.Exists && !destDi.Exists)
                {
                    try
                    {
                        Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(destFi.DirectoryName);

                        if (String.IsNullOrEmpty(destFi.Name.Trim()))
                        {
                            // This exception is raised inside the try, so the catch below rewraps
                            // it as ActionExecutionFailedException.
                            throw new ParameterInvalidException(null, null, ActionParameterInternalName.Destination, destFi.FullName);
                        }

                        destFilePath = destFi.FullName;
                    }

                    catch (Exception e)
                    {
                        throw new ActionExecutionFailedException(e.Message, e);
                    }
                }
            }

            return destFilePath;

        }

        /// <summary>
        /// use .net reflection to get HResult property from IOException.
        /// </summary>
        /// <param name="ioe"></param>
        /// <returns></returns>
        internal static int GetHResult(IOException ioe)
        {

            Type ioeType = ioe.GetType();//get the property

            // The HResult property is looked up by reflection, including non-public members. The
            // result is compared with ErrorDiskFullHResult.
            PropertyInfo hResultProperty = ioeType.GetProperty("HResult", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);

            //invoke the property

            return (int)hResultProperty.GetValue(ioe, null);

        }

        #endregion utility methods
    }
}
