/*
 * Looks up localized strings by resource key, merging the string dictionary into the application's
 * resources on first use. Without a running application, or when the key is missing, it returns an
 * empty string and logs missing keys.
 */
using System;
using System.Windows;
using log4net;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Services
{
	public class LiteralStringLocatorService : ILiteralStringLocator
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(HPDesignjetUtilityLogger));

		private bool initialized = false;

		/// <summary>
		/// Gets the string value from resource dictionary.
		/// </summary>
		/// <param name='idValue'>
		/// Resource name as depicted in XAML resource file
		/// </param>
		public string GetStringNames(string idValue)
		{
			string str = string.Empty;

			if (Application.Current != null)
			{
				lock (this)
				{
					// The lock and flag make the dictionary merge happen once, even if several
					// threads call at the same time.
					if (!this.initialized)
					{
						var dic = new ResourceDictionary();
						dic.Source = new System.Uri("/view/LocStringDic.xaml", UriKind.Relative);

						Application.Current.Resources.MergedDictionaries.Add(dic);
						this.initialized = true;
					}
				}

				try
				{
					// The "as" cast gives null, not empty, when the key maps to a resource that is
					// not a string.
					str = Application.Current.FindResource(idValue) as String;
				}
				catch (System.Windows.ResourceReferenceKeyNotFoundException)
				{
					string message = "Key <" + idValue + "> not found!!! Return empty string";
					Log.Error(message);
				}

			}

			return str;

		}

	}

}
