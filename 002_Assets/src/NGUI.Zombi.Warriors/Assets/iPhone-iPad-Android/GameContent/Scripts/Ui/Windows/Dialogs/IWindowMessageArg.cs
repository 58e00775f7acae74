/*
 * Message window argument: a message dialog argument usable as a window parameter.
 */
using com.VelteRel.Dialogs;

public interface IWindowMessageArg : IMessageDialogArg, IParameter
{
}
