/*
 * Names the steps of the paper calibration, paper profiling and ICC profile restore, export and
 * import wizards in one int-backed enum. Values are numbered in declaration order from zero.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public enum HPCCSelectStepWizard : int
    {
        /// <summary>
        /// Unknown is zero, so it is the value of an unset field of this type and of
        /// default(HPCCSelectStepWizard).
        /// </summary>
        Unknown = 0, 
        CalibratePaperStep1, 
        CalibratePaperStep2, 
        CalibratePaperCanceling, 
        CalibratePaperFinishedSuccessfully, 
        CalibratePaperCanceled, 
        CalibratePaperFailed, 
        ProfilePaperStepSelectGlossEnhancer, 
        ProfilePaperStepProfilingOption, 
        ProfilePaperStepProfileName, 
        ProfilePaperStepProcessing, 
        ProfilePaperStepResult, 
        ProfilePaperInstallingIccFile, 
        ProfilePaperCanceling, 
        ProfilePaperFinishedSuccessfully, 
        ProfilePaperCanceled, 
        ProfilePaperFailed, 
        RestoreIccProfilePropertiesGlossEnhancerOn, 
        ExportInRestoreIccProfilePropertiesGlossEnhancerOn, 
        RestoreIccProfilePropertiesGlossEnhancerOff, 
        ExportInRestoreIccProfilePropertiesGlossEnhancerOff, 
        RestoreIccProfileFinishedSuccessfully, 
        RestoreIccProfileFailed, 
        ExportIccProfilePropertiesSelectGlossEnhancer, 
        ExportIccProfilePropertiesChoosePath, 
        ExportIccProfilePropertiesProcessing, 
        ExportIccProfileFinishedSuccessfully, 
        ExportIccProfileFailed, 
        ImportIccProfilePropertiesSelectFile, 
        ImportIccProfilePropertiesSettings, 
        ImportIccProfilePropertiesProcessing, 
        ImportIccProfileFinishedSuccessfully, 
        ImportIccProfileFailed, 
        CommonMessageProcessFailed,
        /// <summary>
        /// Members from here on are numbered after CommonMessageProcessFailed (33), so
        /// CalibratePaper is 34 and SelectCalibrationImage is 40. Inserting a member anywhere above
        /// shifts every later value.
        /// </summary>
        CalibratePaper,
        CalibratePaperNoCheckAlerts,
        ChangeInstalledPaper,
        PrintCalibrationPatch,
        ReadPatch,
        ReloadCalibratedPaper,
        SelectCalibrationImage
    }
}
