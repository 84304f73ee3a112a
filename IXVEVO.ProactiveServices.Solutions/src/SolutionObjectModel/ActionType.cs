/*
 * Lists the kinds of action a solution can take. A new Action starts with None, so an action whose
 * type is never set reads as None.
 */
namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    /// <summary>
    /// The kinds of actions a solution can perform
    /// </summary>
    public enum ActionType
    {
        None,
        ShowURL,
        HTTP,
        CopyFile,
        DeleteFile,
        MoveFile,
        Command,
        SendFile,
        MakeRegKey,
        SetRegValue,
        RemoveRegEntry,
        RemoveDriver,
        InstallDriver,
        SwapDriver,
        SetFalse,
        SetTrue,
        SetDisable,
        UnCompress,
        Prompt,
        Wait
    }
}
