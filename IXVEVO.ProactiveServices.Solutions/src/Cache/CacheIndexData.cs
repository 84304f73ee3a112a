namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// DataStructure to hold like a linked-list. 
    /// </summary>
    /// <remarks>
    /// The object creates the whole structure with all the parameters availiable. It can then be recursively decodded
    /// to store the info in solution cache index file.    
    /// </remarks>
	internal class CacheIndexData
	{
        private string m_operatingSystem;
        private string m_locale;
        private string m_printerModel;
        private string m_appilcationName;
        private string m_solutionId;
        private string m_collectionId;
        
        #region Properties
        ///<summary>
        ///Accessor for the member variable containing Operating System value
        /// </summary>
        internal string OS
        {
            get
            {
                return m_operatingSystem;
            }
            
            set
            {
                m_operatingSystem = value;
            }
        }

        ///<summary>
        ///Accessor for the member variable containing Language
        /// </summary>
        internal string Loc
        {
            get
            {
                return m_locale;
            }
            
            set
            {
                m_locale = value;
            }
        }
        ///<summary> 
        ///Accessor for the member variable containing Printer Model
        /// </summary>
        internal string PM
        {
            get
            {
                return m_printerModel;
            }
            
            set
            {
                m_printerModel = value;
            }
        }

        ///<summary> 
        ///Accessor for the member variable containing Application Name
        /// </summary>
        internal string App
        {
            get
            {
                return m_appilcationName;
            }
           
            set
            {
                m_appilcationName = value;
            }
        }

        ///<summary> 
        ///Accessor for the member variable containing Solution ID
        /// </summary>
        internal string SID
        {
            get
            {
                return m_solutionId;
            }
            
            set
            {
                m_solutionId = value;
            }
        }

        ///<summary> 
        ///Accessor for the member variable containing Collectio ID
        /// </summary>
        internal string CID
        {
            get
            {
                return m_collectionId;
            }
           
            set
            {
                m_collectionId = value;
            }
        }
        #endregion Properties
	}
}
