/*
 * Builds a UKE file from receipt records stored one per row, read through Npgsql for one month and
 * destination in rennum order. The calls must run in order. DL_GetIR creates the file with the IR
 * line. DL_GetRE appends the receipt lines and leaves the count and the points in fields. DL_GetGO
 * then closes the file with a GO line built from them. Every line is written in Shift_JIS and ends
 * in CRLF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ChkEyeCL.Properties;
using Npgsql;

namespace ChkEyeCL.DataList
{
	// ORCA がデータベースに作成したレセ電データ(1行1レコード)から UKE ファイルを作る
	public class DL_OrcaData
	{
		private static readonly Encoding inSjis = Encoding.GetEncoding("Shift_JIS");

		public string sTotalcnt = "0";

		/// <summary>
		/// Adds up across DL_GetRE calls and is never reset, so each file needs a new instance.
		/// </summary>
		private int iTotalTen;

		// IR を先頭行に書く。sCstmId は都道府県(2) + 点数表(1) + 医療機関コード(7)
		public bool DL_GetIR(string sUkePath, string sSryym, string sTeisyutusaki, out string sCstmId)
		{
			sCstmId = "";
			List<string> records = Select(sSryym, sTeisyutusaki, "= 'IR'");
			if (records.Count == 0)
			{
				return false;
			}
			string[] sItems = records[0].Split(',');
			sCstmId = sItems[2] + sItems[3] + sItems[4];
			// WriteAllText replaces any older file at sUkePath.
			File.WriteAllText(sUkePath, records[0] + "\r\n", inSjis);
			return true;
		}

		// 各レセプトの RE とそれに続くレコードを追記し、件数と請求点数(HO、HO がなければ最初の KO の合計点数)を数える
		public bool DL_GetRE(string sUkePath, string sSryym, string sTeisyutusaki)
		{
			List<string> records = Select(sSryym, sTeisyutusaki, "NOT IN ('IR', 'GO')");
			int iCount = 0;
			bool bHasTen = false;
			StringBuilder uke = new StringBuilder();
			foreach (string sRecord in records)
			{
				string[] sItems = sRecord.Split(',');
				// Each RE resets bHasTen, so only the first HO or KO of a receipt adds its sixth
				// field. For RE, then HO with 1000, then KO with 300, the total grows by 1000.
				if (sItems[0] == "RE")
				{
					iCount++;
					bHasTen = false;
				}
				else if ((sItems[0] == "HO" || sItems[0] == "KO") && !bHasTen)
				{
					iTotalTen += int.Parse(sItems[5]);
					bHasTen = true;
				}
				uke.Append(sRecord + "\r\n");
			}
			sTotalcnt = iCount.ToString();
			File.AppendAllText(sUkePath, uke.ToString(), inSjis);
			// If there is no RE, this returns false even though any other rows have already been
			// appended.
			return iCount > 0;
		}

		public bool DL_GetGO(string sUkePath)
		{
			// Two receipts totalling 2080 points give GO,2,2080,99.
			File.AppendAllText(sUkePath, "GO," + sTotalcnt + "," + iTotalTen + ",99\r\n", inSjis);
			return true;
		}

		private List<string> Select(string sSryym, string sTeisyutusaki, string sRecordType)
		{
			List<string> records = new List<string>();
			using (NpgsqlConnection con = new NpgsqlConnection(Settings.Default.OrcaConnection))
			using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT recedata FROM tbl_receden WHERE sryym = @sryym AND teisyutusaki = @teisyutusaki AND substr(recedata, 1, 2) " + sRecordType + " ORDER BY rennum", con))
			{
				con.Open();
				cmd.Parameters.AddWithValue("sryym", sSryym);
				cmd.Parameters.AddWithValue("teisyutusaki", sTeisyutusaki);
				using (NpgsqlDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						records.Add(reader.GetString(0));
					}
				}
			}
			return records;
		}
	}
}
