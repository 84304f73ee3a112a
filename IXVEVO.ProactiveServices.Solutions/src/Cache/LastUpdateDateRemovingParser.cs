using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for LastUpdateDateRemovingParser.
	/// </summary>
	internal class LastUpdateDateRemovingParser : DataFileRemovingParser
	{
		/// <summary>
		/// Root element "PELUD", child "LUD". Only LUD entries whose PM equals printerModel are
		/// removed.
		/// </summary>
		internal LastUpdateDateRemovingParser(string content, string printerModel) : base(
			"PELUD",
			"LUD")
		{
			Condition condition = new Condition();
			condition.Name = "PM"; 
			condition.Value = printerModel; //The printer model!!!! We want only one to be in the file at a time.

			Conditions.Add(condition);
		}
	}
}
