/*
 * Defines four sealed, serializable exceptions for an unregistered application, a missing public
 * key, a server error and a solution that was not found. Some constructors also store their extra
 * string argument in the exception's Data dictionary. The key is that constructor's own parameter
 * name, read through reflection, so callers can look the value up by name.
 * PreemptiveServerException also keeps its error code and description in fields exposed as
 * read-only properties.
 */
using System;
using System.Runtime.Serialization;
using System.Resources;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Solutions
{
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    public sealed class ApplicationNotRegisteredException : Exception
    {
        /// <summary>
        /// The serialization constructor is private because the class is sealed; the base Exception
        /// reads its state back from info.
        /// </summary>
        private ApplicationNotRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ApplicationNotRegisteredException() { }


        public ApplicationNotRegisteredException(string applicationName)
        {
            // GetCurrentMethod returns this constructor, so index 0 is applicationName and the
            // Data key becomes "applicationName"; renaming the parameter changes the key callers
            // must use.
            ParameterInfo[] currentMethParams = MethodBase.GetCurrentMethod().GetParameters();
            Data.Add(currentMethParams[0].Name, applicationName);
        }

        public ApplicationNotRegisteredException(string message, Exception innerException)
            : base(message, innerException) { }

        public ApplicationNotRegisteredException(string message, Exception innerException, string applicationName)
            : base(message, innerException)
        {
            ParameterInfo[] currentMethParams = MethodBase.GetCurrentMethod().GetParameters();
            // Index 2 must match the parameter order: here it is applicationName, while indexes 0
            // and 1 would give the keys "message" and "innerException".
            Data.Add(currentMethParams[2].Name, applicationName);
        }
    }

    [Serializable]
    public sealed class MissingPublicKeyException : Exception
    {
        private MissingPublicKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MissingPublicKeyException() { }

        public MissingPublicKeyException(string message) : base(message) { }

        public MissingPublicKeyException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    [Serializable]
    public sealed class PreemptiveServerException : Exception
    {
        private string errorCode;
        private string errorDescription;

        private PreemptiveServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public PreemptiveServerException() { }

        public PreemptiveServerException(string message) : base(message) { }

        public PreemptiveServerException(string message, Exception innerException)
            : base(message, innerException) { }

        public PreemptiveServerException(string message, Exception innerException, string errorCode, string errorDescription)
            : base(message, innerException)
        {
            ParameterInfo[] currentMethParams = MethodBase.GetCurrentMethod().GetParameters();
            // Indexes 2 and 3 give the keys "errorCode" and "errorDescription"; the same values
            // are also copied into the fields below.
            Data.Add(currentMethParams[2].Name, errorCode);
            Data.Add(currentMethParams[3].Name, errorDescription);
            this.errorDescription = errorDescription;
            this.errorCode = errorCode;
        }


        /// <summary>
        /// Null unless the four-argument constructor built this instance.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }

        public string ErrorDescription
        {
            get
            {
                return this.errorDescription;
            }
        }
    }

    [Serializable]
    public sealed class SolutionNotFoundException : Exception
    {
        private SolutionNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SolutionNotFoundException() { }

        public SolutionNotFoundException(string message) : base(message) { }

        public SolutionNotFoundException(string message, Exception innerException)
            : base(message, innerException) { }

        public SolutionNotFoundException(string message, Exception innerException, string solutionId)
            : base(message, innerException)
        {
            ParameterInfo[] currentMethParams = MethodBase.GetCurrentMethod().GetParameters();
            // Index 2 is solutionId, so the value is stored under the key "solutionId".
            Data.Add(currentMethParams[2].Name, solutionId);
        }
    }
}
