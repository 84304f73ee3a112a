/*
 * Holds the fixed strings used to read solution XML and to report on it, along with the
 * SolutionStatus enum. Most names come in a bare form for an element or attribute name, and in
 * path forms that are either relative to a context node ("./Name") or appended to a parent path
 * ("/Name"), so callers build queries by joining strings; for example "/XSD" + "/@id" gives
 * "/XSD/@id". The operator and data type strings match member names in the solution object model
 * enums, so text read from rule XML can be mapped onto those enums. All members are const, so each
 * value is fixed at compile time and the struct holds no instance state.
 */
using System;
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions
{    
    /// <summary>
    /// Structure containing the General constants for RadarSolution processing
    /// </summary>
    struct RadarSolutionConstants
    {
        /// <summary>
        /// Compared as text, so spacing and case must match the source exactly.
        /// </summary>
        internal const string NonCriticalConstant                           = "Non critical";
        /// <summary>
        /// Lower case, so this differs from bool.ToString(), which returns "True"; a case-sensitive
        /// comparison between the two fails.
        /// </summary>
        internal const string TrueConstant                                  = "true";
        internal const string FalseConstant                                 = "false";
        /// <summary>
        /// Root element name; the same text begins DsSignatureConstant and SlashXSDConstant.
        /// </summary>
        internal const string XSDConstant                                   = "XSD";

        /// <summary>
        /// The bare name is for reading the attribute directly from a node; the slash-at form below
        /// is appended to an element path instead.
        /// </summary>
        internal const string IdConstant                                    = "id";
        internal const string SlashAtIDConstant                             = "/@id";
        internal const string CollectionIDConstant                          = "collectionID";
        internal const string SlashAtCollectionIDConstant                   = "/@collectionID";
        /// <summary>
        /// Attribute holding the solution date, which is read using the YyyyMMddConstant pattern.
        /// </summary>
        internal const string SolutionDateConstant                          = "solutionDate";
        /// <summary>
        /// Date pattern for solutionDate, read as four-digit year, month, day, for example
        /// 20240105.
        /// </summary>
        internal const string YyyyMMddConstant                              = "yyyyMMdd";
        internal const string SlashAtSolutionDateConstant                   = "/@solutionDate";
        /// <summary>
        /// Its value is compared against the recognised version strings below.
        /// </summary>
        internal const string SchemaVersionConstant                         = "schemaVersion";
        internal const string SlashAtSchemaVersionConstant                  = "/@schemaVersion";
        /// <summary>
        /// Recognised schemaVersion values; a file with any other value does not match these.
        /// </summary>
        internal const string OneDotZeroConstant                            = "1.0";
        /// <summary>
        /// Matched as text, so a value such as "1.10" or "2.00" is not equal to any of these.
        /// </summary>
        internal const string OneDotOneConstant                             = "1.1";
        internal const string TwoDotZeroConstant                            = "2.0";

        /// <summary>
        /// Forms starting with "./" are relative to the current node, forms with "/" are joined
        /// onto a parent path.
        /// </summary>
        internal const string DotSlashXRDConstant                           = "./XRD";
        /// <summary>
        /// Joined onto a parent path, "/XSD" + "/XRD" gives "/XSD/XRD"; the doubled Constant in the
        /// name is part of the identifier.
        /// </summary>
        internal const string SlashXRDConstantConstant                      = "/XRD";
        /// <summary>
        /// Relative form; the absolute XsdXmdModelsValueConstant reaches into the same XMD element
        /// from the root.
        /// </summary>
        internal const string DotSlashXMDConstant                           = "./XMD";

        /// <summary>
        /// Bare section names; prefixing DotSlashConstant or SlashConstant turns them into paths,
        /// for example "./" + "Models" gives "./Models".
        /// </summary>
        internal const string SeverityConstant                              = "Severity";
        internal const string LanguagesConstant                             = "Languages";
        internal const string ModelsConstant                                = "Models";
        internal const string ProductsConstant                              = "Products";
        internal const string OperatingSystemsConstant                      = "OperatingSystems";
        internal const string TargetsConstant                               = "Targets";

        /// <summary>
        /// Relative paths used to read attribute names, types and values of a node.
        /// </summary>
        internal const string DotSlashAttributeConstant                     = "./Attribute";
        /// <summary>
        /// Selects Value children of the context node, while SlashValueConstant is appended to an
        /// existing path.
        /// </summary>
        internal const string DotSlashValueConstant                         = "./Value";
        internal const string SlashValueConstant                            = "/Value";
        /// <summary>
        /// The at sign selects the name attribute of the context node, not a child element called
        /// name.
        /// </summary>
        internal const string DotSlashAtNameConstant                        = "./@name";
        internal const string SlashAtNameConstant                           = "/@name";
        internal const string DotSlashAtTypeConstant                        = "./@type";
        /// <summary>
        /// Plain name with no path prefix, so it is compared with a value rather than used as a
        /// query.
        /// </summary>
        internal const string CreateRestorePointConstant                    = "CreateRestorePoint";

        /// <summary>
        /// Element names for localized title, summary and message text.
        /// </summary>
        internal const string DotSlashXIDConstant                           = "./XID";
        /// <summary>
        /// Appended to a parent path, unlike DotSlashXIDConstant, which is evaluated from the
        /// current node.
        /// </summary>
        internal const string SlashXIDConstant                              = "/XID";
        internal const string TitleConstant                                 = "Title";
        internal const string SummaryConstant                               = "Summary";
        /// <summary>
        /// MessageConstant below is the bare name for comparisons; this form is a relative query.
        /// </summary>
        internal const string DotSlashMessageConstant                       = "./Message";
        internal const string MessageConstant                               = "Message";
        internal const string DotSlashLocalizationConstant                  = "./Localization";
        /// <summary>
        /// Joiners for building paths from bare names: "./" + TitleConstant gives the same text as
        /// DotSlashTitleConstant.
        /// </summary>
        internal const string DotSlashConstant                              = "./";
        internal const string SlashConstant                                 = "/";
        internal const string DotSlashNameConstant                          = "./Name";            
        internal const string SlashNameConstant                             = "/Name";                
        internal const string DotSlashLanguagesConstant                     = "./Languages";
        internal const string SlashLanguagesConstant                        = "/Languages";
        internal const string DotSlashTitleConstant                         = "./Title";
        internal const string SlashTitleConstant                            = "/Title";
        internal const string DotSlashSummaryConstant                       = "./Summary";
        internal const string SlashSummaryConstant                          = "/Summary";
        /// <summary>
        /// A paragraph query returns every Paragraph child, not only the first.
        /// </summary>
        internal const string DotSlashParagraphConstant                     = "./Paragraph";
        internal const string SlashParagraphConstant                        = "/Paragraph";                
        internal const string DotSlashHeadConstant                          = "./Head";
        internal const string DotSlashBodyConstant                          = "./Body";         
        internal const string DotSlashTargetsConstant                       = "./Targets";
        internal const string DotSlashAdditionalInformationConstant         = "./AdditionalInformation";
        internal const string DotSlashURLConstant                           = "./URL";   
        internal const string SlashURLConstant                              = "/URL";
        internal const string DotSlashLabelConstant                         = "./Label";
        internal const string SlashLabelConstant                            = "/Label";

        /// <summary>
        /// Lower-case first letter, matching DotSlashOnCompleteConstant; XPath names are case
        /// sensitive, so "OnComplete" would not match.
        /// </summary>
        internal const string OnCompleteConstant                            = "onComplete";
        /// <summary>
        /// Bare form of DotSlashAttributeConstant, used for comparing node names.
        /// </summary>
        internal const string AttributeConstant                             = "Attribute";                

        /// <summary>
        /// Names of the statement elements inside an action list.
        /// </summary>
        internal const string ActionConstant                                = "Action";
        internal const string SwitchConstant                                = "Switch";    

        /// <summary>
        /// Relative and slash forms of the XAD element follow the same pattern as XRD and XMD.
        /// </summary>
        internal const string DotSlashXADConstant                           = "./XAD";
        internal const string SlashXADConstant                              = "/XAD";
        internal const string DotSlashActionConstant                        = "./Action";
        internal const string DotSlashSwitchConstant                        = "./Switch";
        internal const string SlashActionConstant                           = "/Action";        
        internal const string DotSlashOnCompleteConstant                    = "./onComplete";
        internal const string SlashOnCompleteConstant                       = "/onComplete";
        /// <summary>
        /// Selects every element child in document order, so Action and Switch statements come back
        /// interleaved as written and can be told apart by checking each name against
        /// ActionConstant and SwitchConstant.
        /// </summary>
        internal const string DotSlashStarConstant                          = "./*";
        /// <summary>
        /// Names read from switch, case and action nodes; attribute names are case sensitive in
        /// XPath.
        /// </summary>
        internal const string ControlConstant                               = "control";
        /// <summary>
        /// Appended to a Switch path to read its control attribute.
        /// </summary>
        internal const string SlashAtControlConstant                        = "/@control";
        internal const string DotSlashCaseConstant                          = "./Case";
        /// <summary>
        /// Joined onto a Switch path, "/Switch" + "/Case" selects every Case under it.
        /// </summary>
        internal const string SlashCaseConstant                             = "/Case";
        internal const string ValueConstant                                 = "value";
        /// <summary>
        /// Holds "value" in lower case, like ValueConstant, so the two select the same
        /// attribute.
        /// </summary>
        internal const string SlashAtValueConstant                          = "/@value";
        internal const string DefaultConstant                               = "default";
        /// <summary>
        /// Despite the name lacking "At", the value contains "@", so it selects the default
        /// attribute and not a Default element.
        /// </summary>
        internal const string SlashDefaultConstant                          = "/@default";        
        internal const string DotSlashTypeConstant                          = "./Type";
        internal const string SlashTypeConstant                             = "/Type";
        internal const string DotSlashParameterConstant                     = "./Parameter";
        internal const string SlashParameterConstant                        = "/Parameter";
        internal const string CriticalConstant                              = "critical";
        internal const string SlashAtCriticalConstant                       = "/@critical";
        internal const string StatusConstant                                = "status";
        internal const string SlashAtStatusConstant                         = "/@status";
        /// <summary>
        /// Attribute naming the status type; its values are expected to match StatusType member
        /// names.
        /// </summary>
        internal const string StatusTypeConstant                            = "statusType";
        internal const string SlashAtStatusTypeConstant                     = "/@statusType";
        /// <summary>
        /// Bare and slash forms of the ascii attribute, read in the same way as critical and
        /// status.
        /// </summary>
        internal const string AsciiConstant                                 = "ascii";
        internal const string SlashAtAsciiConstant                          = "/@ascii";
        /// <summary>
        /// These two exist only as bare names, with no path forms.
        /// </summary>
        internal const string StartIndexConstant                            = "startIndex";
        internal const string LengthConstant                                = "length";

        /// <summary>
        /// Paths for a data source, its location and XPath.
        /// </summary>
        internal const string DotSlashSourceConstant                        = "./Source";
        /// <summary>
        /// Paths to a data source node and, below it, its location and XPath text.
        /// </summary>
        internal const string SlashSourceConstant                           = "/Source";
        internal const string DotSlashLocationConstant                      = "./Location";
        /// <summary>
        /// Element name with capital X, distinct from the lower-case xpath attribute name in
        /// XpathConstant.
        /// </summary>
        internal const string DotSlashXpathConstant                         = "./Xpath";
        internal const string SlashXpathConstant                            = "/Xpath";

        /// <summary>
        /// Element names for the logical rule tree.
        /// </summary>
        internal const string XrdConstant                                   = "XRD";        
        /// <summary>
        /// Each name is checked against a node's name to decide how that node in the rule tree is
        /// evaluated.
        /// </summary>
        internal const string AtomConstant                                  = "Atom";
        /// <summary>
        /// Bare names of the logical nodes; the matching "./And", "./Or" and "./Not" forms below
        /// select them as children.
        /// </summary>
        internal const string AndConstant                                   = "And";
        internal const string OrConstant                                    = "Or";
        internal const string NotConstant                                   = "Not";
        internal const string ListConstant                                  = "List";

        /// <summary>
        /// Lower-case attribute name; DotSlashAtTypeConstant reads the same attribute relative to
        /// the current node.
        /// </summary>
        internal const string TypeConstant                                  = "type";
        internal const string SlashAtTypeConstant                           = "/@type";

        /// <summary>
        /// Child elements Rel, Var and Ind, each with a relative form and, for Rel and Var, a slash
        /// form.
        /// </summary>
        internal const string DotSlashRelConstant                           = "./Rel";
        internal const string SlashRelConstant                              = "/Rel";
        internal const string DotSlashVarConstant                           = "./Var";
        internal const string DotSlashIndConstant                           = "./Ind";
        internal const string SlashVarConstant                              = "/Var";
        internal const string DotSlashAndConstant                           = "./And";
        internal const string DotSlashOrConstant                            = "./Or";
        internal const string DotSlashNotConstant                           = "./Not";

        /// <summary>
        /// Its values are expected to name DataFormat members, such as caseSensitive or
        /// EpochSeconds.
        /// </summary>
        internal const string FormatConstant                                = "format";
        internal const string SlashAtFormatConstant                         = "/@format";

        /// <summary>
        /// Lower case, while the AtomDataType member is String, so only a case-insensitive match
        /// pairs them.
        /// </summary>
        internal const string StringConstant                                = "string";

        /// <summary>
        /// Prefix and namespace for XML digital signatures; the prefix must be bound to this
        /// namespace before the signature paths can be selected.
        /// </summary>
        internal const string DsConstant                                    = "ds";
        /// <summary>
        /// The namespace must match the signature element's namespace character for character,
        /// including the trailing "#", or the ds prefix selects nothing.
        /// </summary>
        internal const string DsLinkConstant                                = @"http://www.w3.org/2000/09/xmldsig#";
        /// <summary>
        /// Absolute path, so it only matches a signature directly under the root XSD element.
        /// </summary>
        internal const string DsSignatureConstant                           = "/XSD/ds:Signature";
        /// <summary>
        /// Relative to the Signature node selected by DsSignatureConstant, so it finds only KeyInfo
        /// directly beneath it.
        /// </summary>
        internal const string DsKeyInfoConstant                             = "./ds:KeyInfo";
        /// <summary>
        /// Root path without a trailing slash, ready for forms such as SlashXRDConstantConstant to
        /// be appended.
        /// </summary>
        internal const string SlashXSDConstant                              = "/XSD";

        #region Binary Operators

        /// <summary>
        /// Operator names as they appear in rule XML; they must match the enum member names used
        /// for parsing.
        /// </summary>
        internal const string ContainsConstant                              = "contains";
        internal const string EndsWithConstant                              = "endsWith";
        internal const string EqualConstant                                 = "equal";
        /// <summary>
        /// This and the four null and empty checks below are UnaryOperator member names, so each
        /// maps onto that enum by name.
        /// </summary>
        internal const string ExistsConstant                                = "exists";
        internal const string GreaterConstant                               = "greater";
        internal const string GreaterOrEqualConstant                        = "greaterOrEqual";
        internal const string InListConstant                                = "inList";
        internal const string IsEmptyConstant                               = "isEmpty";
        internal const string IsNotEmptyConstant                            = "isNotEmpty";
        /// <summary>
        /// NULL stays in upper case here, matching UnaryOperator.isNULL and isNotNULL.
        /// </summary>
        internal const string IsNotNULLConstant                             = "isNotNULL";
        internal const string IsNULLConstant                                = "isNULL";

        internal const string LastDaysConstant                              = "lastDays";
        internal const string MatchesConstant                               = "matches";
        internal const string NextDaysConstant                              = "nextDays";
        /// <summary>
        /// The month, week and year names for next and previous match UnaryOperator members, whose
        /// HP-prefixed aliases share the same values.
        /// </summary>
        internal const string NextMonthConstant                             = "nextMonth";
        internal const string NextWeekConstant                              = "nextWeek";
        internal const string NextYearConstant                              = "nextYear";
        internal const string NotEqualConstant                              = "notEqual";
        internal const string NotMatchesConstant                            = "notMatches";

        internal const string PreviousMonthConstant                         = "previousMonth";
        internal const string PreviousWeekConstant                          = "previousWeek";
        internal const string PreviousYearConstant                          = "previousYear";
        internal const string SetConstant                                   = "set";
        /// <summary>
        /// Comparison names pair up as smaller and smallerOrEqual, like greater and greaterOrEqual
        /// above.
        /// </summary>
        internal const string SmallerConstant                               = "smaller";
        internal const string SmallerOrEqualConstant                        = "smallerOrEqual";
        internal const string StartsWithConstant                            = "startsWith";

        #endregion

        #region Data Types

        /// <summary>
        /// Data type names; NONE is upper case, unlike the other entries.
        /// </summary>
        internal const string AnyConstant                                   = "any";
        /// <summary>
        /// Lower case, matching the AtomDataType members binary, date, number, serial and version
        /// by name.
        /// </summary>
        internal const string BinaryConstant                                = "binary";
        internal const string DateConstant                                  = "date";
        internal const string NumberConstant                                = "number";
        internal const string SerialConstant                                = "serial";
        internal const string VersionConstant                               = "version";
        /// <summary>
        /// A case-sensitive match with AtomDataType.None fails because of the case difference.
        /// </summary>
        internal const string NoneConstant                                  = "NONE";

        #endregion

        /// <summary>
        /// Prefix for last update variable names; the trailing dot separates it from what follows.
        /// </summary>
        internal const string PELastUpdateConstant                          = "__PELastUpdate.";
        /// <summary>
        /// Absolute path, so it only selects Value nodes under Models, under XMD, under the root
        /// XSD element.
        /// </summary>
        internal const string XsdXmdModelsValueConstant                     = "/XSD/XMD/Models/Value";

        /// <summary>
        /// Pieces for building variable names and indexed paths such as "name[2]".
        /// </summary>
        internal const string UnderLineConstant                             = "__";
        /// <summary>
        /// XPath positions start at 1, so "Value" + "[" + 2 + "]" gives "Value[2]", the second
        /// Value child.
        /// </summary>
        internal const string LeftSquareBracketConstant                     = "[";
        internal const string RightSquareBracketConstant                    = "]";

        #region XML attributes

        /// <summary>
        /// Attribute names used when reporting parse problems and re-evaluation requests.
        /// </summary>
        internal const string LineNumberConstant                            = "lineNumber";
        /// <summary>
        /// Name the line and column where a parse problem was found.
        /// </summary>
        internal const string LinePositionConstant                          = "linePosition";
        internal const string ReasonConstant                                = "reason";
        internal const string XpathConstant                                 = "xpath";
        /// <summary>
        /// Upper case, unlike the other attribute names in this region.
        /// </summary>
        internal const string ReEvalThisConstant                            = "REEVALTHIS";
        internal const string ReEvalAllConstant                             = "REEVALALL";
        internal const string GeneralConstant                               = "general";
        /// <summary>
        /// Error type strings sent back for signature failures.
        /// </summary>
        internal const string BadSignatureErrorType                         = "bad_signature";
        /// <summary>
        /// Sent for a different signature failure than BadSignatureErrorType.
        /// </summary>
        internal const string InvalidSignatureErrorType                     = "invalid_signature";
        /// <summary>
        /// Used when a value cannot be determined.
        /// </summary>
        internal const string NotAvailable                                  = "unknown";

        #endregion
    }

    /// <summary>
    /// The status of a solution
    /// </summary>
    public enum SolutionStatus
    {
        /// <summary>
        /// None is the default value.
        /// </summary>
        None,
        /// <summary>
        /// The implicit values are None 0, New 1 and Update 2.
        /// </summary>
        New,
        /// <summary>
        /// Updated shares the value 2, so formatting that value may return either name, while
        /// parsing either name gives 2.
        /// </summary>
        Update,
        // The name the session uses.
        Updated = Update
    }
}
