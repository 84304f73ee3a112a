/*
 * A dictionary of attributes keyed by each attribute's Name, with helpers that test named flags. A
 * flag counts as set only when its attribute exists, has at least one value, and its first value
 * compares equal to "1". For example, values ["1","0"] give true, while ["true"], an empty value
 * list or a missing attribute give false. The serialization constructor lets the serializable base
 * dictionary be rebuilt.
 */
using System;
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    [Serializable()]
    public class AttributesDictionary : Dictionary<string, Attrib>
    {
        private const string RebootFlagAttributeConstant = "RebootFlag";
        private const string AdminFlagAttributeConstant = "AdminFlag";
        private const string NoPrintFlagAttributeConstant = "NoPrintFlag";
        private const string ConnectedToInternetFlagAttributeConstant = "ConnectedToInternet";
        private const string TrueFlagValueConstant = "1";

        protected AttributesDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        internal AttributesDictionary()
            : base()
        {
        }

        /// <summary>
        /// Uses attribute.Name as the key, so adding a second attribute with the same name throws
        /// the ArgumentException of Dictionary.Add.
        /// </summary>
        public new void Add(Attrib attribute)
        {
            if (attribute == null)
                throw new ArgumentNullException("attribute");

            base.Add(attribute.Name, attribute);
        }

        public bool RebootFlagIsSet()
        {
            return FlagIsSet(RebootFlagAttributeConstant);
        }

        public bool AdminFlagIsSet()
        {
            return FlagIsSet(AdminFlagAttributeConstant);
        }

        public bool NoPrintFlagIsSet()
        {
            return FlagIsSet(NoPrintFlagAttributeConstant);
        }

        public bool ConnectedToInternetFlagIsSet()
        {
            return FlagIsSet(ConnectedToInternetFlagAttributeConstant);
        }

        /// <summary>
        /// flagName must be non-null and non-empty. Only the first value is checked, and any
        /// further values are ignored.
        /// </summary>
        public bool FlagIsSet(string flagName)
        {
            if (flagName==null)
                throw new System.ArgumentNullException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            if (flagName.Length==0)
                throw new ArgumentOutOfRangeException(System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[0].Name);

            bool ret = false;

            if (ContainsKey(flagName))
            {
                Attrib attribute = this[flagName];
                if (attribute.Values.Count>=1)
                    ret = (attribute.Values[0].CompareTo(TrueFlagValueConstant) == 0);
            }
            return ret;
        }
    }
}
