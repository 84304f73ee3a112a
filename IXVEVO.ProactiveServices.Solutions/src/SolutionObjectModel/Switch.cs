using System;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// A switch statement that picks one case by the current value of a named variable.
    /// </summary>
    public class Switch : Statement
    {
        #region Members

        /// <summary>
        /// Keyed by case value; an entry keyed by the control variable wrapped in percent signs
        /// acts as the default.
        /// </summary>
        private CasesDictionary m_cases;
        private string m_controlVariable;

        #endregion

        #region Init

        public Switch()
        {
            m_controlVariable = String.Empty;
            m_cases = new CasesDictionary();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets ControlVariable property
        /// </summary>
        public string ControlVariable
        {
            get { return m_controlVariable; }
            set { m_controlVariable = value; }
        }

        /// <summary>
        /// Gets the dictionary of cases
        /// </summary>
        public CasesDictionary Cases
        {
            get { return m_cases; }
        }

        /// <summary>
        /// Gets the case that need to be executed.
        /// If the Control variable of the switch is not set or there is no case with matching value the default will be returned.
        /// </summary>
        public Case CaseToExecute
        {
            get
            {
                Case retCase = null;

                // An unset variable is never looked up, so an unset value cannot match a case
                // keyed by an empty string.
                if (VariablesManager.Instance.IsSet(ControlVariable) == true)
                {
                    string key = VariablesManager.Instance.VariableValue(ControlVariable);                    
                    // take the case as it's specified in the case dictionary
                    if (Cases.TryGetValue(key, out retCase) == false)
                    {
                        // it is possible that the value is not part of any case, take the default one
                        retCase = DefaultCase;
                    }
                }
                else
                {
                    // the variable is not set, take the default case
                    retCase = DefaultCase;
                }

                // Can be null when no case matches and neither default form is present.
                return retCase;
            }
        }

        /// <summary>
        /// The default case in the switch statement
        /// </summary>
        public Case DefaultCase
        {
            get
            {
                Case defCase = null;

                // A case keyed by "%name%" wins over the dictionary's own default; for control
                // variable "os" the key tried is "%os%".
                if (Cases.TryGetValue("%" + ControlVariable + "%", out defCase) == false)
                {
                    // Falls back to the dictionary's default, which may be null.
                    defCase = Cases.DefaultCase;
                }

                return defCase;
            }
        }

        #endregion
    }
}
