/*
 * Deletes a registry value, an empty key, or a key with its whole subtree, chosen from the Key,
 * Name and IfKeyIsEmpty parameters. RegistryPath.Parse splits Key into a root handle and a
 * subpath. The subkey is then opened through RegistryApi, the chosen deletion runs, and the subkey
 * handle is closed afterwards.
 */
using System;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using System.ComponentModel;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Removes a registry Key or Name.
	/// </summary>
    [System.ComponentModel.Description("Removes a registry Key or Name.")]
    public class RemoveRegEntry : ActionHandlerBaseImpl, IActionHandler
    {
		/// <summary>
		/// These are the parameter names read from the action; the Key name is also passed to the
		/// invalid-parameter exception.
		/// </summary>
		const string keyConstant = "Key";
		const string nameConstant = "Name";
		const string ifKeyIsEmptyConstant = "IfKeyIsEmpty";

        #region IActionHandler members

		/// <summary>
		/// Execute the action.
		/// </summary>
		/// <param name="rha">The Radar hosting application.</param>
		/// <param name="applicationName">The name of the application.</param>
		/// <param name="device">The device on which the action will be performed.</param>
		/// <param name="action">The action being executed.</param>
		/// <param name="solution">The Solution object.</param>
        public override void Execute(IRadarHostingApplicationFacade rha, string applicationName, Device device, Solutions.SolutionObjectModel.Action action, Solution solution)
        {
            base.Execute(rha, applicationName, device, action, solution);

            string key = GetParameterValue(action, keyConstant, true);
            string name = GetParameterValue(action, nameConstant, false);
            bool ifKeyIsEmpty = ActionHandlerBaseImpl.GetParameterValueAsBoolean(action, ifKeyIsEmptyConstant, false);

            // Any non-null Name, including the empty string, selects value deletion and takes
            // precedence over IfKeyIsEmpty.
            bool deleteValue = (name != null);

            IntPtr rootKey = IntPtr.Zero;
            IntPtr subKey = IntPtr.Zero;
            string parameter;
            if (RegistryPath.Parse(key, out rootKey, out parameter))
            {
                subKey = RegistryApi.OpenSubKey(rootKey, parameter);

                if (deleteValue)
                {
                    RegistryApi.DeleteValue(subKey, name);
                }
                else if (ifKeyIsEmpty)
                {
                    // A key that holds any subkey or any value is left in place and reported as a
                    // failure, so only a key with zero of both is deleted.
                    string[] subKeyNames = RegistryApi.GetSubKeyNames(subKey);
                    string[] names = RegistryApi.GetValueNames(subKey);
                    if (subKeyNames.Length > 0 || names.Length > 0)
                    {
                        throw new ActionExecutionFailedException();
                    }
                    RegistryApi.DeleteKey(rootKey, parameter);
                }
                else
                {
                    // With neither Name nor IfKeyIsEmpty set, the key is removed together with all
                    // its subkeys and values.
                    RegistryApi.RecurseDeleteKey(rootKey, parameter);
                }

                RegistryApi.Close(subKey);
            }
            else
            {
                // When Parse rejects the key text, the whole Key parameter is reported as invalid
                // and nothing is opened.
                throw new ParameterInvalidException(null, null, keyConstant, key);
            }
        }
        #endregion
    }
}
