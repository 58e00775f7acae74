/*
 * Dialog contract on IYesNoDialogArg: two button labels and an Action.
 */
using com.VelteRel.Dialogs;

public interface IWindowDialogArg : IYesNoDialogArg, IParameter
{
    string LeftLB { get; }
    string RightLB { get; }

    void Action();
}
