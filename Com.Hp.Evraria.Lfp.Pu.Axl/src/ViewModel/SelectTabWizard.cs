/*
 * Steps of the report, alignment, cleaning and firmware upgrade wizards, numbered from zero in
 * declaration order.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public enum SelectTabWizard : int
    {
        ReportStart = 0, 
        ReportFinish, 
        ReportCancel,

        AlignmentStart, 
        AlignmentSuccess, 
        AlignmentError,
        AlignmentCancel,

        /// <summary>
        /// CleaningLevel1 is 7, and each level's Finish value directly follows it.
        /// </summary>
        CleaningLevel1,
        CleaningLevel1Finish,
        CleaningLevel2,
        CleaningLevel2Finish,
        CleaningLevel3,
        CleaningLevel3Finish,

        CommunicationError,
        FirmwareUpgradeStep1, 
        FirmwareUpgradeStep2, 

        FirmwareUpgradeAtlasStep1,
        FirmwareUpgradeAtlasCanceled,
        FirmwareUpgradeAtlasError
    }
}
