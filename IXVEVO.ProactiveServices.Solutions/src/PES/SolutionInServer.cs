namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// This class represents a pes server solutions
    /// </summary>
    internal class SolutionInServer 
    {

        #region Member Variables
        private string solutionId;
        private string collectionId;
        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="solutionId">Id of the solution.</param>
        /// <param name="collectionId">Id of the solution's collection.</param>
        internal SolutionInServer(string solutionId, string collectionId)
        {
            this.solutionId = solutionId;
            this.collectionId = collectionId;
        }
        #endregion Constructor

        #region Properties
        internal string SolutionId
        {
            get
            {
                return solutionId;
            }
        }

        internal string CollectionID
        {
            get
            {
                return collectionId;
            }
        }
        #endregion Properties
    }
}
