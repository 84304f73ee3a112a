/*
 * Holds one recommended solution: AcceptPrescription reads its SolutionId and Device, and the
 * remaining properties describe it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model.Radar
{
 public class BELNERELPrescription
 {
  public string SolutionId { get; set; }
  public BELNERELDevice Device { get; set; }
  public BELNERELSeverity Severity { get; set; }
  public bool Action { get; set; }
  public DateTime Timestamp { get; set; }
  public string Title { get; set; }
  public string Summary { get; set; }
 }
}
