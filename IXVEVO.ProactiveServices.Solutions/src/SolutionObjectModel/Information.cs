/*
 * Holds a solution's title, summary, paragraphs, messages and localizations. Title and Summary are
 * stored raw, and variable placeholders are replaced on every read using the user, system and
 * custom variable sources, so the result follows the current variable values.
 * GetApplicationParagraphs filters paragraphs by their target list.
 */
using System;
using System.Collections.Generic;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
 public class Information
    {
        private ParagraphsCollection m_paragraphs;
        private MessagesDictionary m_messages;
        private LocalizationsDictionary m_localizations;
        private string m_title;
        private string m_summary;
        internal Information()
        {
            m_paragraphs = new ParagraphsCollection();
            m_messages = new MessagesDictionary();
            m_localizations = new LocalizationsDictionary();
            m_summary = "";
            m_title="";
        }

        public string Title
        {
            get
            {
                return VariablesManager.Instance.Replace(m_title, VariableSources.User | VariableSources.System | VariableSources.Custom);
            }
            set
            {
                m_title = value;
            }
        }

        public string Summary
        {
            get
            {
                return VariablesManager.Instance.Replace(m_summary, VariableSources.User | VariableSources.System | VariableSources.Custom);
            }
            set
            {
                m_summary = value;
            }
        }

        public ParagraphsCollection AllParagraphs
        {
            get
            {
                return m_paragraphs;
            }
        }

        /// <summary>
        /// A lazy iterator: paragraphs with no targets are returned for every application, and the
        /// others only when their Targets contain applicationName. Because the method uses yield,
        /// the argument checks run at the first MoveNext, not at the call.
        /// </summary>
        public IEnumerable <Paragraph > GetApplicationParagraphs(string applicationName)
        {
            if (applicationName==null)
                throw new ArgumentNullException("applicationName");

            if (applicationName.Length==0)
                throw new ArgumentOutOfRangeException("applicationName");

            foreach (Paragraph paragraph in this.AllParagraphs)
            {
                if (paragraph.Targets.Count==0)
                    yield return paragraph;
                else
                    if (paragraph.Targets.Count>0)
                        if (paragraph.Targets.Contains(applicationName))
                            yield return paragraph;
            }
        }

        public MessagesDictionary Messages
        {
            get
            {
                return m_messages;
            }
        }

        public LocalizationsDictionary Localizations
        {
            get
            {
                return m_localizations;
            }
        }
     }
}
