/*
 * Finds the solution entries in cache index XML whose fields agree with a set of conditions, using
 * a small state machine driven by the base parser's element and text callbacks. The machine waits
 * for a CI element, then for CE entries inside it, then walks each child field of an entry through
 * its start, its text and its end. At each field end the field name is checked against Conditions,
 * and SID and CID values are remembered. At the end of a CE, a still-matching entry becomes a
 * SolutionInCache in the result list. Callers fill Conditions and then call GetSolutions; state
 * and results live in fields and are not reset, so a second call on the same instance continues
 * from the earlier state and adds to the earlier results.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;
using System.IO;

using IXVEVO.ProactiveServices.Ccl.DataFile;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
    //State during cache index query parsing
    internal enum ParseQueryState
    {
        /// <summary>
        /// No switch case handles this value, so once OnXmlException sets it, every later callback
        /// does nothing.
        /// </summary>
        PARSER_ERROR  = -1,
        PARSER_S0, //search for CI
        PARSER_FSA1, //search for CE
        PARSER_FSA2, //search for CE field
        PARSER_FSA3, //search for CE field value
        PARSER_FSA4  //search for CE field end
    }

    /// <summary>
    /// Class for searching CACHE index
    /// Parser to get each matching solution entry from the index data
    /// </summary>
    internal class CacheIndexQueryParser: DataFileParser
    {
        private ConditionsCollection m_conditions;
        private SolutionInCache m_solution;
        private Collection<SolutionInCache> m_solutions;
        /// <summary>
        /// Held as an int and compared through casts; its default 0 is PARSER_S0, so a new parser
        /// starts by looking for CI.
        /// </summary>
        private int m_state;
        /// <summary>
        /// Set true when a CE starts and cleared by the first field that contradicts a condition;
        /// read when that CE ends.
        /// </summary>
        private bool m_isQueriedItem;
        /// <summary>
        /// Text of the current field; it stays empty for a field with no text, such as
        /// &lt;X&gt;&lt;/X&gt; or &lt;X /&gt;.
        /// </summary>
        private string m_value;
        private string m_solutionId;
        private string m_collectionId;

        internal CacheIndexQueryParser()
            : base(true)
        {
            m_conditions = new ConditionsCollection();
            m_solutions = new Collection<SolutionInCache>();
        }

        internal ConditionsCollection Conditions
        {
            get
            {
                return m_conditions;
            }
        }

        /// <summary>
        /// Runs the whole parse over content and returns the very list this parser fills, not a
        /// copy.
        /// </summary>
        internal Collection<SolutionInCache> GetSolutions(string content)
        {
            this.Parse(content);
            return this.m_solutions;
        }

        protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch (m_state)
            {
                case((int)ParseQueryState.PARSER_S0) ://CI
                    if (reader.Name == "CI")
                        m_state = (int) ParseQueryState.PARSER_FSA1;
                    break;
                case((int)ParseQueryState.PARSER_FSA1):
                    if (reader.Name == "CE")
                    {
                        m_state = (int) ParseQueryState.PARSER_FSA2;
                        m_isQueriedItem = true;
                    }
                    break;
                case((int) ParseQueryState.PARSER_FSA2):
                    // Any child element of CE counts as a field, whatever its name.
                    m_state = (int) ParseQueryState.PARSER_FSA3;
                    // A field with no text has the empty value; written as <X />, it has no end
                    // tag, so it is ended here.
                    m_value = string.Empty;
                    if (reader.IsEmptyElement)
                        ParseEndElement(reader, writer);
                    break;
            }
            return true;
        }

        protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer)
        {
            switch(m_state)
            {
                // Only the first text node after a field start is kept; in FSA4 further text is
                // ignored until the field ends.
                case((int) ParseQueryState.PARSER_FSA3):
                    m_state = (int) ParseQueryState.PARSER_FSA4;
                    m_value = reader.Value;
                    break;
            }
            return true;
        }

        protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer)
        {
            switch (m_state)
            {
                case((int)ParseQueryState.PARSER_FSA3):
                case((int)ParseQueryState.PARSER_FSA4):
                    m_state = (int) ParseQueryState.PARSER_FSA2;
                    if (m_isQueriedItem)
                    {
                        // A condition rejects a CE only when it names this field and its value
                        // differs, so a condition on a field the entry lacks never rejects it.
                        // With conditions {PM=A}, a CE whose PM is B is dropped, while one with PM
                        // A or with no PM field is kept. The loop stops at the first mismatch.
                        for (int i = 0; (i < m_conditions.Count) && m_isQueriedItem; i++)
                        {
                            if (m_conditions[i].Name == reader.Name && m_conditions[i].Value != m_value)
                            {
                                m_isQueriedItem = false;
                            }
                        }
                    }
                    // SID and CID are recorded whether or not the entry matches, because the
                    // result is built from them when CE ends.
                    if (reader.Name == "SID")
                    {
                        m_solutionId = m_value;
                    }
                    if (reader.Name == "CID")
                    {
                        m_collectionId = m_value;
                    }
                    break;
                // End tags of other elements while in FSA2 leave the state unchanged.
                case((int)ParseQueryState.PARSER_FSA2):
                    if (reader.Name == "CE")
                    {
                        m_state = (int) ParseQueryState.PARSER_FSA1;
                        if (m_isQueriedItem)
                        {
                            m_solution = new SolutionInCache();
                            m_solution.SolutionId = m_solutionId;
                            m_solution.CollectionId = m_collectionId;
                            // Contains goes through SolutionInCache.Equals, which compares
                            // SolutionId only, so a later CE with an already listed SID is not
                            // added even if its CID differs.
                            if (!m_solutions.Contains(m_solution))
                                m_solutions.Add(m_solution);
                        }
                    }
                    break;
                // Closing CI returns to S0, so a later CI in the same content is searched as well.
                case((int)ParseQueryState.PARSER_FSA1):
                    if (reader.Name == "CI")
                    {
                        m_state = (int) ParseQueryState.PARSER_S0;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Called when the index data is not valid xml
        /// </summary>
        protected override string OnXmlException(XmlException e) {
            // Clearing the list makes GetSolutions return an empty result for invalid XML rather
            // than a partial one.
            m_state = (int)ParseQueryState.PARSER_ERROR;
            m_solutions.Clear();
            return null;
        }

        /// <summary>
        /// Leaves the state and any results gathered so far as they are.
        /// </summary>
        protected override string OnInvalidDataException(System.IO.InvalidDataException e)
        {
            return null;
        }
    }
}
