using System;
using System.Collections;
using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
    /// <summary>
    /// <para>This class holds the basic capabilities of a collection of variables that can be replaced.</para>
    /// <para>A ReplaceableStringEnumerator is created so the string replacement can be done when using it
    /// in a foreach using this class capabilities.</para>
    /// </summary>
    public sealed class ReplaceableStringEnumerator
    {
        /// <summary>
        /// Holds the variable sources that will be acceptable for replacement logic.
        /// </summary>
        private VariableSources sources;

        /// <summary>
        /// Class that supports a simple iteration over a collection.
        /// </summary>
        private IEnumerator baseEnumerator;

        /// <summary>
        /// Temporary holder for the enumerated list.
        /// </summary>
        private IEnumerable temp;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mappings">A string collection to enumerate through in order to replace values</param>
        /// <param name="sources">A collection of flags representing the type of variables to perform replacement on.</param>
        public ReplaceableStringEnumerator(StringCollection mappings, VariableSources sources)
        {
            // The enumerator reads the same StringCollection the caller passed in, so adding or
            // removing strings while enumerating makes MoveNext throw InvalidOperationException.
            this.temp = mappings;
            this.baseEnumerator = this.temp.GetEnumerator();
            this.sources = sources;
        }

        #region IEnumerator Members

        /// <summary>
        /// Advances the enumerator to the next element in the collection.
        /// </summary>
        /// <returns>
        /// true if the enumerator was successfully advanced to the next
        /// element; false if the enumerator has passed the end of the
        /// collection.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">The collection was modified after the enumerator was created.</exception>
        public bool MoveNext()
        {
            // Only the position moves here; no replacement is done until Current is read.
            return this.baseEnumerator.MoveNext();
        }

        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public void Reset()
        {
            this.baseEnumerator.Reset();
        }
        #endregion

        /// <summary>
        /// Gets a string from the collection enumerated where any matching parameter, provided
        /// in the default injected <see cref="VariablesManager"/> object, its replaced 
        /// with its corresponding value.
        /// </summary>
        /// <value>The current element with replaced variables in the collection.</value>
        /// <exception cref="System.InvalidOperationException">The enumerator is positioned before the first element of the collection or after the last element.</exception>
        public string Current
        {
            get
            {
                // Replacement happens on every read of Current, not once per element, so two reads
                // of the same position can differ if variables change in between (for example NOW
                // after midnight).
                return VariablesManager.Instance.Replace((string)this.baseEnumerator.Current, this.sources);
            }
        }
    }
}
