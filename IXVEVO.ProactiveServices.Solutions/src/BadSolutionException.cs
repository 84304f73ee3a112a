namespace IXVEVO.ProactiveServices.Solutions
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines exception thrown by the SolutionParser when it found
    /// malformed content.
    /// </summary>
    [Serializable]
    public sealed class BadSolutionException : Exception
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        /// <param name="info">
        /// A System.Runtime.Serialization.SerializationInfo object that holds
        /// the serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// A System.Runtime.Serialization.StreamingContext object that contains
        /// contextual information about the source or destination.
        /// </param>
        private BadSolutionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        public BadSolutionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public BadSolutionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="innerException">
        ///The exception that is the cause of the current exception, or a null
        ///reference if no inner exception is specified.
        /// </param>
        public BadSolutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="innerException">
        ///The exception that is the cause of the current exception, or a null
        ///reference if no inner exception is specified.
        /// </param>
        /// <param name="lineNumber">
        /// Line number at which the error was detected.
        /// </param>
        /// <param name="linePosition">
        /// Character position at which the error was detected.
        /// </param>
        /// <param name="reason">
        /// The reason of the exception.
        /// </param>
        /// <param name="xpath">
        /// XPath to the node in which the error was detected.
        /// </param>
        public BadSolutionException(string message, Exception innerException, int lineNumber, int linePosition, BadSolutionReason reason, string xpath)
           : base(message, innerException)
        {
            // The Data keys are taken from this constructor's own parameter names, and the
            // properties below look them up by the literal strings "lineNumber", "linePosition",
            // "reason" and "xpath". Renaming a parameter changes its key, and the matching
            // property then quietly returns its default.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            // Indexes 2 to 5 follow the parameter order of this signature, so reordering or
            // inserting parameters pairs a name with the wrong value. Each key is added once,
            // because Data.Add throws on a duplicate key.
            Data.Add(parameters[2].Name, lineNumber);
            Data.Add(parameters[3].Name, linePosition);
            Data.Add(parameters[4].Name, reason);
            // An int, an enum and a string can be stored in Data. Exception serializes Data with
            // its own state, so the private serialization constructor restores these details
            // without extra code.
            Data.Add(parameters[5].Name, xpath);
        }

        /// <summary>
        /// Initializes a new instance of the BadSolutionException class.
        /// </summary>
        /// <param name="reason">
        /// The reason of the exception.
        /// </param>
        /// <param name="xpath">
        /// XPath to the node in which the error was detected.
        /// </param>
        public BadSolutionException(BadSolutionReason reason, string xpath)
            : base(string.Format("BadSolution: {0} at {1}", reason.ToString(), xpath))
        {
            // Only the reason and the XPath are recorded here, so LineNumber and LinePosition read
            // 0 for exceptions built this way. With MissingSolutionId and "/solution" the message
            // reads "BadSolution: MissingSolutionId at /solution". A reason with no named member
            // prints as its number.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            // As in the constructor above, the keys come from the parameter names and must keep
            // matching the literals read by Reason and Xpath.
            Data.Add(parameters[0].Name, reason);
            Data.Add(parameters[1].Name, xpath);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets line number at which the error was detected.
        /// </summary>
        /// <value>
        /// Line number at which the error was detected.
        /// </value>
        public int LineNumber
        {
            get
            {
                // A missing key gives 0. The parameterless, message-only and reason/XPath
                // constructors never store a line number, so callers cannot tell "not known" from
                // a stored 0.
                if (this.Data.Contains("lineNumber"))
                {
                    // Unboxing needs an int exactly. Data is public and writable, so a value of
                    // another type stored under this key would make the getter throw
                    // InvalidCastException.
                    return (int)this.Data["lineNumber"];
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets character position at which the error was detected.
        /// </summary>
        /// <value>
        /// Character position at which the error was detected.
        /// </value>
        public int LinePosition
        {
            get
            {
                // A missing key gives 0, the same as LineNumber, and a stored 0 cannot be told
                // apart from an absent position.
                if (this.Data.Contains("linePosition"))
                {
                    // This unbox has the same rule as LineNumber and needs the stored value to be
                    // an int.
                    return (int)this.Data["linePosition"];
                }

                return 0;
            }
        }
        /// <summary>
        /// Gets the reason of the exception.
        /// </summary>
        /// <value>
        /// The reason of the exception.
        /// </value>
        public BadSolutionReason Reason
        {
            get
            {
                // Only the two constructors that take a reason add this key. The other
                // constructors leave it out, and the getter then reports BadSolutionReason.None.
                if (this.Data.Contains("reason"))
                {
                    // The value must be a boxed BadSolutionReason or its underlying int. Anything
                    // else under this key throws InvalidCastException.
                    return (BadSolutionReason)this.Data["reason"];
                }

                return BadSolutionReason.None;
            }
        }

        /// <summary>
        /// Gets XPath to the node in which the error was detected.
        /// </summary>
        /// <value>
        /// XPath to the node in which the error was detected.
        /// </value>
        public string Xpath
        {
            get
            {
                // Xpath is null in three cases: the key is missing, a null xpath was passed, or
                // the stored value is not a string, because "as" yields null there instead of
                // throwing.
                if (this.Data.Contains("xpath"))
                {
                    return this.Data["xpath"] as string;
                }

                return null;
            }
        }

         #endregion

        #region Subtypes
        /// <summary>
        /// Define reasons why the exception was raised.
        /// </summary>
        public enum BadSolutionReason : int
        {
            /// <summary>
            /// No exception was raised.
            /// </summary>
            None = 0,
            /// <summary>
            /// The root element of the Solution is invalid.
            /// </summary>
            InvalidRoot = 1,
            /// <summary>
            /// The Solution has no solution ID.
            /// </summary>
            MissingSolutionId = 2,
            /// <summary>
            /// The Solution has no valid date.
            /// </summary>
            MissingOrInvalidSolutionDate = 3,
            /// <summary>
            /// The Solution has no valid schemaVersion.
            /// </summary>
            MissingOrInvalidSchemaVersion = 4,
            /// <summary>
            /// The Solution has no collection ID.
            /// </summary>
            MissingCollectionId = 5,
            /// <summary>
            /// The Solution has no valid XMD.
            /// </summary>
            MissingOrInvalidXmd = 6,
            /// <summary>
            /// The Solution has no valid XRD.
            /// </summary>
            MissingOrInvalidXrd = 7,
            /// <summary>
            /// The Solution has no valid XID.
            /// </summary>
            MissingOrInvalidXid = 8,
            /// <summary>
            /// The Solution has invalid XAD.
            /// </summary>
            InvalidXad = 9,
            /// <summary>
            /// The Solution has an invalid severity.
            /// </summary>
            MissingOrInvalidSeverity = 10,
            /// <summary>
            /// The XMD is missing languages section.
            /// </summary>
            MissingXmdLanguages = 11,
            /// <summary>
            /// The XMD is missing models section.
            /// </summary>
            MissingXmdModels = 12,
            /// <summary>
            /// The XMD is missing the models value section.
            /// </summary>
            MissingModelsValue = 13,
            /// <summary>
            /// The XMD is missing products section.
            /// </summary>
            MissingXmdProducts = 14,
            /// <summary>
            /// The XMD is missing operating systems section.
            /// </summary>
            MissingXmdOperatingSystems = 15,
            /// <summary>
            /// The XMD is missing targets section.
            /// </summary>
            MissingXmdTargets = 16,
            /// <summary>
            /// One atom is missing an attribute name.
            /// </summary>
            MissingAttributeName = 17,
            /// <summary>
            /// One attribute is missing an attribute value.
            /// </summary>
            MissingAttributeValue = 18,
            /// <summary>
            /// One attribute has an invalid value.
            /// </summary>
            InvalidAttributeValue = 19,
            /// <summary>
            /// One atom is missing the atom type.
            /// </summary>
            MissingAtomType = 20,
            /// <summary>
            /// One atom has an invalid type.
            /// </summary>
            InvalidAtomType = 21,
            /// <summary>
            /// One atom has an invalid parameter set.
            /// </summary>
            InvalidAtom = 22,
            /// <summary>
            /// One atom has an invalid rel.
            /// </summary>
            MissingOrInvalidAtomRel = 23,
            /// <summary>
            /// One atom is mising the variable.
            /// </summary>
            MissingAtomVar = 24,
            /// <summary>
            /// One atom is missing the variable source.
            /// </summary>
            MissingAtomVarSource = 25,
            /// <summary>
            /// One atom is missing the variable xpath.
            /// </summary>
            MissingAtomVarXpath = 26,
            /// <summary>
            /// One atom is missing the indicator value.
            /// </summary>
            MissingAtomIndValue = 27,
            /// <summary>
            /// There is an invalid AND operator in the XRD.
            /// </summary>
            InvalidXrdAnd = 28,
            /// <summary>
            /// There is an invalid OR operator in the XRD.
            /// </summary>
            InvalidXrdOr = 29,
            /// <summary>
            /// There is an invalid NOT operator in the XRD.
            /// </summary>
            InvalidXrdNot = 30,
            /// <summary>
            /// There is an invalid LIST operator in the XRD.
            /// </summary>
            InvalidXrdList = 31,
            /// <summary>
            /// The XID does not have a valid title.
            /// </summary>
            MissingOrInvalidXidTitle = 32,
            /// <summary>
            /// The XID does not have a valid summary.
            /// </summary>
            MissingOrInvalidXidSummary = 33,
            /// <summary>
            /// The XID is missing paragraphs.
            /// </summary>
            MissingXidParagraph = 34,
            /// <summary>
            /// One of the additional informations is missing the URL.
            /// </summary>
            MissingAdditionalInformationUrl = 35,
            /// <summary>
            /// One of the additional informations is missing the label.
            /// </summary>
            MissingAdditionalInformationLabel = 36,
            /// <summary>
            /// The XID misses a message name.
            /// </summary>
            MissingMessageName = 37,
            /// <summary>
            /// The XID misses a message value.
            /// </summary>
            MissingMessageValue = 38,
            /// <summary>
            /// There was no localizations defined in the XMD.
            /// </summary>
            MissingLocalizationLanguages = 39,
            /// <summary>
            /// All the languages defined in the XMD must be provided.
            /// </summary>
            MissingLocalizationLanguagesValue = 40,
            /// <summary>
            /// There was no title defined in a localization element in the XID.
            /// </summary>
            MissingXidLocalizationTitle = 41,
            /// <summary>
            /// There was no summary defined in a localization element in the XID.
            /// </summary>
            MissingXidLocalizationSummary = 42,
            /// <summary>
            /// The XAD does not have onComplete attribute.
            /// </summary>
            MissingOrInvalidXadOnComplete = 43,
            /// <summary>
            /// The XAD does not have onComplete value.
            /// </summary>
            MissingXadOnCompleteValue = 44,
            /// <summary>
            /// The XAD must have one action (with status) or a switch to execute.
            /// </summary>
            MissingXadActionOrSwitch = 45,
            /// <summary>
            /// The action must have a status
            /// </summary>
            MissingXadActionStatus = 46,
            /// <summary>
            /// The XAD does not have a valid action type.
            /// </summary>
            MissingOrInvalidXadActionType = 47,
            /// <summary>
            /// The XAD action does not have a valid parameter name.
            /// </summary>
            MissingXadParameterName = 48,
            /// <summary>
            /// The XAD action does not have a valid parameter value.
            /// </summary>
            MissingXadParameterValue = 49,
            /// <summary>
            /// The XAD switch does not have a valid control.
            /// </summary>
            MissingXadSwitchControl = 50,
            /// <summary>
            /// The XAD switch does not have a valid case.
            /// </summary>
            MissingXadSwitchCase = 51,
            /// <summary>
            /// The XAD switch case does not have a valid value.
            /// </summary>
            MissingXadSwitchCaseValue = 52,
            /// <summary>
            /// The XAD switch case does not have a valid action.
            /// </summary>
            MissingXadSwitchCaseAction = 53,
            /// <summary>
            /// The XAD switch has an invalid default option.
            /// </summary>
            InvalidXadSwitchCaseDefault = 54,
            /// <summary>
            /// An invalid child node was found in an XAD node.
            /// </summary>
            InvalidXadChildNode = 55,
            /// <summary>
            /// An invalis critical attribute was set in an action node.
            /// </summary>
            InvalidXadActionCritical = 56,
            /// <summary>
            /// An invalid action status message was set.
            /// </summary>
            InvalidActionStatusMessage = 57,
            /// <summary>
            /// An invalid attribute value message was set.
            /// </summary>
            InvalidAttributeValueMessage = 58,
            /// <summary>
            /// An invalid action status type was set.
            /// </summary>
            InvalidActionStatusType = 59,
            /// <summary>
            /// An invalid child node was found in an XRD node.
            /// </summary>
            InvalidXrdChildNode = 60,
            /// <summary>
            /// An invalid operator attribute was set in an atom type node.
            /// </summary>
            InvalidAtomTypeOperator = 61,
            /// <summary>
            /// An invalid atom var format was found.
            /// </summary>
            InvalidAtomVarFormat = 62,
            /// <summary>
            /// An invalid atom source was defined.
            /// </summary>
            InvalidVarSource = 64,
            /// <summary>
            /// An action parameter value is missing.
            /// </summary>
            MissingActionParameter = 63,
            /// <summary>
            /// An invalid start index was defined.
            /// </summary>
            InvalidStartIndex = 65,
            /// <summary>
            /// An invalid length was defined.
            /// </summary>
            InvalidLength = 66,
            /// <summary>
            /// A message was not localized.
            /// </summary>
            MessageNotLocalized = 67
        }
        #endregion
    }
}
