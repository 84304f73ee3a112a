/*
 * Keeps one process-wide RHAApplicationData, holding the device list and config info, and saves it
 * as a DataContractSerializer file in the application's data folder. Each instance accessor first
 * calls EnsurePersistentDataLoaded. That method reads the file once and fills in an empty device
 * list and seven-day default spans where they are missing. SaveConfigInfo and UpdateDeviceList
 * change the in-memory object and then rewrite the whole file through Serialize under the sync
 * lock. Instance creates the singleton with double-checked locking.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA
{
 using System;
 using System.Collections.Generic;
 using System.IO;
 using System.Runtime.Serialization;
 using System.Security.AccessControl;
 using System.Security.Policy;
 using System.Windows.Interop;
 using Com.Hp.Evraria.Lfp.Pu.Axl.Utils;
 using IXVEVO.ProactiveServices.Session;

 /// <summary>
 /// Singleton for data persistence
 /// </summary>
 internal sealed class RHADataSingleton
 {
  /// <summary>
  /// Stays null until the first accessor triggers the load from disk.
  /// </summary>
  private RHAApplicationData appData;

  /// <summary>
  /// Because the field is volatile, the unlocked first check in Instance sees a fully assigned
  /// reference.
  /// </summary>
  private static volatile RHADataSingleton instance;

  private RHADataSingleton()
  {
  }

  public static string ApplicationName
  {
   get
   {
    return ConfigurationManager.ApplicationName;
   }
  }

  public static string ApplicationVersion
  {
   get
   {
    return ConfigurationManager.CurrentVersion.ToString();
   }
  }

  public static string ApplicationId
  {
   get
   {
    // A fixed GUID-form literal is appended to the name, so the id changes whenever
    // ApplicationName changes.
    return ApplicationName + "{18FE1937-A9F4-4DB8-B147-33757D675F3F}";
   }
  }

  public BELNERELConfigInfo LoadConfigInfo()
  {
   this.EnsurePersistentDataLoaded();
   return this.appData.ConfigInfo;
  }

  /// <summary>
  /// Like the other accessors, this loads persisted data first so that appData is never null here.
  /// </summary>
  public void SaveConfigInfo(BELNERELConfigInfo value)
  {
   this.EnsurePersistentDataLoaded();
   this.appData.ConfigInfo = value;
   this.Serialize();
  }

  public IList<BELNERELDevice> DeviceList
  {
   get
   {
    this.EnsurePersistentDataLoaded();
    return this.appData.DeviceList;
   }
  }

  public BELNERELError UpdateDeviceList(IList<BELNERELDevice> deviceList)
  {
   this.EnsurePersistentDataLoaded();
   // Serialize takes this same lock again on the same thread, which Monitor allows, so the clear,
   // the copy and the write happen as one step.
   lock (this.sync)
   {
    // Clear runs before the copy, so passing in the list returned by DeviceList empties it. A null
    // deviceList throws from the foreach and leaves the list empty in memory while the file is
    // unchanged.
    this.appData.DeviceList.Clear();
    foreach (BELNERELDevice belnerelDevice in deviceList)
    {
     this.appData.DeviceList.Add(belnerelDevice);
    }
    this.Serialize();
   }

   return BELNERELError.Success;
  }

  private static RHAApplicationData Deserialize(string configFilePath)
  {
   RHAApplicationData data = null;
   FileStream fileStream = null;

   if (string.IsNullOrEmpty(configFilePath))
   {
    // EnsurePersistentDataLoaded passes null, so the normal load always reads the storage file.
    configFilePath = RHADataSingleton.GetStorageFile();
   }

   try
   {
    // A missing file or folder raises an IOException subtype, which is caught below and produces
    // empty data.
    fileStream = new FileStream(configFilePath, FileMode.Open, FileAccess.Read);
    DataContractSerializer formatter = new DataContractSerializer(typeof(RHAApplicationData));
    data = (RHAApplicationData)formatter.ReadObject(fileStream);
    fileStream.Close();
    fileStream = null;
   }
   catch (IOException)
   {
    // Expected
    data = new RHAApplicationData();
    HPDesignjetUtilityLogger.Logger.Error("BELNEREL - RHADataSingleton:Deserialize() - IO Exception.");
   }
   catch (SerializationException)
   {
    // Data saved with a different version of the program. Discard.
    data = new RHAApplicationData();
    HPDesignjetUtilityLogger.Logger.Error("BELNEREL - RHADataSingleton:Deserialize() - Serialization Exception.");
   }
   finally
   {
    // The stream is still set here only if an exception was thrown after the file was opened, for
    // example while reading.
    if (fileStream != null)
    {
     fileStream.Dispose();
    }
   }

   // DataContractSerializer does not run the constructor, so a file without a device list would
   // leave it null.
   if (data.DeviceList == null)
   {
    data.DeviceList = new List<BELNERELDevice>();
   }

   return data;
  }

  /// <summary>
  /// Serializes to the storate file.
  /// </summary>
  private void Serialize()
  {
   // Nothing is written until data has been loaded or created.
   if (this.appData == null)
   {
    return;
   }

   lock (this.sync)
   {
    FileStream fileStream = null;

    try
    {
     // Exceptions from opening or writing reach the caller, after the in-memory data has already
     // been changed.
     fileStream = new FileStream(RHADataSingleton.GetStorageFile(), FileMode.Create); // truncate file if exists
     DataContractSerializer formatter = new DataContractSerializer(typeof(RHAApplicationData));

     formatter.WriteObject(fileStream, this.appData);
     fileStream.Close();
     fileStream = null;
    }
    finally
    {
     if (fileStream != null)
     {
      fileStream.Dispose();
     }
    }
   }
  }

  /// <summary>
  /// Guards the device-list rewrite and the file writes; reads do not take it.
  /// </summary>
  private object sync = new object();

  /// <summary>
  /// Load persistent device list on first access
  /// </summary>
  private void EnsurePersistentDataLoaded()
  {
   if (this.appData == null)
   {
    // lazy initially create the object
    this.appData = RHADataSingleton.Deserialize(null);
   }

   if (this.appData != null)
   {
    if (this.appData.DeviceList == null)
    {
     this.appData.DeviceList = new List<BELNERELDevice>();
    }

    if (this.appData.ConfigInfo == null)
    {
     this.appData.ConfigInfo = new BELNERELConfigInfo();
     // TimeSpan(7, 0, 0, 0) is 7 days, 0 hours, 0 minutes and 0 seconds. These defaults stay in
     // memory until the next Serialize.
     this.appData.ConfigInfo.UpdateSpan = new TimeSpan(7, 0, 0, 0);
     this.appData.ConfigInfo.CheckSpan = new TimeSpan(7, 0, 0, 0);
    }
   }
  }

  /// <summary>
  /// Gets the full path to where the persistent data will be saved.
  /// </summary>
  /// <returns>Full path</returns>
  private static string GetStorageFile()
  {
   // The file name is appended with no separator, so the folder path returned by the helper must
   // already end with one.
   return SystemPathUtil.GetDataFolderPathForHPApplication(ConfigurationManager.ApplicationName) + "rhainfo.dat";
  }

  /// <summary>
  /// Gets an instance of this singleton 
  /// </summary>
  public static RHADataSingleton Instance
  {
   get
   {
    // The outer check skips the lock once the instance exists; the inner check stops two racing
    // threads from each creating one.
    if (instance == null)
    {
     lock (syncRoot)
     {
      if (instance == null)
      {
       instance = new RHADataSingleton();
      }
     }
    }

    return instance;
   }
  }

  /// <summary>
  /// A static lock used only by Instance, separate from the per-instance sync object.
  /// </summary>
  private static object syncRoot = new Object(); //synchronization object
  }
}
