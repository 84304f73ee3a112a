/*
 * Requests a prescription for a solution, either for the current device or for every device the
 * host manages. Execute checks that the solution is in the cache and reads ForPrinter to choose
 * the target. AddPrescription then writes one entry per device to the application's
 * PrescriptionsInbox. CheckSolutionId repeats the cache check by loading SolutionsManager through
 * reflection from an assembly with the same version as this one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using IXVEVO.ProactiveServices.ActionHandlers;
using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;
using IXVEVO.ProactiveServices.Prescriptions;
using IXVEVO.ProactiveServices.Rha;
using IXVEVO.ProactiveServices.Solutions;
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;
using ApplicationNotRegisteredException = IXVEVO.ProactiveServices.Solutions.ApplicationNotRegisteredException;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
	/// <summary>
	/// Requests a prescription for a Solution.
	/// </summary>
	public class SetTrue : ActionHandlerBaseImpl, IActionHandler
	{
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

			ParameterInfo[] parametersInfo = MethodInfo.GetCurrentMethod().GetParameters();
			if (rha == null)
			{
				throw new ArgumentNullException(parametersInfo[0].Name);
			}

			string solutionID = GetParameterValue(action, "SolutionID", true);
			string forPrinter = GetParameterValue(action, "ForPrinter", false);

			#region Test validity of parameters

			// When device is null, all validation is skipped, including the cache check and
			// ForPrinter; forAll then stays false and a prescription is requested with a null
			// device.
			bool forAll = false;
			if (device != null)
			{
				SolutionsManager solutionsManager;
				try
				{
					solutionsManager = new SolutionsManager(
						applicationName);
					if (rha != null)
					{
						solutionsManager.SetAppVersion(rha.AppVersion);
					}
				}
				catch (ApplicationNotRegisteredException ex)
				{
					throw new ActionExecutionFailedException(ex.Message, ex);
				}
				try
				{
					// Only the exception matters here: a solution missing from the cache makes
					// SolutionID invalid.
					solutionsManager.GetSolutionInCache(solutionID);
				}
				catch (SolutionNotFoundException ex)
				{
					throw new ParameterInvalidException(ex.Message, ex, "SolutionID", solutionID);
				}


				string printerFriendlyName = String.Empty;
				if (!String.IsNullOrEmpty(forPrinter))
				{
					// ForPrinter is compared case-sensitively. "ALL" targets every managed device
					// and "%THISPRINTER%" the current one, while any other value must equal the
					// device's FriendlyName exactly or is rejected. A null or empty value also
					// means the current device.
					if (forPrinter == "ALL")
					{
						forAll = true;
					}
					else if (forPrinter == "%THISPRINTER%")
					{
						forAll = false;
					}
					else
					{
						try
						{
							printerFriendlyName = device.FriendlyName;
						}
						catch (NullReferenceException ex)
						{
							throw new ParameterInvalidException(ex.Message, ex, "ForPrinter", forPrinter);
						}
						if (!String.IsNullOrEmpty(printerFriendlyName) &&
							printerFriendlyName == forPrinter)
						{
							forAll = false;
						}
						else
						{
							throw new ParameterInvalidException(null, null, "ForPrinter", forPrinter);
						}
					}
				}
			}
			#endregion

			// if forAll, request prescriptions for all devices
			if (forAll)
			{
				// The cast requires ManagedDevices to be a List<Device> at runtime, otherwise
				// InvalidCastException is thrown; the count is read once before the loop.
				List<Device> managedDevices = (List<Device>)rha.ManagedDevices;
				int count = managedDevices.Count;
				for (int i = 0; i < count; ++i)
				{
					AddPrescription(applicationName, solutionID, managedDevices[i]);
				}
			}
			else // or just request a prescription for the current device
			{
				AddPrescription(applicationName, solutionID, device);
			}
		}


		#region Normal Logic

		private void AddPrescription(string applicationName, string solutionID, Device device)
		{
			// Each call opens its own inbox for the application and adds a single entry, passing
			// null as the third argument.
			PrescriptionsInbox prescriptionsInbox = new PrescriptionsInbox(applicationName);
			prescriptionsInbox.AddPrescription(solutionID, device, null);
		}
		#endregion

		#region SDK required

		/// <summary>
		/// Checks the solution id through reflection.
		/// </summary>
		internal void CheckSolutionId(string applicationName, string solutionID)
		{
			try
			{
				// The type name reuses everything from "Version" onward in this type's
				// assembly-qualified name. For "...SetTrue,
				// IXVEVO.ProactiveServices.ActionHandlers, Version=V, Culture=C, PublicKeyToken=T"
				// the result is "IXVEVO.ProactiveServices.Solutions.SolutionsManager,
				// IXVEVO.ProactiveServices.Solutions, Version=V, Culture=C, PublicKeyToken=T".
				string newAssemblyName = GetType().AssemblyQualifiedName;
				int versionIndex = newAssemblyName.IndexOf("Version", StringComparison.InvariantCultureIgnoreCase);
				string sasmName =
					string.Format(
						CultureInfo.InvariantCulture,
						"IXVEVO.ProactiveServices.Solutions.SolutionsManager, IXVEVO.ProactiveServices.Solutions, {0}",
						newAssemblyName.Substring(versionIndex));
				Type targetType;
				// throwOnError and ignoreCase are both true, so a type that cannot be loaded
				// throws instead of returning null.
				targetType = Type.GetType(sasmName, true, true);

				BindingFlags flags =
					BindingFlags.NonPublic |
					BindingFlags.Public |
					BindingFlags.Instance;
				// The constructor that takes one string is found whether it is public or not, and
				// it is called with the application name.
				ConstructorInfo ci =
					targetType.GetConstructor(
					flags,
					null,
					new Type[] { typeof(string) },
					null);
				object solutionsManager = ci.Invoke(new object[] { applicationName });

				flags =
					BindingFlags.Instance |
					BindingFlags.NonPublic |
					BindingFlags.Public |
					BindingFlags.InvokeMethod;
				// An exception thrown inside GetSolutionInCache, such as one for a missing
				// solution, arrives wrapped in TargetInvocationException and is reported as an
				// invalid SolutionID.
				targetType.InvokeMember(
										"GetSolutionInCache",
										flags,
										null,
										solutionsManager,
										new object[] { solutionID });
			}
			catch (TypeLoadException ex)
			{
				throw new ParameterInvalidException(ex.Message, ex, "SolutionID", solutionID);
			}
			catch (TargetInvocationException ex)
			{
				throw new ParameterInvalidException(ex.Message, ex, "SolutionID", solutionID);
			}
		}
		#endregion
	}
}
