/*
 * Talks to the contract server's servlet. Each call posts a form made of an Action name plus
 * name-value pairs, then parses the reply as XML whose root holds a StatusCode element. Login and
 * DataUpload are thin wrappers over Post. Callers compare StatusCode with
 * ServletStatusCode.Success and read further nodes from inXml.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Xml;
using ChkEyeCL.Properties;

namespace ChkEyeCL.Network
{
	public class ServletNode
	{
		public static readonly string sStatusCode = "StatusCode";

		public static readonly string sHospCd = "HospCd";

		public static readonly string sHospCd2 = "HospCd2";

		public static readonly string sCstmId = "CstmId";
	}

	public class ServletStatusCode
	{
		public static readonly string Success = "0";
	}

	public class ServletResult
	{
		public string StatusCode;

		public XmlDocument inXml;
	}

	public class DataUploadParam
	{
		public string sInsureNo;

		public string sRegUid;

		public string sUserId;
	}

	public class NT_Servlet
	{
		public ServletResult Login(string sUserId, string sPassword)
		{
			return Post("Login", "UserId", sUserId, "Password", sPassword);
		}

		public ServletResult DataUpload(DataUploadParam param)
		{
			return Post("DataUpload", "InsureNo", param.sInsureNo, "RegUid", param.sRegUid, "UserId", param.sUserId);
		}

		// 契約サーバーのサーブレットに名前と値の組を POST し、XML の応答を返す
		private ServletResult Post(string sAction, params string[] sPairs)
		{
			NameValueCollection values = new NameValueCollection { { "Action", sAction } };
			// Arguments are read two at a time, so they must alternate name and value; an odd
			// count throws IndexOutOfRangeException.
			for (int i = 0; i < sPairs.Length; i += 2)
			{
				values.Add(sPairs[i], sPairs[i + 1]);
			}
			ServletResult result = new ServletResult { inXml = new XmlDocument() };
			using (WebClient client = new WebClient())
			{
				result.inXml.LoadXml(Encoding.UTF8.GetString(client.UploadValues(Settings.Default.ServletUrl, values)));
			}
			// A reply without StatusCode throws NullReferenceException here. WebClient and XML
			// errors also reach the caller.
			result.StatusCode = result.inXml.DocumentElement[ServletNode.sStatusCode].InnerText;
			return result;
		}
	}
}
