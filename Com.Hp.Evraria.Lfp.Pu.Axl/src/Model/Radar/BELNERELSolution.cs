/*
 * Converts a solution-model Paragraph into a head, a content string and a list of label and target
 * links, one link per AdditionalInformation entry.
 */
using System.Collections.Generic;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
    public class BELNERELLink
    {
        public string Label { get; set; }
        public string Target { get; set; }
    }

    public class BELNERELParagraph
    {
        public string Head { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// <para>This BELNERELParagraph's BELNERELLink List.</para>
        /// </summary>
        public IList<BELNERELLink> LinkList
        {
            get
            {
                return this.internalLinkList;
            }
        }
        /// <summary>
        /// Created with the object and exposed only through LinkList, so callers can edit its items
        /// but cannot replace the list itself.
        /// </summary>
        private List<BELNERELLink> internalLinkList = new List<BELNERELLink>();


        public BELNERELParagraph(Paragraph paragraph)
        {
            // A null paragraph leaves Head and Content null and the link list empty.
            if (null != paragraph)
            {
                this.Head = paragraph.Head;
                this.Content = paragraph.Body;

                // Each entry's Url becomes its link's Target, and links keep the source order.
                foreach (AdditionalInformation additionalInformation in paragraph.AdditionalInformations)
                {
                    BELNERELLink link = new BELNERELLink();
                    link.Label = additionalInformation.Label;
                    link.Target = additionalInformation.Url;
                    this.internalLinkList.Add(link);
                }
            }
        }
    }
}
