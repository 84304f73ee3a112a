/*
 * Settable properties that report an update's status, whether it failed or was canceled, and its
 * percentage.
 */
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
 public class BELNERELUpdateEvent
 {
  public BELNERELUpdateStatus Status { get; set; }
  public bool Failed { get; set; }
  public bool Canceled { get; set; }
  public int Percent { get; set; }
 }
}
