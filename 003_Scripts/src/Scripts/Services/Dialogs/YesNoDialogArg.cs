/*
 * Yes/no dialog argument with labels, message and title; YesClicked and NoClicked run the matching
 * action when one was assigned and otherwise do nothing.
 */
using System;

namespace com.VelteRel.Dialogs
{
	public class YesNoDialogArg : IYesNoDialogArg
	{
		public string LabelYes { get; set; }
		public string LabelNo { get; set; }
		public string Message { get; set; }
		public string Title { get; set; }
		
		public Action ActionYes;
		public Action ActionNo;
		
		public YesNoDialogArg(){}
		
		public void YesClicked()
		{
			if (ActionYes != null)
				ActionYes();
		}
		
		public void NoClicked()
		{
			if (ActionNo != null)
				ActionNo();
		}
	}
}
