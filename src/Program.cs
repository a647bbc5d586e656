/*
 * Builds the main form and signs in before showing it. On failure it shows E002 and returns; on
 * success it runs the form. Log and Message are shared across the program.
 */
using System;
using System.Windows.Forms;
using ChkEyeCL.Common;

namespace ChkEyeCL
{
	internal static class Program
	{
		public static readonly CM_Log Log = new CM_Log();

		public static readonly CM_Message Message = new CM_Message();

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			ChkEyeCLMain form = new ChkEyeCLMain();
			if (!form.LoginManager.CM_Login())
			{
				Message.CM_Show(CM_DspMsgId.EMSG002);
				return;
			}
			Application.Run(form);
		}
	}
}
