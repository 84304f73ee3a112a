using System;
using System.IO;
using System.Collections.ObjectModel;

using IXVEVO.ProactiveServices.Ccl;
using IXVEVO.ProactiveServices.Ccl.DataFile;
using IXVEVO.ProactiveServices.Rha;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
    /// Manages the Soluions Cahe Index.
	/// </summary>
	internal static class SolutionsCacheIndex
	{
        #region Internal Methods		
		/// <summary>
		/// Makes sure the "cif" directory exists before any index file is read or written there. A
		/// plain file with the same path is deleted first, because otherwise CreateDirectory would
		/// fail on the name clash.
		/// </summary>
		internal static void Init()
        {
            SolutionCachePath cachepath = new SolutionCachePath("cif", SolutionCachePath.DirectoryCategory.None);
            
            string path = cachepath.Path;
            
            if (!Directory.Exists(path))
            {
                //If the file exists, than delete if first.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }


                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Set fields in the Solutions Cache Index. The file always has a parent element and at least one child element.
        /// When this method is first called it creates a "file" for the Solutions Cache Index that contains the 
        /// <see cref="SolutionsCacheIndex"/> parent element node and one child element node. 
        /// When this method is called afterward it might add to the single child element node
        /// or make a copy as required.
        /// </summary>
        /// <param name="operatingSystem">The operating system identifier.</param>
        /// <param name="locale">The locale identifier.</param>
        /// <param name="printerModel">The prtoal platform identifier, this identifier manages the file to which the information is appended.
        /// If printerModel is "NONE", the operation will be carried out in order for Geneneral Files managements.
        /// </param>
        /// <param name="applicationName">The application name.</param>
        /// <param name="solutionId">The Solution Identifier.</param>
        /// <param name="collectionId">The Collection Identifier.</param>
        internal static void Set(string operatingSystem, string locale, string printerModel, string applicationName, string solutionId, string collectionId)
        {
            string cacheFileName;

            string temporaryPM;
       
            // The file name and the stored PM value come from different normalizations. The file
            // is named "general" for "NONE", or by NormalizePrinterModel otherwise. The PM field
            // written into the entry comes from NormalizedDeviceModel instead.
            temporaryPM = printerModel == "NONE"?"general":MiscellaneousFunctions.NormalizePrinterModel(printerModel);            
            NormalizedDeviceModel indexPM = new NormalizedDeviceModel(printerModel);
            cacheFileName = indexPM.DeviceModel;
       
           
            CacheIndexData indexData = new CacheIndexData();
            indexData.OS = operatingSystem;
            indexData.Loc = locale;
            indexData.PM = cacheFileName;
            indexData.App = applicationName;
            indexData.SID = solutionId;
            indexData.CID = collectionId;

            // This reads the per-printer index file that was picked above, so entries for one
            // model all share one file.
            SolutionCacheFileContent fileContent = new SolutionCacheFileContent(temporaryPM, SolutionCachePath.DirectoryCategory.Cif);
            string content = fileContent.Content;

            CacheIndexAddingParser parser = new CacheIndexAddingParser(indexData);

            string parsedContent = parser.GetParsedContent(content);

            // A null result means an entry with the same OS, Loc, PM, App and SID already exists.
            // The file is then left unwritten, so a duplicate Set never adds a second entry.
            if (parsedContent != null)
            {
                fileContent.Content = parsedContent; // save the file.
            }
        }


        /// <summary>
        /// Deletes solutions from the <see cref="SolutionsCacheIndex"/>.
        /// </summary>
        /// <param name="printerModel">The printer model identifier.</param>
        /// <param name="solutionId">
        /// The solution identifier. 
        /// </param>
		internal static void Delete(string printerModel, string solutionId)
		{

			// A null model or SID throws ArgumentNullException, and an empty SID throws
			// ArgumentOutOfRangeException. An empty printer model is still accepted.
			if (printerModel == null)
			{
			    throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

			if (solutionId == null)
			{
                throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[1].Name);
            }
            
            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[1].Name);
            }

            NormalizedDeviceModel indexPM = new NormalizedDeviceModel(printerModel);

            SolutionCacheFileContent fileContent;

            // The "NONE" test here is on the raw printerModel, as in Set.
            if (printerModel == "NONE")
            {
                fileContent = new SolutionCacheFileContent("general", SolutionCachePath.DirectoryCategory.Cif);
            }
            else
            {
                fileContent = new SolutionCacheFileContent(MiscellaneousFunctions.NormalizePrinterModel(printerModel), SolutionCachePath.DirectoryCategory.Cif);
            }
			string content = fileContent.Content;
			
			Condition condition = new Condition();
			condition.Name  = "SID";
			condition.Value = solutionId;
			
			CacheIndexRemovingParser parser = new CacheIndexRemovingParser();
			parser.Conditions.Add(condition);

			string parsedContent = parser.GetParsedContent(content);
				
			// The file is only rewritten when the parser returns content. A null result leaves the
			// file as it was.
			if (parsedContent != null)
			{
				fileContent.Content = parsedContent;
			}
		}
        /// <summary>
        /// Deletes solutions from the <see cref="SolutionsCacheIndex"/>.
        /// </summary>
        /// <param name="solutionId">
        /// The solution identifier. 
        /// </param>
        internal static void Delete(string solutionId)
        {
            if (solutionId == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            SolutionCachePath path = new SolutionCachePath("cif", SolutionCachePath.DirectoryCategory.None); 
            
            string directoryPath = path.Path;
            // Unlike IsSet and GetSolutions, there is no Directory.Exists check here. If the
            // directory is missing, GetFiles throws.
            string[] files = Directory.GetFiles(directoryPath);

            foreach (string filePath in files)
            {
                SolutionCacheFileContent fileContent = new SolutionCacheFileContent(filePath);
                string content = fileContent.Content;
                
                Condition condition = new Condition();
                condition.Name = "SID";
                condition.Value = solutionId;

                CacheIndexRemovingParser parser = new CacheIndexRemovingParser();
                parser.Conditions.Add(condition);

                string parsedContent = parser.GetParsedContent(content);

                if (parsedContent != null)
                {
                    fileContent.Content = parsedContent;
                }
            }
        }



        /// <summary>
        /// Checks if a solution is in the Solutions Cache.
        /// </summary>
        /// <param name="solutionId">The solution idenitifier.</param>
        /// <returns>
        /// If the solution is in the Solutions Cache "true" is returned. If the solution is not
        /// in the Solutions Cache "false" is returned.
        /// </returns>
        internal static bool IsSet(string solutionId)
        {
            if (solutionId == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (solutionId.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            //Variable to track, if the soluiton ID is found or not.
            bool isFound = false;

            Collection<SolutionInCache> solutions;
            CacheIndexQueryParser parser;
            
            string content;
            SolutionCachePath path = new SolutionCachePath("cif", SolutionCachePath.DirectoryCategory.None);
            string directoryPath = path.Path;
              
            if (Directory.Exists(directoryPath))
            {
                string[] files = Directory.GetFiles(directoryPath);

                SolutionCacheFileContent fileContent;

                ConditionsCollection conditions = null; //Array to hold the conditions to query the file.

                // One Condition instance is shared, added to a fresh parser for each file.
                Condition condition = new Condition();
                condition.Name = "SID";
                condition.Value = solutionId;

                // The search stops at the first file that holds a match. If the directory is
                // missing, the result is false.
                for (int fileCounter = 0; (fileCounter < files.Length) && !isFound; fileCounter++)
                {
                    fileContent = new SolutionCacheFileContent(files[fileCounter]);
                    content = fileContent.Content;
                    
                    parser = new CacheIndexQueryParser();
                    conditions = parser.Conditions;

                    conditions.Add(condition);

                    solutions = parser.GetSolutions(content);

                    if (solutions.Count > 0)
                    {
                        isFound = true;
                    }
                }
            }

            return isFound;
        }

        /// <summary>
        /// Retrieves solutions from the <see cref="SolutionsCacheIndex"/>.
        /// </summary>
        /// <param name="applicationName">
        /// The application name. The method only returns information related to solutions with this application name.
        /// </param>
        /// <param name="printerModel">
        /// The printer model identifier. The method only returns information related to solutions with this printer model.
        /// If printerModel is NULL the method returns all the solutions in the Cache.
        /// </param>
        /// <returns>
        /// The collection of <see cref="SolutionInCache"/>.
        /// </returns>
        /// <remarks>
        /// This method places all attributes and elements of a specific solution in an instance of
        /// <see cref="SolutionInCache"/>. These instances are placed in a collection, 
        /// which it returns.
        /// </remarks>
        internal static Collection<SolutionInCache> GetSolutions(
            string applicationName,
            string printerModel)
        {
            Collection<SolutionInCache> returnValue = null;
            Collection<SolutionInCache> solutions;
            CacheIndexQueryParser parser;

            SolutionCachePath path = new SolutionCachePath("cif", SolutionCachePath.DirectoryCategory.None);
            string directoryPath = path.Path;
  
            SolutionCacheFileContent fileContent;
            string content;

            ConditionsCollection conditions = null;		//Array to hold the conditions to query the file.

            Condition condition = new Condition();
            condition.Name = "App";
            condition.Value = applicationName;

            string[] files;

            if (printerModel == null)
            {
				returnValue = new Collection<SolutionInCache>(); 

				if (Directory.Exists(directoryPath))
				{
					files = Directory.GetFiles(directoryPath);

					foreach(string file in files)
					{
						fileContent = new SolutionCacheFileContent(file);
						content = fileContent.Content;

                        parser = new CacheIndexQueryParser();
                        conditions = parser.Conditions;

                        conditions.Add(condition);

						solutions = parser.GetSolutions(content);

						if (solutions != null)
						{
							foreach(SolutionInCache indivisualSolutions in solutions)
							{
								// Contains uses SolutionInCache equality, so entries equal across
								// files are returned only once.
								if (!returnValue.Contains(indivisualSolutions))
								{
									returnValue.Add(indivisualSolutions);
								}
							}
						}
					}
				}
            }
            else
            {
                string normalizedPrinterModel;
                
                // As in Set, the file name and the PM filter value are normalized separately, and
                // the PM condition uses the NormalizedDeviceModel form.
                normalizedPrinterModel = printerModel == "NONE"?"general":MiscellaneousFunctions.NormalizePrinterModel(printerModel);            
                NormalizedDeviceModel indexPM = new NormalizedDeviceModel(printerModel);

                string actualPM = indexPM.DeviceModel;
       


                fileContent = new SolutionCacheFileContent(normalizedPrinterModel, SolutionCachePath.DirectoryCategory.Cif);
                content = fileContent.Content;

                parser = new CacheIndexQueryParser();
                conditions = parser.Conditions;
                                   
                conditions.Add(condition);

                // A new Condition is created so that the App condition already added keeps its
                // value.
                condition = new Condition();
                condition.Name = "PM";
                condition.Value = actualPM;

                conditions.Add(condition);

                returnValue = parser.GetSolutions(content);
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes solutions from the <see cref="SolutionsCacheIndex"/>.
        /// </summary>
        /// <param name="applicationName">
        /// The application name.
        /// </param>
        internal static void RemoveApplication(string applicationName)
        {
            if (applicationName == null)
            {
                throw new ArgumentNullException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (applicationName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

			CacheIndexRemovingParser   parser;
			string                     content;
            string                     parsedContent;

            SolutionCachePath path = new SolutionCachePath("cif", SolutionCachePath.DirectoryCategory.None);
            string directoryPath = path.Path;

            SolutionCacheFileContent fileContent;

			ConditionsCollection       conditions = null;		//Array to hold the conditions to query the file.

			Condition condition        = new Condition();
			condition.Name             = "App";
			condition.Value            = applicationName;
			
			if (Directory.Exists(directoryPath))
			{
				string[] files = Directory.GetFiles(directoryPath);

				foreach(string file in files)
				{
					fileContent = new SolutionCacheFileContent(file);
					content = fileContent.Content;

					parser          = new CacheIndexRemovingParser();
					conditions = parser.Conditions;
					
					conditions.Add(condition);
						
					parsedContent  = parser.GetParsedContent(content);

					if (parsedContent != null)
					{
						fileContent.Content = parsedContent;
					}		
				}	
			}				
		}
        #endregion Internal Methods		
    }
}
