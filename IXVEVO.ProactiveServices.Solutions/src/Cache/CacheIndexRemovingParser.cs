using System.Diagnostics.CodeAnalysis;

using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>class for parsing and removeing cache file</summary>
	internal class CacheIndexRemovingParser : DataFileRemovingParser
	{
		/// <summary>sets tag names at initialization</summary>
		internal CacheIndexRemovingParser() : base(CacheConstants.CacheIndexNodeConstant, CacheConstants.CacheEntryNodeConstant) { }
	}

	/// <summary>strings or const values related to cache</summary>
	[ SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly" ) ]
	internal struct CacheConstants
	{
		#region constants used in the solutions path
		/// <summary>Constant for uuid in the registry</summary>
		/// <seealso cref="IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry.RegistryOfApplications" />
		internal const string UUIDConstant = "{4B967803-822D-40AD-8E8A-3FD1B17DE8E0}";
		/// <summary>Constant for the cache directory name</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string CacheDirectoryConstant = "hppssc";
		/// <summary>Constant for the cache index directory name</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string CacheIndexDirectoryConstant = "cif";
		/// <summary>Constant for the cache solution directory name</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string SolutionDirectoryConstant = "sol";
		/// <summary>Constant for solutions configuration file in solutions directory</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string ConfigurationDirectoryConstant = "conf";
		/// <summary>Constant for the Preemptive Solution server url file name</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string PesUrlFileConstant = "__URL__";
		/// <summary>Constant for the public key file name</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string PublicKeyFileConstant = "__pk__";
		/// <summary>Constant for the printer model name used when we want all the solutions</summary>
		[ SuppressMessage( "Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate" ) ]
		internal const string AllSolutionsInServerConstant = "__AllSolutionsInServer__";

		/// <summary>Tag name in the XML index file</summary>
		internal const string CacheIndexNodeConstant = "CI";
		/// <summary>Tag name in the XML index file</summary>
		internal const string CacheEntryNodeConstant = "CE";
		/// <summary>Tag name in the XML index file</summary>
		internal const string OperatingSystemNodeConstant = "OS";
		/// <summary>Tag name in the XML index file</summary>
		internal const string LocaleNodeConstant = "Loc";
		/// <summary>Tag name in the XML index file</summary>
		internal const string PrinterModelNodeConstant = "PM";
		/// <summary>Tag name in the XML index file</summary>
		internal const string ApplicationNameNodeConstant = "App";
		/// <summary>Tag name in the XML index file</summary>
		internal const string SolutionIdNodeConstant = "SID";
        /// <summary>Tag name in the XML index file</summary>
        internal const string CollectionIdNodeConstant = "CID";
		
		/// <summary>Tag name in the XML index file</summary>
		internal const string PELastUpdateDateNodeConstant = "PELUD";
		/// <summary>Tag name in the XML index file</summary>
		internal const string LastUpdateDateNodeConstant = "LUD";
		/// <summary>Tag name in the XML index file</summary>
		internal const string PrinterModuleNodeConstant = "PM";
		/// <summary>Tag name in the XML index file</summary>
		internal const string UpdateDateNodeConstant = "UD";


		/// <summary>Synchronization constant</summary>
		internal const string CacheMutexProtectionConstant = "Cache Written Protection";
		#endregion

		#region default solution server
		/// <summary>Default Preemptive Server URL.</summary>
		internal static string PesUrlConstant = "https://pes.example/pes/PesRequestListener";
		#endregion


	}
}
