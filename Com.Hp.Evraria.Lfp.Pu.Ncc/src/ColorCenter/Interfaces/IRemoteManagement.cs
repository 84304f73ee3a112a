using System;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Model;

namespace Com.Hp.Evraria.Lfp.Pu.Ncc.ColorCenter.Interfaces
{
    /// <summary>
    /// Remote Service Management interface.
    /// </summary>
    public interface IRemoteManagement
    {
        /// <summary>  
        /// Start the New Calibration process poor paper.
        /// </summary>
        /// <param name="paper">paper for the  New Calibration.</param>
        /// <param name="operationId">Identifier of the operation. It will be used to get the current status.</param>
        /// <returns>Error code.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", 
            Justification = "In this case it is necessary to pass the variable by reference.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exception is required because we don't know the type of the exception.")]
        HPCCError NewCalibration(Paper paper, ref int operationId);

        /// <summary>
        /// Start the NewProfile command.
        /// </summary>
        /// <param name="paper">Type of paper of the profile to scan.</param>
        /// <param name="operationId">Identifier of the operation. It will be used to get the current status.</param>
        /// <param name="profileName">New ICC name.</param>
        /// <param name="printerModel">Name of the printer model.</param>
        /// <param name="profileWorkflowKind">Type of profile</param>
        /// <param name="glossEnhancer">profile is gloss enhancer or not</param>
        /// <returns>Error code.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#",
            Justification = "In this case it is necessary to pass the variable by reference.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exception is required because we don't know the type of the exception.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
            Justification = "Is necessary by design.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "In this case the cyclomnatic complexity can not be reduced.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", 
            MessageId = "System.Drawing.Graphics.MeasureString(System.String,System.Drawing.Font)",
            Justification = "In this case is necessary pass a parameter because is a constant")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "In this case is necesary fot the fucionality")]
        HPCCError NewProfile(Paper paper, ref int operationId, string profileName, string printerModel, HPCCProfileType profileWorkflowKind, bool glossEnhancer);

        /// <summary>
        /// Gets the status of the current process or the status of the last process.
        /// </summary>
        /// <param name="operationId">Operation identifier to set the requested status. 1 indicates the current
        ///                            process status. </param>
        /// <param name="statusMessage">Current status.</param>
        /// <param name="percent">Current progress.</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#",
            Justification = "In this case it is necessary to pass the variable by reference.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", 
            Justification = "In this case it is necessary to pass the variable by reference.")]
        HPCCError GetStatus(int operationId, ref string statusMessage, ref int percent);

        /// <summary>
        /// Cancels the current process.
        /// </summary>
        /// <param name="operationId">Operation identifier to set the requested status.1 indicates 
        ///     a current process status request.</param>
        HPCCError CancelCurrentProcess(int operationId);
    }
}
