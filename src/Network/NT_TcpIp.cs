/*
 * Client for a TCP server whose packets are a four-digit ASCII opcode, a ten-digit body length and
 * a UTF-8 body. Send writes these packets and RecvPacket reads them. A session runs TcpConnect,
 * then request and reply pairs, then TcpDisconnect. SetPacketStruct splits each tab-separated
 * reply into result and message, normally into psData. SendFile joins a put request to its reply,
 * and DispayTcpResult shows a non-OK result to the user.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using ChkEyeCL.Common;
using ChkEyeCL.Properties;

namespace ChkEyeCL.Network
{
	// パケット: オペコード(4桁) + 本文のバイト数(10桁) + 本文
	public class TcpInfo
	{
		public static readonly string OC_CHKAUTHKEY = "0001";

		public static readonly string OC_MAKEDIR = "0002";

		public static readonly string OC_PUTFILE = "0003";

		public static readonly string OC_IMPORT = "0004";

		public static readonly string OC_IMPANDCHK = "0005";
	}

	public class TcpInfoRlt
	{
		public static readonly string RT_OK = "OK";

		public static readonly string RT_NGAUTH = "NGAUTH";

		public static readonly string RT_NG = "NG";
	}

	public class TcpDirectory
	{
		public static readonly string IF_IN = "IF_IN";
	}

	public class PacketStruct
	{
		public string sResult = "";

		public string sMessage = "";
	}

	public class NT_TcpIp
	{
		private const string sDelimiter = "\t";

		private TcpClient inClient;

		private NetworkStream inStream;

		public PacketStruct psData = new PacketStruct();

		public string sRegUid;

		public bool TcpConnect()
		{
			try
			{
				inClient = new TcpClient();
				inClient.Connect(Settings.Default.TcpHost, Settings.Default.TcpPort);
				// A read waits at most 60 seconds, after which RecvPacket logs and returns an
				// empty string.
				inClient.ReceiveTimeout = 60000;
				inStream = inClient.GetStream();
				return true;
			}
			catch (Exception ex)
			{
				Program.Log.LG_Log("失敗:TcpConnect() " + ex.Message);
				return false;
			}
		}

		public void TcpDisconnect()
		{
			// Closing the client also closes inStream; the field keeps the closed stream until the
			// next TcpConnect.
			inClient?.Close();
			inClient = null;
		}

		public string CreateMD5Hash(string sText)
		{
			using (MD5 md5 = MD5.Create())
			{
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(sText)).Select(b => b.ToString("x2")));
			}
		}

		public string GetClient_IP()
		{
			return ((IPEndPoint)inClient.Client.LocalEndPoint).Address.ToString();
		}

		public static string MakeTcpBodyData(params string[] sData)
		{
			// For ("a", "b") this returns "a\tb".
			return string.Join(sDelimiter, sData);
		}

		public static string MakeTcpPathPlus(string sPath, string sName)
		{
			return sPath + "/" + sName;
		}

		public bool SendPacket(string sOpCode, string sInBody)
		{
			return Send(sOpCode, Encoding.UTF8.GetBytes(sInBody));
		}

		private bool Send(string sOpCode, byte[] body)
		{
			try
			{
				// For opcode 0003 and a 25-byte body, the header is 00030000000025, always 14
				// bytes.
				byte[] header = Encoding.ASCII.GetBytes(sOpCode + body.Length.ToString("D10"));
				inStream.Write(header, 0, header.Length);
				inStream.Write(body, 0, body.Length);
				return true;
			}
			catch (Exception ex)
			{
				Program.Log.LG_Log("失敗:Send() " + sOpCode + " " + ex.Message);
				return false;
			}
		}

		// sOpCode への応答の本文。応答がなければ空文字
		public string RecvPacket(string sOpCode, string sInBody = "")
		{
			try
			{
				string sHeader = Encoding.ASCII.GetString(Read(14));
				// A reply to another opcode returns empty without reading its body, which stays in
				// the stream.
				if (!sHeader.StartsWith(sOpCode))
				{
					return "";
				}
				return Encoding.UTF8.GetString(Read(int.Parse(sHeader.Substring(4))));
			}
			catch (Exception ex)
			{
				Program.Log.LG_Log("失敗:RecvPacket() " + sOpCode + " " + ex.Message);
				return "";
			}
		}

		private byte[] Read(int iLength)
		{
			byte[] data = new byte[iLength];
			// NetworkStream.Read may return fewer bytes than asked, so the loop runs until the
			// buffer is full. A return of 0 means the peer closed the connection.
			for (int i = 0; i < iLength; )
			{
				int iRead = inStream.Read(data, i, iLength - i);
				if (iRead == 0)
				{
					throw new IOException("切断されました。");
				}
				i += iRead;
			}
			return data;
		}

		public bool SetPacketStruct(string sResponse, PacketStruct packet)
		{
			if (string.IsNullOrEmpty(sResponse))
			{
				return false;
			}
			string[] sItems = sResponse.Split(sDelimiter[0]);
			packet.sResult = sItems[0];
			// For "NG\tbad key", sResult is NG and sMessage is "bad key"; a reply with no tab gets
			// an empty message.
			packet.sMessage = sItems.Length > 1 ? sItems[1] : "";
			return true;
		}

		public bool DispayTcpResult(string sResult)
		{
			if (sResult.Equals(TcpInfoRlt.RT_OK))
			{
				return true;
			}
			Program.Log.LG_Log("拒否:" + sResult + " " + psData.sMessage);
			// NGAUTH shows E002 and any other non-OK result shows E003.
			Program.Message.CM_Show(sResult.Equals(TcpInfoRlt.RT_NGAUTH) ? CM_DspMsgId.EMSG002 : CM_DspMsgId.EMSG003);
			return false;
		}

		public bool UploadInitial()
		{
			// This only checks the connection state; nothing is sent.
			if (inClient == null || !inClient.Connected)
			{
				return false;
			}
			// ファイル送信は時間がかかるため送信タイムアウトを延ばす
			inClient.SendTimeout = 300000;
			return true;
		}

		// 本文: 送信先パス + 区切り + ファイルの内容。サーバーの書込結果を待つ
		public bool SendFile(string sLocalPath, string sRemotePath)
		{
			byte[] body = Encoding.UTF8.GetBytes(sRemotePath + sDelimiter).Concat(File.ReadAllBytes(sLocalPath)).ToArray();
			// The checks short-circuit, so a failed send reads no reply. False covers a failed
			// send, an empty or mismatched reply and a non-OK result.
			return Send(TcpInfo.OC_PUTFILE, body) && SetPacketStruct(RecvPacket(TcpInfo.OC_PUTFILE), psData) && psData.sResult.Equals(TcpInfoRlt.RT_OK);
		}
	}
}
