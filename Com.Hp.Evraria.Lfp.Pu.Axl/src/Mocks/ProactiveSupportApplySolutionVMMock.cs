namespace Com.Hp.Evraria.Lfp.Pu.Axl.Mocks
{
    using System;
    using Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Services;

    /// <summary>
    /// Mock Apply Solution VM for unit testing
    /// </summary>
    public class ProactiveSupportApplySolutionVMMock : ProactiveSupportApplySolutionVM
    {
        private string myTitle = "HP Designjet Utility - HP Proactive Support Accept Solution";

        private string myApplySolutionTitle = "Please wait while HP Proactive Support applies the solution: New Printer Utility version available.";

        private string myIndexStep = string.Empty;

        private string myDescriptionStep = "Downloading latest Printer Utility from hp servers...";

        private string myTextFinishProcess = "Solution successfully applied.";

        private BELNERELAcceptPrescriptionEventMock acceptPrescriptionMock; 

        /// <summary>
        /// Create an instance with default values
        /// </summary>
        public ProactiveSupportApplySolutionVMMock() : base(ServiceLocator.GetService<ILiteralStringLocator>())
        {
            // Must run first: it creates acceptPrescriptionMock, and the step text below reads
            // from it.
            this.FillApplySolutionInfoStart();
            // With the values set in FillApplySolutionInfoStart this gives "Step 1 of 4".
            this.myIndexStep = MakeApplySolutionSteps(this.acceptPrescriptionMock);
        }

        /// <summary>
        /// Gets the form title.
        /// </summary>
        public string FormTitle
        {
            get
            {
                return this.myTitle;
            }
        }

        /// <summary>
        /// Gets the apply solution title.
        /// </summary>
        public string ApplySolutionTitle
        {
            get
            {
                return this.myApplySolutionTitle;
            }
        }

        /// <summary>
        /// Gets the index step.
        /// </summary>
        public string IndexStep
        {
            get
            {
                return this.myIndexStep;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.myDescriptionStep;
            }
        }

        /// <summary>
        /// Gets the text when process is finish.
        /// </summary>
        public string TextFinishProcess
        {
            get
            {
                return this.myTextFinishProcess;
            }
        }
        
        /// <summary>
        /// Creates and Fills a PS start solution process.
        /// </summary>
        private void FillApplySolutionInfoStart()
        {
            this.acceptPrescriptionMock = new BELNERELAcceptPrescriptionEventMock();
            this.acceptPrescriptionMock.CurrentStep = 1;
            // These are fixed sample values: the first of four steps.
            this.acceptPrescriptionMock.TotalSteps = 4;
        }

        /// <summary>
        /// Makes the apply solution steps.
        /// </summary>
        /// <param name="acceptPrescriptionMock">The accept prescription mock.</param>
        /// <returns>String with the current step</returns>
        private static string MakeApplySolutionSteps(BELNERELAcceptPrescriptionEventMock acceptPrescriptionMock)
        {
            // The ints are joined by string concatenation with no formatting, so CurrentStep 2 and
            // TotalSteps 4 give "Step 2 of 4".
            return "Step " + acceptPrescriptionMock.CurrentStep + " of " + acceptPrescriptionMock.TotalSteps;
        }

        internal class BELNERELAcceptPrescriptionEventMock
        {
            public int CurrentStep { get; set; }

            public int TotalSteps { get; set; }

            /// <summary>
            /// Both counts start at zero, so without FillApplySolutionInfoStart the text would read
            /// "Step 0 of 0".
            /// </summary>
            public BELNERELAcceptPrescriptionEventMock()
            {
                this.CurrentStep = 0;
                this.TotalSteps = 0;
            }
        }

    }
}
