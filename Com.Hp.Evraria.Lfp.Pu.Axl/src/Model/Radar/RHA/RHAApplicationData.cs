namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar.RHA
{
 using System;
 using System.Collections.Generic;
 
 /// <summary>
 /// Class that encapsulates all the persisted data for the Proactive Recommended Fixes.
 /// </summary>
 [Serializable]
 internal class RHAApplicationData
 {
  /// <summary>
  /// The constructor sets this list, but deserialized data can still leave it null, and the loaders
  /// replace a null list.
  /// </summary>
  public List<BELNERELDevice> DeviceList
  {
   get; set;
  } 

  public BELNERELConfigInfo ConfigInfo
  {
   get; set;
  }
  /// <summary>
  /// Deserialization may skip this constructor, so the list is not guaranteed after loading from
  /// disk.
  /// </summary>
  public RHAApplicationData()
  {
   this.DeviceList = new List<BELNERELDevice>();
  }
 }
}
