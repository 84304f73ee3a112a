using System;
using System.IO;
using System.Reflection;
using System.Collections.Specialized;

using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using Action = IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.Action;
using IXVEVO.ProactiveServices.Ccl.VariablesManagement;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    /// <summary>
    /// Action handler for executing the MakeRegKey action.
    /// </summary>
    public class MakeRegKey : ActionHandlerBaseImpl, IActionHandler
    {
        private const string keyConstant = "Key";

        /// <summary>
        /// Executes the MakeRegKey action. Creates every registry key given in the parameter.
        /// </summary>
        /// <param name="rha">The RadarHostingApplication object from radarHostingApplicationManagementProvider.</param>
        /// <param name="applicationName">The name of the application the action handler is invoked from.</param>
        /// <param name="device">The device facade to perform actions on.</param>
        /// <param name="action">The Action object from the solution that contains the parameters of the action.</param>
        /// <param name="solution">The Solution object for the current solution the action is part of.</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Action action, Solution solution)
        {
            // Logging and parameter validity checks are implemented in the base class:
            base.Execute(rha, applicationName, device, action, solution);

            // Every value of the Key parameter is created in turn; the first failure stops the
            // rest.
            ReplaceableStringCollection keyNames = ActionHandlerBaseImpl.GetParameterValues(action, keyConstant, true);
            for (int index = 0; index < ((StringCollection)keyNames).Count; index++)
            {
                string keyName = keyNames[index];
                CreateOneKey(keyName);
            }
        }

        /// <summary>
        /// Creates a registry key and all missing keys on its path.
        /// </summary>
        /// <param name="keyName">Full registry path of the key.</param>
        private void CreateOneKey(string keyName)
        {
            // Parameter names are read through reflection so that the argument exceptions name
            // keyName.
            ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
            if (keyName == null)
            {
                throw new ArgumentNullException(parameters[0].Name);
            }
            if (keyName.Length == 0)
            {
                throw new ArgumentOutOfRangeException(parameters[0].Name);
            }

            IntPtr rootKey = IntPtr.Zero;
            string subKeyPath;
            // Parse splits the root hive from the subkey path; a path it cannot parse makes the
            // Key parameter invalid.
            if (RegistryPath.Parse(keyName, out rootKey, out subKeyPath))
            {
                // Empty segments from doubled or trailing separators are skipped below.
                string[] subKeys = subKeyPath.Split(new char[] { Path.DirectorySeparatorChar });
                IntPtr currentKey = rootKey;
                foreach (string subKey in subKeys)
                {
                    if (!string.IsNullOrEmpty(subKey))
                    {
                        // Each subkey is created beneath the previous one, so missing parents are
                        // created along the way; each parent's handle is closed once its child is
                        // open, and the last one after the loop.
                        IntPtr parentKey = currentKey;
                        currentKey = RegistryApi.CreateKey(currentKey, subKey);
                        if (parentKey != rootKey)
                        {
                            RegistryApi.Close(parentKey);
                        }
                    }
                }
                if (currentKey != rootKey)
                {
                    RegistryApi.Close(currentKey);
                }
                return;
            }

            throw new ParameterInvalidException(null, null, keyConstant, keyName);
        }
    }
}
