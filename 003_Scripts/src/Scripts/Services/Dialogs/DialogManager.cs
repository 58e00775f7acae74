/*
 * Static dialog dispatcher: the UI assigns one action per dialog kind, and each ShowDialog
 * overload, picked by the argument's compile-time type, forwards its argument to the matching
 * action.
 */
using System;
using com.VelteRel.Dialogs;
using JetBrains.Annotations;

namespace com.VelteRel.Dialogs
{
    public static class DialogManager
    {
		public static Action<IMessageDialogArg> MessageDialogAction;
		public static Action<IYesNoDialogArg> YesNoDialogAction;
		public static Action<IUpdateRequiredDialogArg> UpdateRequiredDialogAction;

		public static void ShowDialog([NotNull] IMessageDialogArg arg)
		{
			if (arg == null) throw new ArgumentNullException ("arg");
			// Fails fast if nothing has registered for this dialog kind instead of dropping the
			// request; a null arg is rejected first.
			if(MessageDialogAction == null)	throw new InvalidOperationException("MessageDialogAction is null.");
			MessageDialogAction (arg);
		}

		public static void ShowDialog([NotNull] IYesNoDialogArg arg)
		{
			if (arg == null) throw new ArgumentNullException ("arg");
			if(YesNoDialogAction == null)  throw new InvalidOperationException("YesNoDialogAction is null."); 
			YesNoDialogAction (arg);
		}

		public static void ShowDialog([NotNull] IUpdateRequiredDialogArg arg)
		{
			if (arg == null) throw new ArgumentNullException ("arg");
			if(UpdateRequiredDialogAction == null)  throw new InvalidOperationException("UpdateRequiredDialogAction is null."); 
			UpdateRequiredDialogAction (arg);
		}

    }	
}
