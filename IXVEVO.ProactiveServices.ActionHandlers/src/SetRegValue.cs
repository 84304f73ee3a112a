using System;
using System.IO;
using System.Security;
using Microsoft.Win32;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;


namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler that sets a registry value.
    /// </summary>
    public class SetRegValue : ActionHandlerBaseImpl, IActionHandler
    {
        //Shared parameters
        private const string keyConstant = "Key";
        /// <summary>
        /// These are the action parameter names that this handler reads.
        /// </summary>
        private const string nameConstant = "Name";
        private const string typeConstant = "Type";
        private const string dataConstant = "Data";
        private const string ifKeyExistsConstant = "IfKeyExists";
        private const string ifNameExistsConstant = "IfNameExists";
        private const string ifTypeMatchesConstant = "IfTypeMatches";

        private const string defaultTypeConstant = "REG_SZ";

        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device,
                                     Action action, Solutions.SolutionObjectModel.Solution solution)
        {
            base.Execute(rha, applicationName, device, action, solution);

            string key = GetParameterValue(action, keyConstant, true);
            string name = GetParameterValue(action, nameConstant, true);
            System.Collections.Specialized.StringCollection data = GetParameterValues(action, dataConstant, true);

            string type = GetParameterValue(action, typeConstant, false);
            // Both an absent and an empty Type fall back to REG_SZ.
            if (String.IsNullOrEmpty(type)) type = defaultTypeConstant;

            if (!ValueTypeConstants.IsValid(type))
            {
                throw new ParameterInvalidException(null, null, typeConstant, type);
            }

            // Each of these flags defaults to true when absent, because of
            // GetParameterValueAsBoolean.
            bool ifKeyExists = GetParameterValueAsBoolean(action, ifKeyExistsConstant, false);
            bool ifNameExists = GetParameterValueAsBoolean(action, ifNameExistsConstant, false);
            bool ifTypeMatches = GetParameterValueAsBoolean(action, ifTypeMatchesConstant, false);


            IntPtr hiveHandle = IntPtr.Zero, keyHandle = IntPtr.Zero;

            string relativeKey;
            // Parse splits the full path into a hive handle and the path under it; a path it
            // cannot parse is reported as an invalid Key.
            if (RegistryPath.Parse(key, out hiveHandle, out relativeKey))
            {
                //If the key must be there, do not create, create otherwise.
                if (ifKeyExists)
                {
                    // Opens only, so a missing key is left to fail in RegistryApi instead of being
                    // created.
                    keyHandle = RegistryApi.OpenSubKey(hiveHandle, relativeKey);
                }
                else
                {
                    //Discard empty split parts
                    string[] keyParts = relativeKey.Split(Path.DirectorySeparatorChar);

                    // Each CreateKey call starts from the handle of the previous level, so the
                    // path is created one level at a time from the hive down; each level's handle
                    // is closed once the next one is open.
                    keyHandle = hiveHandle;
                    foreach (string keyPart in keyParts)
                    {
                        if (!String.IsNullOrEmpty(keyPart))
                        {
                            IntPtr parentHandle = keyHandle;
                            keyHandle = RegistryApi.CreateKey(keyHandle, keyPart);
                            if (parentHandle != hiveHandle) RegistryApi.Close(parentHandle);
                        }
                    }
                }

                string val = String.Empty,
                       valType = String.Empty;
                bool valFound = false;

                //If reading the value fails with ActionExecutionFailed and 'IfNameExists' is true,
                //bubble the exception up the chain; otherwise ignore it & continue processing.
                try
                {
                    RegistryApi.GetValue(keyHandle, name, out val, out valType);
                    valFound = true;
                }
                catch (ActionExecutionFailedException ex)
                {
                    // With IfNameExists false, a read failure only means the value is treated as
                    // not found and is then written.
                    if (ifNameExists) throw ex;
                }

                //If ifTypeMatches == true && the value was found with a different type,
                //raise exception. Otherwise go on to set the value as the old value is going to be 
                //overwritten by the new value anyway.
                if (ifTypeMatches)
                {
                    // A value that is not found never fails this test, so IfTypeMatches only
                    // protects existing values.
                    if (valFound && valType != type)
                    {
                        throw new ActionExecutionFailedException();
                    }
                }

                // Every value in Data is passed, so a type that holds several strings can receive
                // all of them.
                RegistryApi.SetValue(keyHandle, name, type, data);
                if (keyHandle != hiveHandle) RegistryApi.Close(keyHandle);
            }
            else
            {
                throw new ParameterInvalidException(null, null, keyConstant, key);
            }
        }
    }
}
