/*
 * Supplies a recommendation-detail view model filled with sample paragraphs. The constructor
 * passes the base class an ILiteralStringLocator fetched from ServiceLocator, sets the title and
 * the Action and Urgent flags, and then calls FillRecommendationInfo. That method builds ten
 * library Paragraph objects with different mixes of Head, Body and link content, and adds each
 * one, wrapped, to the inherited RecommendationInfo collection.
 */
using System;
using System.Collections.Generic;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar;
using Com.Hp.Evraria.Lfp.Pu.Axl.Services;
using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Paragraph = Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.BELNERELParagraph;
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    public class ProactiveSupportRecommendationInfoVMMock :
        ProactiveSupportRecommendationInfoVM
    {
        /// <summary>
        /// Backing string for the read-only FormTitle. Nothing in this class changes it.
        /// </summary>
        private String myTitle = "HP Designjet Utility - HP Proactive Support";
         
        #region Constructor

        /// <summary>
        /// The locator is fetched while the base-constructor argument is being evaluated, so this
        /// service lookup happens before any of the mock's own setup.
        /// </summary>
        public ProactiveSupportRecommendationInfoVMMock()
            : base(ServiceLocator.GetService<ILiteralStringLocator>())
        {
            this.DeviceRecommendationTitle = "HP Designjet T520 24px: My recommendation title.";
            // Action and Urgent are both set before the fill runs, so the sample shows both flags
            // on.
            this.Action = true;
            this.Urgent = true;

            FillRecommendationInfo();
        }
        #endregion //Constructor

        #region Properties

        public String FormTitle
        {
            get { return myTitle; }
        }
        
        #endregion //Properties

        #region Methods

        /// <summary>
        /// The ten paragraphs come in three shapes. The first has Head, Body and two
        /// AdditionalInformation entries. Paragraphs two to four and nine to ten have Head and
        /// Body. Paragraphs five to eight set only Body, so their Head keeps whatever default the
        /// library type gives it.
        /// </summary>
        protected void FillRecommendationInfo()
        {
            // The fully qualified name is needed because the alias Paragraph in this file refers
            // to the BELNERELParagraph wrapper, not to the library type.
            IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            // The Add calls below cast AdditionalInformations to List<AdditionalInformation>. This
            // works only while the property's runtime object is a List; any other collection type
            // makes the cast throw InvalidCastException.
            AdditionalInformation additionalInformation = new AdditionalInformation();
            additionalInformation.Label = "My Resharper";
            additionalInformation.Url = "http://www.jetbrains.com/resharper/";
            ((List<AdditionalInformation>)defaultParagraph.AdditionalInformations).Add(additionalInformation);
            AdditionalInformation additionalInformation1 = new AdditionalInformation();
            additionalInformation1.Label = "My Google";
            additionalInformation1.Url = "http://http://www.google.es/";
            ((List<AdditionalInformation>)defaultParagraph.AdditionalInformations).Add(additionalInformation1);
            // Each library paragraph is wrapped in BELNERELParagraph before it is added, so the screen
            // only ever binds to the wrapper type.
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
           
            // A new Paragraph is assigned before each wrapper is created, so no two wrappers are
            // handed the same object.
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph)); 
                    
            
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
            
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
            
            // Paragraphs five to eight set only Body.
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
                       
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
            
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
            
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));

            // The last two paragraphs go back to the Head-and-Body shape. That brings
            // RecommendationInfo to ten added entries.
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));
            
            defaultParagraph = new IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Paragraph();
            defaultParagraph.Head = "myHead";
            defaultParagraph.Body = "MyBody";
            RecommendationInfo.Add(new Paragraph(defaultParagraph));

        }
        #endregion //Methods
   
	}
}
