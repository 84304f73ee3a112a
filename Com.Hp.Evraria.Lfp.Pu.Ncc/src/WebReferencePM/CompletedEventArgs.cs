#pragma warning disable 1591

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.WebReferencePM {

    // Completion arguments of the asynchronous paper management calls, shared by the PM 4.0 and PM 4.7 clients.

    public delegate void getServiceVersionCompletedEventHandler(object sender, getServiceVersionCompletedEventArgs e);

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getServiceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the reply values in the order the call returned them. Only index 0 is ever read;
        /// the remaining entries have no accessor.
        /// </summary>
        private object[] results;

        /// <summary>
        /// The constructor is internal, so only code in this assembly builds these arguments. The
        /// exception, cancelled and userState values go straight to the base class, which exposes
        /// them as Error, Cancelled and UserState.
        /// </summary>
        internal getServiceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array is stored as given, with no copy and no length check. A null or empty
            // array fails only later, when Result indexes it.
            this.results = results;
        }

        public int Result {
            get {
                // If the call failed, this throws TargetInvocationException wrapping Error; if the
                // call was cancelled, it throws InvalidOperationException. Either way the results
                // array is never indexed.
                this.RaiseExceptionIfNecessary();
                // This unboxes the first reply value. If that entry is null or holds anything
                // other than a boxed int, the cast throws rather than returning 0.
                return ((int)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSupportedPrintmodesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// Holds the same positional reply array as every other class here. Only its first element
        /// matters to Result.
        /// </summary>
        private object[] results;

        internal getSupportedPrintmodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public mediumPmodesList Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null entry comes back as a null list. An entry of any other type throws
                // InvalidCastException.
                return ((mediumPmodesList)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getCurrentLoadedMediaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getCurrentLoadedMediaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This is a reference cast, so a missing reply value yields null rather than an
                // empty string.
                return ((string)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMediumListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getMediumListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MediumList Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The list object is passed on exactly as the reply produced it. Its Medium array
                // is not inspected here.
                return ((MediumList)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMediumCategoryListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getMediumCategoryListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public CategoryLocalization[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The categories arrive as an array. A null entry yields null, so any caller that
                // loops over the result has to check for it first.
                return ((CategoryLocalization[])(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setMediumPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal setMediumPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The same array the asynchronous call produced is kept here; later changes to it show
            // through Result.
            this.results = results;
        }

        public Outcome Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Hands back whatever status the reply carried as the call's result, with no
                // interpretation.
                return ((Outcome)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setDefaultPaperPresetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal setDefaultPaperPresetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.Xml.XmlElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The raw XML element of the reply is left for the caller to read. No typed object
                // is built from it.
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMediumListVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getMediumListVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The version arrives as plain text and is passed on without being parsed or
                // compared.
                return ((string)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The profile contents are handed over as bytes exactly as stored in the reply
                // array. Nothing here checks their length or format.
                return ((byte[])(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal setProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Outcome Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Like every Result here, this throws on a failed or cancelled call before the
                // cast is reached.
                return ((Outcome)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class newCustomMediumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal newCustomMediumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Medium Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the Medium object from the reply. A null entry gives null, so the caller
                // must check before reading its members.
                return ((Medium)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deleteCustomMediumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal deleteCustomMediumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Outcome Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This follows the same pattern as setMediumProperties and setProfile: one status
                // value from index 0.
                return ((Outcome)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deleteProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal deleteProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public Outcome Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An entry of the wrong type throws InvalidCastException, not a null result.
                return ((Outcome)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getIdentificationPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getIdentificationPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public IdentifierProperties Result {
            get {
                this.RaiseExceptionIfNecessary();
                // IdentifierProperties declares no members, so this value tells the caller only
                // whether the reply held an object.
                return ((IdentifierProperties)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setIdentificationPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal setIdentificationPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.Xml.XmlElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A raw XML element, as with setDefaultPaperPreset. A null entry gives null.
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getCurrentICCProfilerStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal getCurrentICCProfilerStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The profiler status is passed on as plain text; nothing here checks its content.
                return ((string)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class restoreICCProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal restoreICCProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.Xml.XmlElement Result {
            get {
                this.RaiseExceptionIfNecessary();
                // As with the other XmlElement results, a null entry gives null, and an entry of
                // any other type throws.
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }

}

#pragma warning restore 1591
