using System;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Used for storing prompt options read from the configuration file.
    /// </summary>
    public class PromptOption
    {
        string name;
        string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="PromptOption"/> class.
        /// </summary>
        /// <param name="name">Name of option displayed in prompt.</param>
        /// <param name="value">Value associated to option name.</param>
        public PromptOption(string name, string value)
        {
     		// The checks below reject null and empty strings, so both name and value always hold
     		// text.
     		ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();

			if (name == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
            }
            else if (value == null)
			{
				throw new ArgumentNullException(parameters[1].Name);
            }
            else if (name.Length == 0)
            {
				throw new ArgumentOutOfRangeException(parameters[0].Name);
            }
            else if (value.Length == 0)
            {
				throw new ArgumentOutOfRangeException(parameters[1].Name);
            }

            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Gets the name of option displayed in prompt.
        /// </summary>
        /// <value>The name of option displayed in prompt.</value>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the value associated to option name.
        /// </summary>
        /// <value>The value associated to option name.</value>
        public string Value
        {
            get { return value; }
        }
    }
}
