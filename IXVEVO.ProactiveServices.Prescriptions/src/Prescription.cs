using IXVEVO.ProactiveServices.Rha;
using System;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Prescriptions
{    
    /// <summary> Representation of prescription (OPD entry) </summary>
    public class Prescription
    {
        private string m_solutionId;
        private Device m_device;
        private DateTime m_foundTimeStamp;
        
        private PrescriptionVariablesDictionary m_variablesDictionary;

        /// <summary>
        /// Only code in this assembly creates these; the variables dictionary always exists, empty
        /// at first.
        /// </summary>
        internal Prescription()
        {
            m_variablesDictionary = new PrescriptionVariablesDictionary();
        }

        /// <summary> 
        /// Gets current solution ID (NonBlank)
        /// </summary>
        public string SolutionId
        {
            get
            {
                return m_solutionId;
            }
        }

        /// <summary> 
        /// Gets prescription time stamp. This value is time when last prescription to the device were found
        /// </summary>
        public DateTime FoundTimeStamp
        {
            get
            {
                return m_foundTimeStamp;
            }
        }

        /// <summary>
        /// Gets the device object that contains the device id and device id type
        /// </summary>
        public Device Device
        {
            get
            {
                return m_device;
            }
        }

        /// <summary>
        /// Gets a dictionary of variables that have been found in prescription's file.
        /// </summary>
        public PrescriptionVariablesDictionary Variables
        {
            get
            {
                return m_variablesDictionary;
            }
        }

        internal void SetSolutionId(string value)
        {
            ParameterInfo[] setterMethodParameters;

            // The exception carries the parameter's name, read from the current method.
            setterMethodParameters = MethodBase.GetCurrentMethod().GetParameters();

            if (value == null)
            {
                throw new System.ArgumentNullException(setterMethodParameters[0].Name);
            }

            // An empty solution ID is refused like null, so a set SolutionId is never empty.
            if (value.Length == 0)
            {
                throw new System.ArgumentOutOfRangeException(setterMethodParameters[0].Name);
            }

            m_solutionId = value;
        }

        /// <summary>
        /// Takes the value as given, including null.
        /// </summary>
        internal void SetDevice(Device value)
        {
            m_device = value;
        }

        internal void SetFoundTimeStamp(DateTime value)
        {
            m_foundTimeStamp = value;
        }
    }
}
