using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;

namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
    /// <summary>
    /// Holds values for key-defined variables, and provides mechanisms to retrieve a value from a given variable.
    /// The variable values will be replaced in strings, based on markers present in the string.
    /// </summary>
    public sealed class VariablesManager
    {
        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents current time.
        /// </summary>
        public const string NowConstant = "NOW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the current managed printer.
        /// </summary>
        public const string ThisPrinterConstant = "THISPRINTER";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents current managed printer's IP.
        /// </summary>
        public const string ThisPrinterIPConstant = "THISPRINTERIP";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents current managed printer's port.
        /// </summary>
        public const string ThisPrinterPortConstant = "THISPRINTERPORT";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents solution ID.
        /// </summary>
        public const string SolutionIdConstant = "SOLUTIONID";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents collection ID.
        /// </summary>
        public const string CollectionIdConstant = "COLLECTIONID";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Remote Health Agent raw folder path.
        /// </summary>
        public const string RadarFolderRawConstant = "RADARFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Remote Health Agent url folder path.
        /// </summary>
        public const string RadarFolderUrlConstant = "RADARFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Remote Health Agent xpath folder path.
        /// </summary>
        public const string RadarFolderXpathConstant = "RADARFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Windows folder raw path.
        /// </summary>
        public const string WindowsFolderRawConstant = "WINDOWSFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Windows folder url path.
        /// </summary>
        public const string WindowsFolderUrlConstant = "WINDOWSFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the Windows folder xpath path.
        /// </summary>
        public const string WindowsFolderXpathConstant = "WINDOWSFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the system folder raw path.
        /// </summary>
        public const string SystemFolderRawConstant = "SYSTEMFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the system folder url path.
        /// </summary>
        public const string SystemFolderUrlConstant = "SYSTEMFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the system folder xpath path.
        /// </summary>
        public const string SystemFolderXpathConstant = "SYSTEMFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the temporary folder raw path.
        /// </summary>
        public const string TemporaryFolderRawConstant = "TEMPORARYFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the temporary folder url path.
        /// </summary>
        public const string TemporaryFolderUrlConstant = "TEMPORARYFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the temporary folder xpath path.
        /// </summary>
        public const string TemporaryFolderXpathConstant = "TEMPORARYFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the program files folder raw path.
        /// </summary>
        public const string ProgramFilesFolderRawConstant = "PROGRAMFILESFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the program files folder url path.
        /// </summary>
        public const string ProgramFilesFolderUrlConstant = "PROGRAMFILESFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the program files folder xpath path.
        /// </summary>
        public const string ProgramFilesFolderXpathConstant = "PROGRAMFILESFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the my documents raw folder path.
        /// </summary>
        public const string MyDocumentsFolderRawConstant = "MYDOCUMENTSFOLDER.RAW";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the my documents url folder path.
        /// </summary>
        public const string MyDocumentsFolderUrlConstant = "MYDOCUMENTSFOLDER.URL";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> hardcoded variable that represents the my documents xpath folder path.
        /// </summary>
        public const string MyDocumentsFolderXpathConstant = "MYDOCUMENTSFOLDER.XPATH";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's severity.
        /// </summary>
        public const string SeverityConstant = "Severity";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's languages.
        /// </summary>
        public const string LanguagesConstant = "Languages";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's models.
        /// </summary>
        public const string ModelsConstant = "Models";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's products.
        /// </summary>
        public const string ProductsConstant = "Products";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's operating systems.
        /// </summary>
        public const string OperatingSystemsConstant = "OperatingSystems";

        /// <summary>
        /// Contains the name of <see cref="VariablesManager"/> metadata variable that represents the collection's targets.
        /// </summary>
        public const string TargetsConstant = "Targets";

        #region Private constants

        /// <summary>
        /// Represents the date format of the variable that holds the current date.
        /// </summary>
        private const string VariableDateTimeFormatConstant = "yyyyMMdd";

        /// <summary>
        /// Represents the character used to mark the limit of a string to be replaced by a variable.
        /// </summary>
        private const char VariableMarkerConstant = '%';

        #endregion

        #region Local variables
        /// <summary>
        /// Contains a list of one <see cref="VariablesDictionary"/> by thread able to make variables handling.
        /// </summary>
        private Dictionary<string, VariablesDictionary> m_dictionaries;

        /// <summary>
        /// Holds a set of variables that are always hardcoded in every <see cref="VariablesManager"/> thread.
        /// </summary>
        private VariablesDictionary m_hardcodedVariables;
        #endregion

        #region Public methods
        /// <summary>
        /// Gets a new <see cref="VariablesManager"/> object to replace variables.
        /// </summary>
        /// <value>The default value. No injection is supported in this solution at this moment.</value>
        public static VariablesManager Instance
        {
            get
            {
                // One shared instance serves all threads; the variables are kept apart by thread
                // in the dictionaries.
                return m_defaultInstance;
            }
        }

        /// <summary>
        /// Sets a variable by key the data given by and the source. This method represents the only entry for the <see cref="VariablesManager"/> object.
        /// </summary>
        /// <param name="name">The name of the variable to verify.</param>
        /// <param name="value">
        /// The value string representation of the variable. Can be string.Empty but not null.
        /// If is  string.Empty and a variable with the same name is already present in the dictionary, then this variable will be deleted.
        /// </param>
        /// <param name="source">The source of the variable to be set.</param>
        /// <exception cref="System.ArgumentNullException">value is null reference <c>(Nothing in Visual Basic)</c></exception>
        /// <exception cref="System.ArgumentNullException">name is a null reference <c>(Nothing in Visual Basic</c>).</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">name is an empty string (""). </exception>
        /// <exception cref="CannotSetHardcodedVariableException">Thrown when trying to overwrite a harcoded variable.</exception>
        public void SetVariable(string name, string value, VariableSource source)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (name == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            if (value == null)
            {
                throw new ArgumentNullException(parameters[1].Name);
            }

            if (name.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }

            // Rejects sources that are not declared in the enum, such as combined flags.
            if (!Enum.IsDefined(typeof(VariableSource), source))
            {
                throw new ArgumentOutOfRangeException(parameters[2].Name);
            }

            VariablesDictionary dictionary = GetVariablesDictionary();
            // An empty value removes the variable, and this skips the hardcoded check, so any
            // thread can remove a hardcoded name from its own dictionary.
            if (value.Length == 0)
            {
                lock(dictionary)
                {
                    dictionary.Remove(name);
                }
                return;
            }

            // A hardcoded name can be set only with a source that includes its declared source;
            // for example, NOW needs Hardcoded.
            if (CanBeReplaced(name, source))
            {
                Variable variable = new Variable();
                variable.Name = name;
                variable.Value = value;
                variable.Source = source;
                lock(dictionary)
                {
                    dictionary[name] = variable;
                }
            }
            else
            {
                // For example, setting Models with a source that lacks Metadata throws here.
                throw new CannotSetHardcodedVariableException(null, null, name);
            }
        }

        /// <summary>
        /// Gets if a variable is already set.
        /// </summary>
        /// <param name="variableName">The name of the variable to get.</param>
        /// <returns>True if a variable exists with the given key.</returns>
        /// <exception cref="System.ArgumentNullException">variableName is null.</exception>
        public bool IsSet(string variableName)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (variableName == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            // Only the calling thread's variables are checked; values set on another thread are
            // not visible.
            VariablesDictionary dictionary = GetVariablesDictionary();
            bool value;
            lock(dictionary)
            {
                value = dictionary.ContainsKey(variableName);
            }
            return value;
        }

        /// <summary>
        /// Gets a variables value.
        /// </summary>
        /// <param name="variableName">The name of the variable to get.</param>
        /// <returns>A string containing the value of the variable if the variable exists, else string.Empty.</returns>
        /// <exception cref="System.ArgumentNullException">variableName is null.</exception>
        public string VariableValue(string variableName)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (variableName == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            VariablesDictionary dictionary = GetVariablesDictionary();
            string value = string.Empty;
            lock(dictionary)
            {
                if (dictionary.ContainsKey(variableName))
                {
                    value = dictionary[variableName].Value;
                }
            }
            return value;
        }

        /// <summary>
        /// Gets a string representation of input with all replaceable text replaced by
        /// known variable values.
        /// </summary>
        /// <param name="input">The string containing the data to be replaced.</param>
        /// <param name="sources">Flags to evaluate if the variable can be replaced using its source.</param>
        /// <returns>A String containing the converted string.</returns>
        /// <exception cref="System.ArgumentNullException">input is null reference <c>(Nothing in Visual Basic)</c></exception>
        public string Replace(string input, VariableSources sources)
        {
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (input == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }

            // NOW is refreshed on each call, as yyyyMMdd, for example 20240131 for 31 January
            // 2024.
            SetVariable(NowConstant, DateTime.Now.ToString(VariableDateTimeFormatConstant, CultureInfo.InvariantCulture), VariableSource.Hardcoded);

            VariablesDictionary dictionary = GetVariablesDictionary();
            CharEnumerator enumerator = input.GetEnumerator();
            // An empty input returns an empty string.
            bool finished = !enumerator.MoveNext();

            // StringBuilder for the resulting string.
            StringBuilder result = new StringBuilder();

            // Loop over the input variable and build result string.
            while (!finished)
            {
                while (!finished && enumerator.Current != VariableMarkerConstant)
                {
                    result.Append(enumerator.Current);
                    finished = !enumerator.MoveNext();
                }

                if (!finished)
                {
                    // Found a matchable sequence of '%' characters

                    // StringBuilder for the matching text.
                    StringBuilder match = new StringBuilder();
                    // The text between two markers is collected as a candidate name.
                    finished = !enumerator.MoveNext();

                    while (!finished && enumerator.Current != VariableMarkerConstant)
                    {
                        match.Append(enumerator.Current);
                        finished = !enumerator.MoveNext();
                    }

                    // A marker with no closing pair is copied as written; for example, "50%" stays
                    // "50%".
                    if (finished)
                    {
                        // Didn't find ending %.
                        result.Append(VariableMarkerConstant);
                        result.Append(match.ToString());
                    }
                    else
                    {
                        Variable v;
                        bool variableContained = false;
                        bool variableAdmitted = false;
                        lock(dictionary)
                        {
                            // Names are matched exactly, with the default string comparer, so
                            // "now" does not match NOW.
                            variableContained = dictionary.TryGetValue(match.ToString(), out v);
                        }

                        if (variableContained)
                        {
                            // A variable is used only if every flag of its source is in the
                            // requested sources.
                            variableAdmitted = ((int)v.Source & (int)sources) == (int)v.Source;
                        }

                        if (variableAdmitted)
                        {
                            if (v.Source == VariableSource.Messages)
                            {
                                // For messages source, do one recursion to accept variables inside
                                // the given source.
                                result.Append(Replace(v.Value, VariableSources.AllButMessagesAndAction));
                            }
                            else
                            {
                                // Return variable value.
                                result.Append(v.Value);
                            }
                        }
                        else
                        {
                            // Found a match. Return '%' + variable name + '%'
                            result.Append(VariableMarkerConstant);
                            // Unknown or disallowed names are copied through with both markers, so
                            // "%%" comes out as "%%".
                            result.Append(match.ToString());
                            result.Append(VariableMarkerConstant);
                        }

                        // The closing marker is consumed here, so it cannot start the next match;
                        // "%A%B%" replaces only A and leaves "B%".
                        finished = !enumerator.MoveNext();
                    }
                }
            }

            return result.ToString();
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        private VariablesManager()
        {
            m_dictionaries = new Dictionary<string, VariablesDictionary>();
            m_hardcodedVariables = new VariablesDictionary();
            // These entries only record which source is required for each reserved name; their
            // values are never read by Replace.
            m_hardcodedVariables.Add(NowConstant, new Variable(NowConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ThisPrinterConstant, new Variable(ThisPrinterConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ThisPrinterIPConstant, new Variable(ThisPrinterIPConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ThisPrinterPortConstant, new Variable(ThisPrinterPortConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(SolutionIdConstant, new Variable(SolutionIdConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(CollectionIdConstant, new Variable(CollectionIdConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(RadarFolderRawConstant, new Variable(RadarFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(RadarFolderUrlConstant, new Variable(RadarFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(RadarFolderXpathConstant, new Variable(RadarFolderXpathConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(WindowsFolderRawConstant, new Variable(WindowsFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(WindowsFolderUrlConstant, new Variable(WindowsFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(WindowsFolderXpathConstant, new Variable(WindowsFolderXpathConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(SystemFolderRawConstant, new Variable(SystemFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(SystemFolderUrlConstant, new Variable(SystemFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(SystemFolderXpathConstant, new Variable(SystemFolderXpathConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(TemporaryFolderRawConstant, new Variable(TemporaryFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(TemporaryFolderUrlConstant, new Variable(TemporaryFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(TemporaryFolderXpathConstant, new Variable(TemporaryFolderXpathConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ProgramFilesFolderRawConstant, new Variable(ProgramFilesFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ProgramFilesFolderUrlConstant, new Variable(ProgramFilesFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(ProgramFilesFolderXpathConstant, new Variable(ProgramFilesFolderXpathConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(MyDocumentsFolderRawConstant, new Variable(MyDocumentsFolderRawConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(MyDocumentsFolderUrlConstant, new Variable(MyDocumentsFolderUrlConstant, VariableSource.Hardcoded));
            m_hardcodedVariables.Add(MyDocumentsFolderXpathConstant, new Variable(MyDocumentsFolderXpathConstant, VariableSource.Hardcoded));

            // These ones are metadata but can not be overwritten.
            m_hardcodedVariables.Add(LanguagesConstant, new Variable(LanguagesConstant, VariableSource.Metadata));
            m_hardcodedVariables.Add(ModelsConstant, new Variable(ModelsConstant, VariableSource.Metadata));
            m_hardcodedVariables.Add(ProductsConstant, new Variable(ProductsConstant, VariableSource.Metadata));
            m_hardcodedVariables.Add(OperatingSystemsConstant, new Variable(OperatingSystemsConstant, VariableSource.Metadata));
            m_hardcodedVariables.Add(TargetsConstant, new Variable(TargetsConstant, VariableSource.Metadata));

        }
        #endregion

        #region Private methods
        /// <summary>
        /// Gets the variables dictionary related with the current thread, creates the related pair threadID:Dictionary if not present
        /// in the <see cref="m_dictionaries"/> store.
        /// </summary>
        private VariablesDictionary GetVariablesDictionary()
        {
            VariablesDictionary variables;
            string managedThreadId;
            lock(m_dictionaries)
            {
                // Dictionaries are keyed by managed thread id and are never removed, so a new
                // thread that reuses an id inherits the old thread's variables.
                managedThreadId = Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
                if (!m_dictionaries.TryGetValue(managedThreadId, out variables))
                {
                    variables = new VariablesDictionary();
                    m_dictionaries.Add(managedThreadId, variables);
                }
            }

            return variables;
        }


        /// <summary>
        /// Evaluates if a hardcoded variable is trying to get replaced.
        /// </summary>
        /// <param name="variableName">The name of the variable to check.</param>
        /// <param name="newSource">The source value of the variable to check.</param>
        /// <returns>True if the variable is allowed to be set/replaced.</returns>
        private bool CanBeReplaced(string variableName, VariableSource newSource)
        {
            bool canBeReplaced = true;
            Variable v;
            if (m_hardcodedVariables.TryGetValue(variableName, out v))
            {
                // Variable exists in hardcoded collection
                canBeReplaced = (v.Source & newSource) == v.Source;
            }

            return canBeReplaced;
        }

        #endregion

        #region Private members
        /// <summary>
        /// The single VariablesManager instance; the constructor is private.
        /// </summary>
        private static VariablesManager m_defaultInstance = new VariablesManager();
        #endregion
    }

    /// <summary>
    /// This class represents a variable dictionary keyed by variable name.
    /// </summary>
    [Serializable]
    internal sealed class VariablesDictionary:Dictionary<string,Variable>
    {
        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        internal VariablesDictionary():base() {}
       
        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="info">The information object where the member should be stored..</param>
        /// <param name="context">The codification mechanism to use to store the member</param>
        private VariablesDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info,context){}
        #endregion
    }
}
