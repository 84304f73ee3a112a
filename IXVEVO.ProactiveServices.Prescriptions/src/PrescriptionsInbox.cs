using System;
using System.Collections.Specialized;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;

using IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry;
using IXVEVO.ProactiveServices.Ccl.DataFile;
using IXVEVO.ProactiveServices.Rha;

namespace IXVEVO.ProactiveServices.Prescriptions
{
	// Public Class PrescriptionsInbox
	/// <summary>
	/// Represents an application inbox, with a set of prescribed solutions and devices
	/// </summary>
	/// <category>Solutions and Devices</category>
	public class PrescriptionsInbox : IDisposable
	{
		// Private constants
		private const string InboxMutexName = @"Inbox Access Protection";

		// Private fields
		private string			m_applicationName;
		/// <summary>
		/// This path is treated as a directory holding one inbox file per device model, never as a
		/// single file, except when InitializeInbox clears it.
		/// </summary>
		private string			m_inboxFilePath;
		private bool			m_isInitialized;
		/// <summary>
		/// The mutex is named, so it is shared by every process on the machine. The name does not
		/// include the application, so all inboxes take turns on one lock.
		/// </summary>
		private Mutex			m_inboxMutex;
		private bool			m_isDisposed;

		// Public methods
		// Constructors
		/// <summary>
		/// Creates an instance of the PrescriptionsInbox class.
		/// </summary>
		/// <param name="application">Specifies the name of an application registered in the IXVEVO Instant Support Registry.</param>
		/// <exception cref="System.ArgumentNullException">The application argument is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">The application argument's length is zero.</exception>
		/// <exception cref="IXVEVO.ProactiveServices.Prescriptions.ApplicationNotRegisteredException">The application argument has not been previously registered.</exception>
		public PrescriptionsInbox(string application)
		{
			// These are the constructor's parameters, so the exception's parameter name is
			// "application".
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			if (application == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
			}

			if (application.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parameters[0].Name);
			}

			m_applicationName = application;
			// For an application "Foo" this gives "soldeno.Foo", which keeps each application's
			// data apart under the data folder.
			string inboxName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", "soldeno", application);
			DataFilePath dataFile = new DataFilePath();
			m_inboxFilePath = dataFile.Append(inboxName, true);

			if (!RegistryOfApplications.IsRegistered(m_applicationName))
			{
				throw new ApplicationNotRegisteredException(application);
			}

			try
			{
				// The mutex is not owned on creation. If another process has already created it,
				// the existing one is opened, which is what lets processes share it.
				m_inboxMutex = new Mutex(false, InboxMutexName);
			}
			catch (IOException) { throw; }
			catch (UnauthorizedAccessException)
			{
				// Created by another user with fewer rights granted: open it with only the rights
				// needed to wait on and release it.
				m_inboxMutex = Mutex.OpenExisting(InboxMutexName, MutexRights.Synchronize | MutexRights.Modify);
			}
		}

		~PrescriptionsInbox()
		{
			// Dispose(false) does nothing. The mutex is a managed object that may already have
			// been finalized, so it is closed only from Dispose().
			Dispose(false);
		}

		// Public properties
		/// <summary>
		/// Gets the application's name.
		/// </summary>
		/// <value>A string application's name.</value>
		/// <exception cref="System.ObjectDisposedException">The inbox instance is disposed.</exception>
		public string Application
		{
			get
			{
				if (m_isDisposed)
				{
					throw new ObjectDisposedException(ToString());
				}
				return m_applicationName;
			}
		}

		// Public methods
		/// <summary>
		/// Gets a collection of IXVEVO.Prescriptions.Prescription items,
		/// filtered by a set of criteria.
		/// </summary>
		/// <param name="deviceId">
		/// The required value to filter the member of
		/// the IXVEVO.ProactiveServices.Rha.Device.Id property.
		/// </param>
		/// <returns>
		/// A collection of IXVEVO.Prescriptions.Prescription that meet
		/// the criteria; otherwise, if no item meets the criteria,
		/// an empty collection.
		/// </returns>
		/// <exception cref="System.ObjecDisposedException">The inbox instance has been already disposed.</exception>
		public PrescriptionsCollection Prescriptions(string deviceId)
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			PrescriptionsCollection prescriptions = null;
			if (deviceId == null)
			{
				prescriptions = Prescriptions(null, null, null);
			}
			else
			{
				// The id is lowercased, so callers may pass any case. A null id skips filtering
				// and returns everything in every file.
				prescriptions = Prescriptions(null, "DID", deviceId.ToLowerInvariant());
			}
			return prescriptions;
		}

		/// <summary>
		/// Gets a collection of IXVEVO.Prescriptions.Prescription items,
		/// filtered by a set of criteria.
		/// </summary>
		/// <param name="solutionId">
		/// The required value to filter the member of
		/// the IXVEVO.Prescriptions.Prescription.SolutionId property.
		/// </param>
		/// <returns>
		/// A collection of IXVEVO.Prescriptions.Prescription that meet
		/// the criteria; otherwise, if no item meets the criteria,
		/// an empty collection.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">solutionId parameter is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">solutionId parameter's length is zero.</exception>
		/// <exception cref="System.ObjecDisposedException">The inbox instance has been already disposed.</exception>
		public PrescriptionsCollection PrescriptionsBySolutionId(string solutionId)
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			PrescriptionsCollection prescriptions = null;
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			if (solutionId == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
			}

			if (solutionId.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parameters[0].Name);
			}

			// Unlike a device id, the solution id is passed without case changes.
			prescriptions = Prescriptions(null, "SID", solutionId);
			return prescriptions;
		}

		/// <summary>
		/// Gets a collection of IXVEVO.Prescriptions.Prescription items,
		/// filtered by a set of criteria.
		/// </summary>
		/// <param name="printerModel">Specifies the printer to find the prescribed solutions.</param>
		/// <returns>
		/// A collection of IXVEVO.Prescriptions.Prescription that meet
		/// the criteria; otherwise, if no item meets the criteria,
		/// an empty collection.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">printerModel parameter is null.</exception>
		/// <exception cref="System.ObjecDisposedException">The inbox instance has been already disposed.</exception>
		public PrescriptionsCollection PrescriptionsByModel(string printerModel)
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			PrescriptionsCollection prescriptions = null;
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			if (printerModel == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
			}

			// Only null is rejected. The model chooses which single file is read instead of
			// filtering by a field.
			prescriptions = Prescriptions(printerModel, null, null);
			return prescriptions;
		}

		/// <summary>
		/// Gets a collection of IXVEVO.Prescriptions.Prescription items,
		/// filtered by a range of time of the found solutions.
		/// </summary>
		/// <param name="startFoundTS">Specifies the start of the timestamp.</param>
		/// <param name="endFoundTS">Specifies the end of the timestamp.</param>
		/// <returns>
		/// A collection of IXVEVO.Prescriptions.Prescription that meet
		/// the criteria; otherwise, if no item meets the criteria,
		/// an empty collection.
		/// </returns>
		/// <exception cref="System.ObjecDisposedException">The inbox instance has been already disposed.</exception>
		public PrescriptionsCollection PrescriptionsByFoundTS(System.DateTime startFoundTS, System.DateTime endFoundTS)
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			PrescriptionsCollection prescriptions = new PrescriptionsCollection();
			// One reader is reused, and PathToFile is pointed at each file in turn.
			InboxFileContent inboxFile = new InboxFileContent();

			m_inboxMutex.WaitOne();
			try
			{
				if (Directory.Exists(m_inboxFilePath))
				{
					InboxQueryByTSParser parser = null;
					// Results are joined in the order GetFiles returns, which is not guaranteed to be
					// sorted.
					string[] files = Directory.GetFiles(m_inboxFilePath);
					foreach (string file in files)
					{
						inboxFile.PathToFile = file;
						parser = new InboxQueryByTSParser(startFoundTS, endFoundTS, file);
						prescriptions.AddRange(parser.GetPrescriptions(inboxFile.Content));
					}
				}
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
			return prescriptions;
		}

		/// <summary>
		/// Gets a collection of prescribed solutions Ids registered in the specified inbox
		/// of the application.
		/// </summary>
		/// <returns>
		/// Returns a StringCollection of the Ids of the solutions in the inbox.
		/// </returns>
		/// <exception cref="System.ObjecDisposedException">The inbox instance has been already disposed.</exception>
		public StringCollection PrescribedSolutions()
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			StringCollection solutionsIds = new StringCollection();
			InboxFileContent inboxFile = new InboxFileContent();

			m_inboxMutex.WaitOne();
			try
			{
				if (Directory.Exists(m_inboxFilePath))
				{
					InboxQuerySIDsParser parser = null;
					string[] files = Directory.GetFiles(m_inboxFilePath);
					foreach (string file in files)
					{
						inboxFile.PathToFile = file;
						parser = new InboxQuerySIDsParser(file);
						// GetIDs appends into the shared collection, so ids from every file end up in
						// one list.
						parser.GetIDs(inboxFile.Content, solutionsIds);
					}
				}
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
			return solutionsIds;
		}

		/// <summary>
		/// Removes all the solutions in a specified inbox.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">The inbox instance has been already disposed.</exception>
		public void Clear()
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			// Reset the solution file isAccessible
			bool isAccessible = m_isInitialized;
			m_isInitialized = false;
			InitializeInbox();
			m_isInitialized = isAccessible;
		}

		/// <summary>
		/// Adds a prescription to the inbox.
		/// </summary>
		/// <param name="solutionId">The solution ID for the found prescription.</param>
		/// <param name="device">A Device object to add as a Prescribed Device.</param>
		/// <param name="variables">Variables dictionary (key/value) to add in the prescription. Null for no variable.</param>
		/// <exception cref="System.ArgumentNullException">solutionId parameter is null.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">solutionId parameter's length is zero or device parameter has an error in its content.</exception>
		/// <exception cref="System.ObjectDisposedException">The inbox instance has been already disposed.</exception>
		public void AddPrescription(string solutionId, Device device, PrescriptionVariablesDictionary variables)
		{
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}
			// An empty model path means the prescription is filed without a device.
			string deviceModelPath = string.Empty;
			if (solutionId == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
			}

			if (solutionId.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parameters[0].Name);
			}

			if (device != null)
			{
				// Device fields are checked before the lock is taken, so bad input never holds up
				// other processes.
				if (device.Id.Length == 0)
				{
					throw new ArgumentOutOfRangeException(parameters[1].Name + ".Id");
				}

				if (device.IdType == DeviceIdType.NotSet)
				{
					throw new ArgumentOutOfRangeException(parameters[1].Name + ".IdType");
				}

				if (device.DeviceModel.Length == 0)
				{
					throw new ArgumentOutOfRangeException(parameters[1].Name + ".DeviceModel");
				}

				if (device.FriendlyName.Length == 0)
				{
					throw new ArgumentOutOfRangeException(parameters[1].Name + ".FriendlyName");
				}

				deviceModelPath = device.DeviceModel;
			}

			Prescription prescription = new Prescription();
			prescription.SetDevice(device);
			// Local time is used, not UTC.
			prescription.SetFoundTimeStamp(DateTime.Now);
			prescription.SetSolutionId(solutionId);

			NewElementData input = new NewElementData();
			input.applicationName = m_applicationName;
			input.prescription = prescription;
			input.variables = variables;

			m_inboxMutex.WaitOne();
			try
			{
				// The file is chosen by application and device model. Reading it, parsing it and
				// writing it back all happen under the lock, so concurrent adds from other processes
				// cannot interleave.
				InboxFileContent inboxFile = new InboxFileContent(m_applicationName, deviceModelPath);
				InboxAddingParser parser = new InboxAddingParser(input, inboxFile.PathToFile);
				string parsedContent = parser.GetParsedContent(inboxFile.Content);
				// When NeedSave is false nothing is written, and the directory is not created.
				if (parser.NeedSave)
				{
					if (!Directory.Exists(m_inboxFilePath))
					{
						Directory.CreateDirectory(m_inboxFilePath);
					}
					inboxFile.Content = parsedContent;
				}
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Removes a solution from a registered inbox.
		/// </summary>
		/// <param name="solutionId">The solution to remove.</param>
		/// <param name="deviceId">Specifies the device's id to leave in the inbox. Null means it is not important.</param>
		public void RemovePrescription(string solutionId, string deviceId)
		{
			ParameterInfo[] parameters = MethodBase.GetCurrentMethod().GetParameters();
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			if (solutionId == null)
			{
				throw new ArgumentNullException(parameters[0].Name);
			}

			if (solutionId.Length == 0)
			{
				throw new ArgumentOutOfRangeException(parameters[0].Name);
			}

			InboxFileContent inboxFile = new InboxFileContent();

			m_inboxMutex.WaitOne();
			try
			{
				if (Directory.Exists(m_inboxFilePath))
				{
					InboxRemovingParser parser = null;
					string[] files = Directory.GetFiles(m_inboxFilePath);
					bool isSolutionDeleted = false;
					// A device is filed under one model, so with a device id the loop stops at the
					// first file the parser changed; without one, every file holding the solution
					// is rewritten.
					for (int i = 0; i < files.Length && (string.IsNullOrEmpty(deviceId) || !isSolutionDeleted); i++)
					{
						inboxFile.PathToFile = files[i];
						parser = new InboxRemovingParser(solutionId, deviceId, files[i]);
						string parsedContent = parser.GetParsedContent(inboxFile.Content);
						if (parser.NeedSave)
						{
							inboxFile.Content = parsedContent;
							isSolutionDeleted = true;
						}
					}
				}
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Initializes the files of an application inbox.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">The inbox instance has been already disposed.</exception>
		public void InitializeInbox()
		{

			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			// Once the flag is set, further calls do nothing until FinalizeInbox or Clear resets
			// it.
			if (!m_isInitialized)
			{
				m_inboxMutex.WaitOne();
				try
				{
					if (Directory.Exists(m_inboxFilePath))
					{
						Directory.Delete(m_inboxFilePath, true);
					}
					else if (File.Exists(m_inboxFilePath))
					{
						// A plain file sitting at the inbox path would make CreateDirectory fail, so
						// it is removed first.
						File.Delete(m_inboxFilePath);
					}

					// Afterwards the inbox is an empty directory, and all earlier prescriptions are
					// gone.
					Directory.CreateDirectory(m_inboxFilePath);
					m_isInitialized = true;
				}
				finally
				{
					m_inboxMutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Delete the files of an application inbox.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">The inbox instance has been already disposed.</exception>
		public void FinalizeInbox()
		{
			if (m_isDisposed)
			{
				throw new ObjectDisposedException(ToString());
			}

			m_inboxMutex.WaitOne();
			try
			{
				if (Directory.Exists(m_inboxFilePath))
				{
					Directory.Delete(m_inboxFilePath, true);
				}

				// Resetting the flag lets a later InitializeInbox rebuild the directory.
				m_isInitialized = false;
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
		}

		// Private methods
		/// <summary>
		/// Gets a collection of prescriptions registered in the inbox
		/// that futher filtered by a set of criteria.
		/// </summary>
		/// <param name="printerModel">The printer model whose inbox file is read; null for all files.</param>
		/// <param name="nodeName">The member of the IXVEVO.Prescriptions.Prescription to filter</param>
		/// <param name="nodeValue">The expected member value.</param>
		/// <returns>
		/// If the filter found prescriptions in the inbox, returns a collection of prescriptions;
		/// otherwise, an empty prescirtions collection.
		/// </returns>
		private PrescriptionsCollection Prescriptions(string printerModel, string nodeName, string nodeValue)
		{
			PrescriptionsCollection prescriptions = new PrescriptionsCollection();
			InboxFileContent inboxFile = null;

			m_inboxMutex.WaitOne();
			try
			{
				InboxQueryParser parser = null;
				// A null model scans every file in the directory. Otherwise only that model's file is
				// read, and a missing file yields an empty collection.
				if (printerModel == null)
				{
					if (Directory.Exists(m_inboxFilePath))
					{
						string[] files = Directory.GetFiles(m_inboxFilePath);
						inboxFile = new InboxFileContent();
						foreach (string file in files)
						{
							inboxFile.PathToFile = file;
							parser = new InboxQueryParser(nodeName, nodeValue, file);
							prescriptions.AddRange(parser.GetPrescriptions(inboxFile.Content));
						}
					}
				}
				else
				{
					inboxFile = new InboxFileContent(m_applicationName, printerModel);
					if (File.Exists(inboxFile.PathToFile))
					{
						parser = new InboxQueryParser(nodeName, nodeValue, inboxFile.PathToFile);
						// This replaces the collection instead of appending to it, because only one
						// file is read.
						prescriptions = parser.GetPrescriptions(inboxFile.Content);
					}
				}
			}
			finally
			{
				m_inboxMutex.ReleaseMutex();
			}
			return prescriptions;
		}

		//IDisposable interface implementation

		/// <summary>
		/// The Dispose() method is called to perform application-defined tasks
		/// associated with freeing, releasing, or resetting unmanaged
		/// resources, such as releasing external resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The finalizer's Dispose(false) has nothing to do, so suppressing it saves a
			// finalization pass.
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!m_isDisposed)
			{
				if (disposing)
				{
					// Close releases this process's handle. It does not release ownership, which
					// every method has already done before returning.
					m_inboxMutex.Close();
					m_isDisposed = true;
				}
			}
		}
	} // End of class PrescriptionsInbox
} // End of namespace IXVEVO.ProactiveServices.Prescriptions
