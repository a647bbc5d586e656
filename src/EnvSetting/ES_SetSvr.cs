/*
 * Holds the codes from the last successful sign-in so any part of the program can read them.
 */
using System.Collections;

namespace ChkEyeCL.EnvSetting
{
	public static class ES_SetSvr
	{
		// 契約サーバーから取得した医療機関コード(HospCd, HospCd2)と顧客ID(CstmId)
		public static Hashtable inHashHospList = new Hashtable();
	}
}
