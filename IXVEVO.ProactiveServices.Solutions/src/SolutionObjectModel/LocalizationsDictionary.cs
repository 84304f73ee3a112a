/*
 * A dictionary from language to Localization, filled by an Add that registers one Localization
 * under each of its languages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    [Serializable()]
    public class LocalizationsDictionary: Dictionary<string, Localization>
    {
        internal LocalizationsDictionary()
            : base()
        {
        }

        protected LocalizationsDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// A Localization with no languages adds nothing. A language already present makes
        /// Dictionary.Add throw partway, leaving the languages added before it in place.
        /// </summary>
        public new void Add(Localization localization)
        {
            if (localization == null)
                throw new ArgumentNullException("localization");

            StringEnumerator languageEnum = localization.Languages.GetEnumerator();
            while (languageEnum.MoveNext())
            {
                string language = languageEnum.Current;
                base.Add(language, localization);
            }
        }
    }
}
