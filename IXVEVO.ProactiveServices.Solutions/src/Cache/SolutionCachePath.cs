using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for SolutionCachePath.
	/// </summary>
	internal class SolutionCachePath 
	{
		private string path;

		internal string Path
		{
			get { return path; }
		}

		internal enum DirectoryCategory
		{
			None = 0,
			Cif = 1,
			Sol = 2,
			Conf = 3
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name to append to the path.</param>
		/// <param name="directoryCategory">Category of directory.</param>
		internal SolutionCachePath(string name, DirectoryCategory directoryCategory)
		{
			bool isFile = true;
			DataFilePath	dataFilePath	= new DataFilePath();

			// Every category sits under the same valtano folder; None stays at that folder.
			path = dataFilePath.Append("valtano", true);

			switch (directoryCategory)
			{
				case DirectoryCategory.Cif:
					path = dataFilePath.Append("cif", true);
					break;
				case DirectoryCategory.Sol:
					path = dataFilePath.Append("sol", true);
					// A Sol name is added as a directory, while Cif and Conf names are added as
					// files.
					isFile = false;
					break;
				case DirectoryCategory.Conf:
					path = dataFilePath.Append("conf", true);
					break;
			}

			// An empty name gives the category folder itself; a null name throws.
			if (name.Length > 0)
			{
				path = dataFilePath.Append(name, isFile);
			}
		}
	}
}
