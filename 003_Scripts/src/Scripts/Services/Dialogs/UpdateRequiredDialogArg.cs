/*
 * Dialog argument whose UpdateClicked runs UpdateClickedAction if one was assigned and otherwise
 * does nothing.
 */
using System;

namespace com.VelteRel.Dialogs
{
	public class UpdateRequiredDialogArg : IUpdateRequiredDialogArg
	{
		public UpdateRequiredDialogArg(){}
		
		public Action UpdateClickedAction;
		
		public void UpdateClicked()
		{
			if (UpdateClickedAction != null)
				UpdateClickedAction ();
		}
	
	}
}
