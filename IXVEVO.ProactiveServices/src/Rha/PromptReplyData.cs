/*
 * Carries the outcome of a prompt: a flag for whether input was given, plus the input text. Both
 * are validated once in the constructor and exposed read-only.
 */
using System;

namespace IXVEVO.ProactiveServices.Rha
{
    public class PromptReplyData
    {
        private string inputProvided;
        private bool wasInputProvided;

        public PromptReplyData( bool wasInputProvided, string inputProvided )
        {
            // Text is checked only when input is claimed, and then null or empty text throws;
            // otherwise any value, null included, is stored as given.
            if ( wasInputProvided )
            {
                if ( inputProvided == null )
                {
                    // Reflection reads the name of the constructor's second parameter,
                    // inputProvided, for the exception.
                    throw new ArgumentNullException( System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[ 1 ].Name );
                }
                if ( inputProvided.Length == 0 )
                {
                    throw new ArgumentOutOfRangeException( System.Reflection.MethodInfo.GetCurrentMethod().GetParameters()[ 1 ].Name );
                }
            }

            this.wasInputProvided = wasInputProvided;
            this.inputProvided = inputProvided;
        }

        public string InputProvided
        {
            get
            {
                return this.inputProvided;
            }
        }

        public bool WasInputProvided
        {
            get
            {
                return this.wasInputProvided;
            }
        }
    }
}
