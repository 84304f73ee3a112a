using System;
using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
    /// <summary>
    /// This class represents a collection of strings where any matching parameter, provided
    /// in the default injected <see cref="VariablesManager"/> object, its replaced 
    /// with its corresponding value.
    /// </summary>
    public sealed class ReplaceableStringCollection:StringCollection
    {
        /// <summary>
        /// Holds the variable sources that will be acceptable for replacement logic.
        /// </summary>
        private VariableSources m_sources;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="sources">The sources the string collection will perform replacement logic on.</param>
        public ReplaceableStringCollection(VariableSources sources)
        {
            m_sources = sources;
        }

        /// <summary>
        /// Gets or sets a string from the collection where any matching parameter, provided
        /// in the default injected <see cref="VariablesManager"/> object, its replaced 
        /// with its corresponding value.
        /// </summary>
        /// <value>The element at the specified index in the collection.</value>
        /// <param name="index">The zero-based index of the element in the collection.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero or index is equal to or greater than <see cref="StringCollection.Count"/></exception>
        public new string this[int index]
        {
            get
            {
                // Only reads are replaced; the stored string keeps its markers, so a later read
                // picks up the current values of the variables.
                return VariablesManager.Instance.Replace(base[index], m_sources);
            }
            set
            {
                // Stores the raw text unchanged, so a value read and written back is stored with
                // its variables already replaced.
                base[index] = value;
            }
        }
        /// <summary>
        /// Returns the enumerator capable of performing the string replacement operations.
        /// </summary>
        /// <returns>A ReplaceableStringEnumerator object that represents the string collection.</returns>
        public ReplaceableStringEnumerator GetEnumerator()
        {
            // The enumerator gets this collection's own sources, so foreach over this type
            // replaces with the same rules as the indexer.
            return new ReplaceableStringEnumerator(this, m_sources);
        }
    }
}
