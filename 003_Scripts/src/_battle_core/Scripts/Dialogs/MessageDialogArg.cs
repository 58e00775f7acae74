/*
 * Message dialog argument; OkClicked runs ActionOk if assigned and is virtual so subclasses can
 * change it.
 */
using System;

namespace com.VelteRel.Dialogs
{
	public class MessageDialogArg : IMessageDialogArg
	{
		public string Message { get; set; }
		public string Title { get; set; }
				
		public string LabelOk { get; set; }

		public Action ActionOk;
		
		public MessageDialogArg(){}
		
		public virtual void OkClicked()
		{
			if (ActionOk != null)
				ActionOk();
		}
	
	}
}
