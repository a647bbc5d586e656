/*
 * Signs in with the saved user ID and password, then copies the returned hospital codes and
 * customer ID into ES_SetSvr.inHashHospList. Any refusal or exception is logged and gives false.
 */
using System;
using ChkEyeCL.EnvSetting;
using ChkEyeCL.Network;
using ChkEyeCL.Properties;

namespace ChkEyeCL.Common
{
	public class CM_LoginManager
	{
		// 契約サーバーにログインし、契約の医療機関コードと顧客IDを取得する
		public bool CM_Login()
		{
			try
			{
				ServletResult result = new NT_Servlet().Login(Settings.Default.UserId, Settings.Default.UserPassword);
				if (!result.StatusCode.Equals(ServletStatusCode.Success))
				{
					Program.Log.LG_Log("失敗:CM_Login() " + Settings.Default.UserId);
					return false;
				}
				foreach (string sNode in new[] { ServletNode.sHospCd, ServletNode.sHospCd2, ServletNode.sCstmId })
				{
					// A node missing from the reply is stored as an empty string, so all three
					// keys exist after a successful sign-in.
					ES_SetSvr.inHashHospList[sNode] = result.inXml.DocumentElement[sNode]?.InnerText ?? "";
				}
				return true;
			}
			catch (Exception ex)
			{
				Program.Log.LG_Log("失敗:CM_Login() " + ex.Message);
				return false;
			}
		}
	}
}
