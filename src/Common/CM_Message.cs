/*
 * Maps each message ID to a text whose first four characters are a code and whose remainder is the
 * wording. CM_Show shows the wording in a message box with the code as its caption, which is how
 * the tests tell which message appeared.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChkEyeCL.Common
{
	public enum CM_DspMsgId
	{
		IMSG000, IMSG005, IMSG006, IMSG011, IMSG012, IMSG014, IMSG017,
		EMSG001, EMSG002, EMSG003, EMSG004, EMSG005, EMSG009, EMSG029,
		WMSG012, WMSG013
	}

	public class CM_Message
	{
		// 先頭4文字はメッセージコード
		private static readonly Dictionary<CM_DspMsgId, string> inMsgList = new Dictionary<CM_DspMsgId, string>
		{
			{ CM_DspMsgId.IMSG000, "I000==== 送信開始 ====" },
			{ CM_DspMsgId.IMSG005, "I005送信が完了しました。" },
			{ CM_DspMsgId.IMSG006, "I006社保・国保・後期高齢者のいずれかを選択してください。" },
			{ CM_DspMsgId.IMSG011, "I011UKEファイルを作成しています。" },
			{ CM_DspMsgId.IMSG012, "I012UKEファイルを作成しました。" },
			{ CM_DspMsgId.IMSG014, "I014データを送信しています。" },
			{ CM_DspMsgId.IMSG017, "I017送信が完了しました。自動点検を開始します。" },
			{ CM_DspMsgId.EMSG001, "E001ファイル送信の準備に失敗しました。" },
			{ CM_DspMsgId.EMSG002, "E002ログインに失敗しました。ユーザーIDとパスワードを確認してください。" },
			{ CM_DspMsgId.EMSG003, "E003サーバーに要求を拒否されました。" },
			{ CM_DspMsgId.EMSG004, "E004サーバーに接続できません。" },
			{ CM_DspMsgId.EMSG005, "E005送信に失敗しました。" },
			{ CM_DspMsgId.EMSG009, "E009ZIPファイルの作成に失敗しました。" },
			{ CM_DspMsgId.EMSG029, "E029ファイルの送信に失敗しました。" },
			{ CM_DspMsgId.WMSG012, "W012ORCAに送信するレセ電データがありません。" },
			{ CM_DspMsgId.WMSG013, "W013医療機関コードが契約と一致しません。" }
		};

		public string CM_GetDspMsg(CM_DspMsgId id)
		{
			// An ID without an entry throws KeyNotFoundException; each of the 16 members of
			// CM_DspMsgId has an entry here.
			return inMsgList[id];
		}

		public void CM_Show(CM_DspMsgId id)
		{
			string sMsg = CM_GetDspMsg(id);
			// For IMSG005 the box shows 送信が完了しました。 under the caption I005.
			MessageBox.Show(sMsg.Substring(4), sMsg.Substring(0, 4));
		}
	}
}
