/*
 * Content and OK callback for a single-button message dialog.
 */
namespace com.VelteRel.Dialogs
{
	public interface IMessageDialogArg
	{
		string Message { get; }
		string Title { get; }
		string LabelOk { get; }

		void OkClicked();
	}
}
