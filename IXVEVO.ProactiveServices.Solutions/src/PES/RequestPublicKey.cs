namespace IXVEVO.ProactiveServices.Solutions.PES
{
	/// <summary>
    /// Summary description for RequestPublicKey.
	/// </summary>
    internal class RequestPublicKey : Request
	{
        #region Member Variables
        private const string publicKeyConstant = "publicKey";
        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        internal RequestPublicKey()
            : base(null)
        {
        }
        #endregion Constructor

       	#region Properties
		/// <summary>
		/// Gets the request type.
		/// </summary>
		/// <value>
		/// The message type string.
		/// </value>
		internal override string RequestType
		{
			get
			{
                return publicKeyConstant;
			}
        }
        #endregion Properties

        #region Protected methods
        protected override bool RenderClientRequestSettings()
        {
            return true;
        }

        protected override bool RenderParameters()
        {
            return true;
        }
        #endregion Protected methods
	}
}
