using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Provides an abstraction of the cache used for intermediate storage of the solutions.
	/// </summary>
	/// <remarks>
	/// This static class provides an abstraction of a cache used for storing the solutions
	/// queried from the PES Server.
	/// The cache consists of a file index and a set of files containing the solutions indexed.
	/// The incoming changes to this interface must be non-breaking changes in order not to
	/// break the old versions of products consuming the BELNEREL Library.
	/// </remarks>
	static internal class SolutionsCache
	{
		/// <summary>
		/// Initializes the static members.
		/// </summary>
		/// <remarks>
		/// This method, which must be on top of the others invoked in this static class, ensures that
		/// the index is not outdated between embedded system restarts, because the Solutions Cache is
		/// initialized on each restart.
		/// </remarks>
		static internal void Init()
		{
			// A file occupying the directory path is deleted first, because CreateDirectory fails
			// when a file of the same name already exists.
			string strPath = string.Empty;
			SolutionCachePath solCachePath = new SolutionCachePath("sol", SolutionCachePath.DirectoryCategory.None);
			strPath = solCachePath.Path;

			if (System.IO.File.Exists(strPath))
			{
				System.IO.File.Delete(strPath);
			}

			if (!System.IO.Directory.Exists(strPath))
			{
				System.IO.Directory.CreateDirectory(strPath);
			}


			// The same check is repeated for the directory that holds the URL, public key and
			// last-update files.
			solCachePath = new SolutionCachePath("conf", SolutionCachePath.DirectoryCategory.None);
			strPath = solCachePath.Path;

			if (System.IO.File.Exists(strPath))
			{
				System.IO.File.Delete(strPath);
			}

			if (!System.IO.Directory.Exists(strPath))
			{
				System.IO.Directory.CreateDirectory(strPath);
			} 			

			// The index is initialized only after both directories exist, since it is kept
			// alongside them.
			SolutionsCacheIndex.Init();
		}//method

		/// <summary>
		/// Stores one solution and its index entry. Every argument must be non-null, and all but
		/// printerModel must be non-empty; an empty printerModel is accepted.
		/// </summary>
		internal static void Set(	string operatingSystem, string locale, string printerModel, string applicationName,
			string solutionId, string collectionId, string solution) 
		{
			// Parameter names are read by position from this method's signature, so the indexes
			// below must follow the parameter order.
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if(operatingSystem == null) 
			{
				throw new ArgumentNullException(parms[0].Name);
			}
			if(locale == null)
			{
				throw new ArgumentNullException(parms[1].Name);
			}
			if(printerModel == null)
			{
				throw new ArgumentNullException(parms[2].Name);
			}
			if(applicationName == null)
			{
				throw new ArgumentNullException(parms[3].Name);
			}
			if(solutionId == null)
			{
				throw new ArgumentNullException(parms[4].Name);
			}
			if(collectionId == null)
			{
				throw new ArgumentNullException(parms[5].Name);
			}
			if(solution == null)
			{
				throw new ArgumentNullException(parms[6].Name);
			}

			if(operatingSystem.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}
			if(locale.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[1].Name);
			}
			if(applicationName.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[3].Name);
			}
			// solutionId becomes a file name in the solutions directory, so separators, invalid
			// characters, "." and ".." are rejected.
			if(solutionId.Length == 0 || !IsFileName(solutionId)) 
			{
				throw new ArgumentOutOfRangeException(parms[4].Name);
			}
			if(collectionId.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[5].Name);
			}
			if(solution.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[6].Name);
			}

			try
			{
				// The index entry is written before the solution file. If the directories are
				// missing, the call returns without error and the solution is not stored.
				SolutionsCacheIndex.Set(	operatingSystem, locale, printerModel, applicationName, solutionId, collectionId );

				SolutionCacheFileContent solContent = new SolutionCacheFileContent(solutionId, SolutionCachePath.DirectoryCategory.Sol);
				solContent.Content = solution;
			}
			catch(DirectoryNotFoundException)
			{
				//if this exception is thrown => the solutions directories do not exist.
			}			
		}//method Set

		/// <summary>
		/// Returns a solution from the cache.
		/// </summary>
		/// <param name="solutionId">Solution id. Cannot be <b>null</b> or empty.</param>
		/// <returns><b>String</b> containing the solution.</returns>
        /// <exception cref="ArgumentNullException">Thrown when solutionId is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when solutionId is empty.</exception>
        /// <exception cref="SolutionNotFoundException">Thrown if the solution is not found in the cache.</exception>
		internal static string Get( string solutionId )
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if(solutionId == null) 
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if(solutionId.Length == 0 || !IsFileName(solutionId)) 
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			SolutionCachePath solCachePath = new SolutionCachePath(solutionId, SolutionCachePath.DirectoryCategory.Sol);
			string solPath = solCachePath.Path;

			if (File.Exists(solPath))
			{
				SolutionCacheFileContent solContent = new SolutionCacheFileContent(solPath);
				return solContent.Content;
			}
			else
			{
				// A missing file is reported by throwing, never by returning null or empty.
				throw new SolutionNotFoundException(null, null, solutionId);
			}
		}//method Get

		/// <summary>
		/// Returns an enumeration containing the models this solution supports.
		/// </summary>
		/// <param name="xmlDom">Document containing the solution.</param>
		/// <returns><b>IEnumerable</b> containing the printer models the solution supports.</returns>
		internal static IEnumerable<string> GetDeviceModels( XmlDocument xmlDom )
		{
			// This is a lazy iterator: the query runs on first enumeration, and a document with no
			// matching nodes yields nothing.
			XmlNodeList models = xmlDom.SelectNodes( "/XSD/XMD/Models/Value" );
			foreach( XmlNode model in models )
			{
				yield return model.InnerText;
			}
		}

        /// <summary>
        /// Deletes a solution from the cache.
        /// </summary>
        /// <param name="solutionId">Solution id. Cannot be <b>null</b> or empty.</param>
        /// <exception cref="ArgumentNullException">Thrown when solutionId is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when solutionId is empty.</exception>
        /// <remarks>
        /// If the solution is not found, the method will return without exceptions.
        /// </remarks>
		internal static void Delete( string solutionId )
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if(solutionId == null) 
			{
				throw new ArgumentNullException(parms[0].Name);
			}
			if(solutionId.Length == 0 || !IsFileName(solutionId)) 
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			string solPath;
			XmlDocument xmlDom;

			SolutionCachePath solCachePath = new SolutionCachePath(solutionId, SolutionCachePath.DirectoryCategory.Sol);
			solPath = solCachePath.Path;

			if (File.Exists(solPath))
			{

				SolutionCacheFileContent solContent = new SolutionCacheFileContent(solPath);

				xmlDom = new XmlDocument();

                try
                {
					// If the stored content is not valid XML, the per-model entries cannot be
					// found, so every index entry for this id is removed instead.
					xmlDom.LoadXml(solContent.Content);
					foreach (string printerModel in GetDeviceModels(xmlDom))
					{
						SolutionsCacheIndex.Delete(printerModel, solutionId);
					}
				}
				catch(XmlException)
				{
					SolutionsCacheIndex.Delete(solutionId);
				}

				// The file is removed on both paths, and only after its index entries are gone.
				File.Delete(solPath);
			}
		}//method Delete

		/// <summary>
		/// Gets the Solutions list of a specific application from the cache Index.
		/// </summary>
		/// <param name="applicationName">Application name. Can not be null or empty.</param>
		/// <param name="printerModel">
		/// Printer model. If it is <b>null</b>, printer model the solutions list obtained
		/// is not filtered by the printer model.
		/// </param>
        /// <returns>The solutions list of this application.</returns>
        /// <exception cref="ArgumentNullException">Thrown when applicationName is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when applicationName is empty.</exception>
		internal static Collection<SolutionInCache> GetSolutions(string applicationName, string printerModel)
        {
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if(applicationName == null) 
			{
				throw new ArgumentNullException(parms[0].Name);
			}
			if(applicationName.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			return SolutionsCacheIndex.GetSolutions(applicationName, printerModel);
		}//method GetSolutions

		/// <summary>
		/// Removes the Solutions list of a specific application from the cache Index, and
		/// remove those solutions that are not required for any other application Index.
		/// </summary>
		/// <param name="applicationName">Application name. Can not be null or empty.</param>
        /// <exception cref="ArgumentNullException">Thrown when applicationName is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when applicationName is empty.</exception>
        /// <remarks>
        /// If the application is not defined in the cache, the method will return without exceptions.
        /// </remarks>
		internal static void RemoveApplication(string applicationName)
        {
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if(applicationName == null) 
			{
				throw new ArgumentNullException(parms[0].Name);
			}
			if(applicationName.Length == 0) 
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			// The list is read before the application is removed from the index; read afterwards,
			// it would come back empty and no files would be checked.
			Collection<SolutionInCache> solCol = SolutionsCacheIndex.GetSolutions(applicationName, null);

			SolutionsCacheIndex.RemoveApplication(applicationName);

			SolutionInCache sol;
			for (int i = 0; i < solCol.Count; i++)
			{
				sol = solCol[i];
				//Apply deletion criterion: NOT PRESENT (global Index CANNOT relativize, because it's called by application delete)
				if(!SolutionsCacheIndex.IsSet(sol.SolutionId))
				{
					Delete(sol.SolutionId);
				}
			}

			//Assume it's a valid name
			string fileName = "__PELastUpdate." + applicationName + "__";

			SolutionCachePath solCachePath = new SolutionCachePath(fileName, SolutionCachePath.DirectoryCategory.Conf);
			string solPath = solCachePath.Path;

			if (File.Exists(solPath))
			{
				File.Delete(solPath);
			}
        }//method RemoveApplication

		/// <summary>
		/// Overwrites the stored server URL. Null or empty values are rejected.
		/// </summary>
		internal static void SetPesUrl(string pesUrl)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (pesUrl == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (pesUrl.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent("__URL__", SolutionCachePath.DirectoryCategory.Conf);
			reqURLInServerContent.Content = pesUrl;
		}//method SetPesUrl

		internal static void RemovePesUrl()
		{
			SolutionCachePath solCachePath = new SolutionCachePath("__URL__", SolutionCachePath.DirectoryCategory.Conf);
			string solPath = solCachePath.Path;

			if (File.Exists(solPath))
			{
				File.Delete(solPath);
			}
		}//method RemovePesUrl

		internal static string PesUrl
		{
			get
			{
				SolutionCachePath solCachePath = new SolutionCachePath("__URL__", SolutionCachePath.DirectoryCategory.Conf);

				string solPath = solCachePath.Path;

				// When the file is missing or empty, the default URL is both returned and written
				// back. A write that fails because the directory is missing still returns the
				// default.
				SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent(solPath);
				string pesUrl = null;

				if (File.Exists(solPath))
				{
					pesUrl = reqURLInServerContent.Content;
				}

				if (string.IsNullOrEmpty(pesUrl))
				{
					// the file does not exist ==> give the common PRD url as default
					pesUrl = CacheConstants.PesUrlConstant;
					try
					{
						reqURLInServerContent.Content = CacheConstants.PesUrlConstant;
					}
					catch (DirectoryNotFoundException)
					{
						//if this exception is thrown => the solutions directories do not exist.
					}	
				}

				return pesUrl;
			}
		}//property PesUrl

		/// <summary>
		/// Only null is rejected, so an empty key can be stored.
		/// </summary>
		internal static void SetPublicKey(string publicKey)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (publicKey == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent("__pk__", SolutionCachePath.DirectoryCategory.Conf);
			reqURLInServerContent.Content = publicKey;
		}//method SetPublicKey

		internal static void RemovePublicKey()
		{
			SolutionCachePath solCachePath = new SolutionCachePath("__pk__", SolutionCachePath.DirectoryCategory.Conf);
			string solPath = solCachePath.Path;

			if (File.Exists(solPath))
			{
				File.Delete(solPath);
			}
		}//method RemovePublicKey

		internal static string PublicKey
		{
			get
			{
				SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent("__pk__",SolutionCachePath.DirectoryCategory.Conf);
				return reqURLInServerContent.Content;
			}
		}//property PublicKey

		internal static void SetUpdateDate(	string applicationName, string printerModel, string updateDate)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (applicationName == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (printerModel == null)
			{
				// A null model maps to its own tag, while an empty model maps to "NONE" below, so
				// null and empty address different entries.
				printerModel = "__AllSolutionsInServer__";
			}

			if (updateDate == null)
			{
				throw new ArgumentNullException(parms[2].Name);
			}

			if (applicationName.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}		

			if (updateDate.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[2].Name);
			}

			string printerModelTag = (printerModel.Length == 0) ? "NONE" : printerModel;

			string fileName = "__PELastUpdate." + applicationName + "__";

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent(fileName, SolutionCachePath.DirectoryCategory.Conf);
			string currentContent = reqURLInServerContent.Content;

			//Assume it's a valid name

			PELastUpdateDateData data = new PELastUpdateDateData();
			data.PM = printerModelTag;
			data.UD = updateDate;

			LastUpdateDateAddingParser parser = new LastUpdateDateAddingParser(data);
			// The new entry is merged into the existing file content, and the whole file is then
			// rewritten.
			string cont = parser.GetParsedContent(currentContent);

			reqURLInServerContent.Content = cont;
		}//method SetUpdateDate

		internal static void RemoveUpdateDate(	string applicationName, string printerModel)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (applicationName == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (printerModel == null)
			{
				throw new ArgumentNullException(parms[1].Name);
			}

			if (applicationName.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}		

			//Assume it's a valid name

			string fileName = "__PELastUpdate." + applicationName + "__";

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent(fileName, SolutionCachePath.DirectoryCategory.Conf);
			string currentContent = reqURLInServerContent.Content;

			string printerModelTag = (printerModel.Length == 0) ? "NONE" : printerModel;

			LastUpdateDateRemovingParser parser = new LastUpdateDateRemovingParser(currentContent, printerModelTag);

			string cont = parser.GetParsedContent(currentContent);
			// A null result leaves the file unchanged.
			if(cont != null)
			{
				reqURLInServerContent.Content = cont;
			}
		}//method RemoveUpdateDate

		internal static string GetUpdateDate(string applicationName, string printerModel)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (applicationName == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (applicationName.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}		

			if (printerModel == null)
			{
				// This uses the same null and empty mapping as SetUpdateDate, so lookups hit the
				// keys it wrote.
				printerModel = "__AllSolutionsInServer__";
			}

			string updateDate = string.Empty;

			//Assume it's a valid name

			string fileName = "__PELastUpdate." + applicationName + "__";

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent(fileName, SolutionCachePath.DirectoryCategory.Conf);
			string currentContent = reqURLInServerContent.Content;

			string printerModelTag = (printerModel.Length == 0) ? "NONE" : printerModel;

			LastUpdateDateQueryingParser parser = new LastUpdateDateQueryingParser(printerModelTag);
			Collection<UpdateDate> col = parser.GetUpdateDates(currentContent);
			// Only a single match yields a date; zero or several matches return an empty string.
			if(col.Count == 1)
			{
				updateDate = col[0].Date;
			}

			return updateDate;
		}//method GetUpdateDate

		internal static Collection<UpdateDate> GetUpdateDates(string applicationName)
		{
			System.Reflection.ParameterInfo[] parms;
			parms = System.Reflection.MethodInfo.GetCurrentMethod().GetParameters();

			if (applicationName == null)
			{
				throw new ArgumentNullException(parms[0].Name);
			}

			if (applicationName.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parms[0].Name);
			}		

			//Assume it's a valid name

			string fileName = "__PELastUpdate." + applicationName + "__";

			SolutionCacheFileContent reqURLInServerContent = new SolutionCacheFileContent(fileName, SolutionCachePath.DirectoryCategory.Conf);
			string currentContent = reqURLInServerContent.Content;

			LastUpdateDateQueryingParser parser = new LastUpdateDateQueryingParser(null);
			return parser.GetUpdateDates(currentContent);
		}//method GetUpdateDates

		private static bool IsFileName(string name)
		{
			// Path.GetInvalidFileNameChars includes the directory separators. "." and ".." contain
			// only valid characters but name directories. Empty names are rejected by the callers.
			return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
		}

	}//class
}//namespace
