/*
 * A WinForms screen that builds a claim file for the chosen year, month and insurer type and
 * uploads it. The upload button runs CreateUke, which extracts the records into a local .UKE file
 * and checks the customer id against the configured hospital codes. SendData then authenticates
 * over TCP, zips the file, sends it into a per-upload remote folder and requests an import. The
 * shared field sCstmId is written by CreateUke and read later in the same click. Each step reports
 * progress through listBoxHistory_Display.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using ChkEyeCL.Common;
using ChkEyeCL.DataList;
using ChkEyeCL.EnvSetting;
using ChkEyeCL.Network;
using ChkEyeCL.Properties;

namespace ChkEyeCL
{
	public class ChkEyeCLMain : Form
	{
		public CM_LoginManager LoginManager => inLoginManager;

		private readonly CM_LoginManager inLoginManager = new CM_LoginManager();

		/// <summary>
		/// Customer id returned by the extraction's out parameter in CreateUke; it is checked
		/// against the hospital codes and later read by UploadInfo.
		/// </summary>
		public string sCstmId;

		/// <summary>
		/// Running step number shown in front of history lines; btnUpload_Click resets it to 0 so
		/// each upload numbers its steps from 1.
		/// </summary>
		public int iDispOrder;

		public bool bChildFlag;

		private IContainer components;

		private ListBox listBoxHistory;

		private Button btnUpload;

		private ComboBox comboBoxYear;

		private ComboBox comboBoxMonth;

		private Label label7;

		private Label label1;

		private Label label2;

		private RadioButton radioButtonSabo;

		private GroupBox groupBox1;

		private RadioButton radioButtonHugi;

		private RadioButton radioButtonKubo;

		private Button btnLogClear;

		private Label label3;

		private Button btnChromeCall;

		private Button button1;

		private CheckBox checkBoxAutoCheck;

		/// <summary>
		/// Preselects the current year and two-digit month so the default target is this month's
		/// data, then runs FirstStart to carry saved settings forward.
		/// </summary>
		public ChkEyeCLMain()
		{
			InitializeComponent();
			DateTime now = DateTime.Now;
			comboBoxYear.Text = now.ToString("yyyy");
			comboBoxMonth.Text = now.ToString("MM");
			try
			{
				base.Cursor = Cursors.WaitCursor;
			}
			finally
			{
				base.Cursor = Cursors.Default;
			}
			FirstStart();
		}

		/// <summary>
		/// The insurer check comes before GetUkeFile, so the file name is never built from the
		/// empty string GetUkeFile returns when no radio button is set.
		/// </summary>
		private void btnUpload_Click(object sender, EventArgs e)
		{
			Program.Log.LG_Log("btnUpload_Click() inHashHospList = " + ES_SetSvr.inHashHospList[ServletNode.sHospCd]?.ToString() + "," + ES_SetSvr.inHashHospList[ServletNode.sHospCd2]?.ToString());
			iDispOrder = 0;
			listBoxHistory.Items.Insert(0, Program.Message.CM_GetDspMsg(CM_DspMsgId.IMSG000));
			if (!radioButtonSabo.Checked && !radioButtonKubo.Checked && !radioButtonHugi.Checked)
			{
				Program.Message.CM_Show(CM_DspMsgId.IMSG006);
				return;
			}
			string ukeFile = GetUkeFile();
			string dataFolder = CM_Folder.MakeFolderUKE("Data") + "\\";
			if (CreateUke(ukeFile, dataFolder))
			{
				if (SendData(ukeFile, dataFolder))
				{
					if (checkBoxAutoCheck.Checked)
					{
						Program.Message.CM_Show(CM_DspMsgId.IMSG017);
					}
					else
					{
						Program.Message.CM_Show(CM_DspMsgId.IMSG005);
					}
				}
				else
				{
					Program.Message.CM_Show(CM_DspMsgId.EMSG005);
				}
			}
			else
			{
				string path = dataFolder + ukeFile;
				string zipPath = dataFolder + ukeFile + CM_Zip.ExtZip;
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				if (File.Exists(zipPath))
				{
					File.Delete(zipPath);
				}
				Program.Message.CM_Show(CM_DspMsgId.WMSG012);
			}
		}

		/// <summary>
		/// Builds the claim file name from the year text, the month text, the insurer letter and
		/// ".UKE", for example year + "01" + "S" + ".UKE" when 社保 is selected.
		/// </summary>
		private string GetUkeFile()
		{
			if (radioButtonSabo.Checked)
			{
				return GetSryym() + SKRName.SABO + ".UKE";
			}
			if (radioButtonKubo.Checked)
			{
				return GetSryym() + SKRName.KUBO + ".UKE";
			}
			if (radioButtonHugi.Checked)
			{
				return GetSryym() + SKRName.HUGI + ".UKE";
			}
			return "";
		}

		/// <summary>
		/// Returns the numeric insurer code that is passed to the extraction, in the same priority
		/// order as GetUkeFile.
		/// </summary>
		private string GetTeisyutusaki()
		{
			if (radioButtonSabo.Checked)
			{
				return SKRType.SABO;
			}
			if (radioButtonKubo.Checked)
			{
				return SKRType.KUBO;
			}
			if (radioButtonHugi.Checked)
			{
				return SKRType.HUGI;
			}
			return "";
		}

		private string GetSryym()
		{
			return comboBoxYear.Text + comboBoxMonth.Text;
		}

		/// <summary>
		/// Runs the whole upload session on one connection in a fixed order: authenticate, zip,
		/// initialise, create the remote folder, send the file, request the import. Each failure
		/// before the import reply disconnects and returns false. After the reply, the connection
		/// is closed first, so the later result checks return without disconnecting. The background
		/// S3 upload starts only when the import result equals RT_OK.
		/// </summary>
		private bool SendData(string sInFile, string sInPath)
		{
			listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.IMSG014));
			Program.Log.LG_Log("SendData()" + sInFile + ", " + sInPath);
			string zipFileName = sInFile + CM_Zip.ExtZip;
			string zipFilePath = sInPath + zipFileName;
			NT_TcpIp tcp = new NT_TcpIp();
			if (!tcp.TcpConnect())
			{
				listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG004));
				return false;
			}
			try
			{
				string userId = Settings.Default.UserId;
				string userPassword = Settings.Default.UserPassword;
				// The password and the client IP are sent as MD5 hashes, not as plain text.
				string passwordHash = tcp.CreateMD5Hash(userPassword);
				string clientIpHash = tcp.CreateMD5Hash(tcp.GetClient_IP());
				string sInBody = NT_TcpIp.MakeTcpBodyData(userId, passwordHash, clientIpHash);
				if (!tcp.SendPacket(TcpInfo.OC_CHKAUTHKEY, sInBody))
				{
					Program.Log.LG_Log("失敗:SendPacket() " + userId);
					tcp.TcpDisconnect();
					return false;
				}
				string authResponse = tcp.RecvPacket(TcpInfo.OC_CHKAUTHKEY, sInBody);
				if (authResponse == null || authResponse.Length == 0)
				{
					Program.Log.LG_Log("失敗:RecvPacket() " + userId);
					tcp.TcpDisconnect();
					return false;
				}
				if (!tcp.SetPacketStruct(authResponse, tcp.psData))
				{
					Program.Log.LG_Log("失敗:SetPacketStruct() ");
					tcp.TcpDisconnect();
					return false;
				}
				if (!tcp.DispayTcpResult(tcp.psData.sResult))
				{
					Program.Log.LG_Log("失敗:DispayTcpResult() ");
					tcp.TcpDisconnect();
					return false;
				}
				// The registration id names both the zip content and the remote folder
				// IF_IN/<regUid>, so it is computed once and stored on tcp for every later step.
				tcp.sRegUid = GetRegUid(ES_SetSvr.inHashHospList[ServletNode.sCstmId].ToString(), DateTime.Now);
				if (!CM_Zip.Compress(sInPath, sInFile, tcp.sRegUid))
				{
					listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG009));
					tcp.TcpDisconnect();
					return false;
				}
				string sFile = NT_TcpIp.MakeTcpPathPlus(TcpDirectory.IF_IN, tcp.sRegUid);
				if (!tcp.UploadInitial())
				{
					listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG001));
					tcp.TcpDisconnect();
					return false;
				}
				string remoteFile = NT_TcpIp.MakeTcpPathPlus(sFile, zipFileName);
				if (!tcp.SendPacket(TcpInfo.OC_MAKEDIR, sFile))
				{
					listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG029));
					tcp.TcpDisconnect();
					return false;
				}
				if (!tcp.SendFile(zipFilePath, remoteFile))
				{
					listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG029));
					tcp.TcpDisconnect();
					return false;
				}
				string importBody = NT_TcpIp.MakeTcpBodyData(Settings.Default.UserId, ES_SetSvr.inHashHospList[ServletNode.sCstmId].ToString(), tcp.sRegUid);
				string opCode = TcpInfo.OC_IMPORT;
				// When auto check is ticked, one request asks the server to import and check, and
				// the success message changes to match.
				if (checkBoxAutoCheck.Checked)
				{
					opCode = TcpInfo.OC_IMPANDCHK;
				}
				if (!tcp.SendPacket(opCode, importBody))
				{
					listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.EMSG029));
					tcp.TcpDisconnect();
					return false;
				}
				string importResponse = tcp.RecvPacket(opCode);
				if (importResponse == null || importResponse.Length == 0)
				{
					Program.Log.LG_Log("失敗:RecvPacket() " + importBody);
					tcp.TcpDisconnect();
					return false;
				}
				Program.Log.LG_Log(importResponse);
				tcp.TcpDisconnect();
				if (!tcp.SetPacketStruct(importResponse, tcp.psData))
				{
					Program.Log.LG_Log("失敗:SetPacketStruct() ");
					return false;
				}
				if (!tcp.psData.sResult.Equals(TcpInfoRlt.RT_OK))
				{
					Program.Log.LG_Log("成功:psData.sResult != TcpInfoRlt.RT_OK" + tcp.psData.sResult);
					return false;
				}
				Program.Log.LG_Log("成功:" + tcp.psData.sResult);
				NT_AwsS3.UploadFileAsyncMain(sInPath, sInFile, tcp.sRegUid);
			}
			catch (Exception ex)
			{
				Program.Log.LG_WriteLine(LogLevel.Information, LogId.DataFolder, ex.Message);
				tcp.TcpDisconnect();
				return false;
			}
			return true;
		}

		public void Compress(string sourceFile, string compressedFile)
		{
			using (FileStream sourceStream = new FileStream(sourceFile, FileMode.Open))
			{
				using (FileStream compressedStream = File.Create(compressedFile))
				{
					using (GZipStream zipStream = new GZipStream(compressedStream, CompressionMode.Compress))
					{
						sourceStream.CopyTo(zipStream);
					}
				}
			}
		}

		private bool UploadInfo(string sRegUid, string sUserId)
		{
			Program.Log.LG_Log("UploadInfo()" + sRegUid);
			DataUploadParam dataUploadParam = new DataUploadParam();
			dataUploadParam.sInsureNo = sCstmId;
			dataUploadParam.sRegUid = sRegUid;
			dataUploadParam.sUserId = sUserId;
			NT_Servlet servlet = new NT_Servlet();
			if (!servlet.DataUpload(dataUploadParam).StatusCode.Equals(ServletStatusCode.Success))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes any earlier .UKE and zip first, so a failed run cannot leave old data that looks
		/// like fresh output. The DL_GetIR, DL_GetRE and DL_GetGO calls all write to the same path
		/// in that order. Success also needs a non-empty file.
		/// </summary>
		private bool CreateUke(string sInFile, string sInPath)
		{
			Program.Log.LG_Log("CreateUke()" + sInFile + "," + sInPath);
			string ukePath = sInPath + sInFile;
			string zipPath = sInPath + sInFile + CM_Zip.ExtZip;
			listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.IMSG011) + "(" + ukePath + " )");
			if (File.Exists(ukePath))
			{
				File.Delete(ukePath);
			}
			if (File.Exists(zipPath))
			{
				File.Delete(zipPath);
			}
			string sryym = GetSryym();
			string teisyutusaki = GetTeisyutusaki();
			DL_OrcaData orcaData = new DL_OrcaData();
			if (!orcaData.DL_GetIR(ukePath, sryym, teisyutusaki, out sCstmId))
			{
				listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.WMSG012));
				return false;
			}
			// An empty configured code is skipped rather than matched, because every string
			// contains the empty string. The customer id must contain at least one non-empty code.
			bool matchHospCd = false;
			bool matchHospCd2 = false;
			if (ES_SetSvr.inHashHospList[ServletNode.sHospCd].ToString().Length > 0)
			{
				matchHospCd = sCstmId.Contains(ES_SetSvr.inHashHospList[ServletNode.sHospCd].ToString());
			}
			if (ES_SetSvr.inHashHospList[ServletNode.sHospCd2].ToString().Length > 0)
			{
				matchHospCd2 = sCstmId.Contains(ES_SetSvr.inHashHospList[ServletNode.sHospCd2].ToString());
			}
			if (!matchHospCd && !matchHospCd2)
			{
				// The message shows the customer id from its fourth character on, next to both
				// configured codes.
				string message = Program.Message.CM_GetDspMsg(CM_DspMsgId.WMSG013) + "(OR:" + sCstmId.Substring(3) + "-LS:" + ES_SetSvr.inHashHospList[ServletNode.sHospCd].ToString() + "," + ES_SetSvr.inHashHospList[ServletNode.sHospCd2].ToString() + ")";
				listBoxHistory_Display(message);
				return false;
			}
			if (!orcaData.DL_GetRE(ukePath, sryym, teisyutusaki))
			{
				listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.WMSG012));
				return false;
			}
			if (!orcaData.DL_GetGO(ukePath))
			{
				listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.WMSG012));
				return false;
			}
			FileInfo fileInfo = new FileInfo(ukePath);
			if (fileInfo.Length > 0)
			{
				listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.IMSG012) + "(レセプト=" + orcaData.sTotalcnt + " )");
				return true;
			}
			listBoxHistory_Display(Program.Message.CM_GetDspMsg(CM_DspMsgId.WMSG012));
			return false;
		}

		/// <summary>
		/// Appends a 14-digit timestamp in yyyyMMddHHmmss form to the customer id. Two uploads in
		/// the same second give the same id.
		/// </summary>
		private string GetRegUid(string sCstmId, DateTime datetime)
		{
			return sCstmId + datetime.ToString("yyyyMMddHHmmss");
		}

		/// <summary>
		/// Clears both the on-screen history and the log file.
		/// </summary>
		private void btnLogClear_Click(object sender, EventArgs e)
		{
			listBoxHistory.Items.Clear();
			Program.Log.LG_DeleteFile();
		}

		private void btnEnd_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// When LastVersion is empty, Upgrade copies settings from an earlier install before the
		/// current version is recorded, so the next start skips the upgrade.
		/// </summary>
		private void FirstStart()
		{
			Program.Log.LG_Log("FirstStart()");
			if (Settings.Default.LastVersion.Equals(string.Empty))
			{
				Settings.Default.Upgrade();
				Program.Log.LG_WriteLine(LogLevel.Information, "前バージョンの設定値を反映");
			}
			Settings.Default.LastVersion = Application.ProductVersion;
			Settings.Default.Save();
		}

		/// <summary>
		/// Drops the first four characters of the message (its id prefix) and adds the step number.
		/// For example, with iDispOrder at 2 the line becomes "3-" plus the rest of the message.
		/// Inserting at index 0 keeps the newest line on top.
		/// </summary>
		private void listBoxHistory_Display(string sMsg)
		{
			iDispOrder++;
			string line = iDispOrder + "-" + sMsg.Substring(4);
			listBoxHistory.Items.Insert(0, line);
			Program.Log.LG_Log("listBoxHistory_Display()" + line);
		}

		private void btnChromeCall_Click(object sender, EventArgs e)
		{
			string webCmd = Settings.Default.WebCmd;
			string url = "https://" + Settings.Default.WebUrl;
			Process.Start(webCmd, url);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All three insurer radio buttons sit in groupBox1, so at most one can be checked. The
		/// year list fixes which years can be chosen from the drop-down.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChkEyeCLMain));
			listBoxHistory = new ListBox();
			btnUpload = new Button();
			comboBoxYear = new ComboBox();
			comboBoxMonth = new ComboBox();
			label7 = new Label();
			label1 = new Label();
			label2 = new Label();
			radioButtonSabo = new RadioButton();
			groupBox1 = new GroupBox();
			radioButtonHugi = new RadioButton();
			radioButtonKubo = new RadioButton();
			btnLogClear = new Button();
			label3 = new Label();
			btnChromeCall = new Button();
			button1 = new Button();
			checkBoxAutoCheck = new CheckBox();
			groupBox1.SuspendLayout();
			SuspendLayout();
			listBoxHistory.AllowDrop = true;
			listBoxHistory.BackColor = Color.FromArgb(87, 87, 103);
			listBoxHistory.BorderStyle = BorderStyle.None;
			listBoxHistory.Font = new Font("MS PMincho", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			listBoxHistory.ForeColor = Color.White;
			listBoxHistory.FormattingEnabled = true;
			listBoxHistory.HorizontalScrollbar = true;
			listBoxHistory.ItemHeight = 12;
			listBoxHistory.Location = new Point(4, 102);
			listBoxHistory.Name = "listBoxHistory";
			listBoxHistory.ScrollAlwaysVisible = true;
			listBoxHistory.Size = new Size(473, 132);
			listBoxHistory.TabIndex = 16;
			btnUpload.BackColor = Color.DimGray;
			btnUpload.FlatStyle = FlatStyle.Popup;
			btnUpload.Font = new Font("MS Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnUpload.ForeColor = Color.FromArgb(241, 241, 241);
			btnUpload.Location = new Point(301, 22);
			btnUpload.Name = "btnUpload";
			btnUpload.Size = new Size(87, 54);
			btnUpload.TabIndex = 13;
			btnUpload.Text = "送信";
			btnUpload.UseVisualStyleBackColor = false;
			btnUpload.Click += btnUpload_Click;
			comboBoxYear.BackColor = Color.FromArgb(224, 224, 224);
			comboBoxYear.Font = new Font("MS Gothic", 12f);
			comboBoxYear.ForeColor = Color.Black;
			comboBoxYear.FormattingEnabled = true;
			comboBoxYear.IntegralHeight = false;
			comboBoxYear.ItemHeight = 16;
			comboBoxYear.Items.AddRange(new object[] { "2019", "2020", "2021", "2022", "2023", "2024", "2025", "2026", "2027", "2028", "2029", "2030", "2031", "2032" });
			comboBoxYear.Location = new Point(91, 17);
			comboBoxYear.Name = "comboBoxYear";
			comboBoxYear.Size = new Size(66, 24);
			comboBoxYear.TabIndex = 19;
			comboBoxMonth.BackColor = Color.FromArgb(224, 224, 224);
			comboBoxMonth.Font = new Font("MS Gothic", 12f);
			comboBoxMonth.ForeColor = Color.Black;
			comboBoxMonth.FormattingEnabled = true;
			comboBoxMonth.IntegralHeight = false;
			comboBoxMonth.ItemHeight = 16;
			comboBoxMonth.Items.AddRange(new object[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12" });
			comboBoxMonth.Location = new Point(194, 17);
			comboBoxMonth.Name = "comboBoxMonth";
			comboBoxMonth.Size = new Size(42, 24);
			comboBoxMonth.TabIndex = 20;
			label7.AutoSize = true;
			label7.Font = new Font("Meiryo UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			label7.ForeColor = Color.White;
			label7.Location = new Point(163, 20);
			label7.Name = "label7";
			label7.Size = new Size(21, 17);
			label7.TabIndex = 39;
			label7.Text = "年";
			label1.AutoSize = true;
			label1.Font = new Font("Meiryo UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			label1.ForeColor = Color.White;
			label1.Location = new Point(240, 20);
			label1.Name = "label1";
			label1.Size = new Size(21, 17);
			label1.TabIndex = 40;
			label1.Text = "月";
			label2.AutoSize = true;
			label2.Font = new Font("Meiryo UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			label2.ForeColor = Color.White;
			label2.Location = new Point(13, 20);
			label2.Name = "label2";
			label2.Size = new Size(74, 17);
			label2.TabIndex = 41;
			label2.Text = "診療年月 : ";
			radioButtonSabo.AutoSize = true;
			radioButtonSabo.Font = new Font("Meiryo UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			radioButtonSabo.Location = new Point(14, 8);
			radioButtonSabo.Name = "radioButtonSabo";
			radioButtonSabo.Size = new Size(49, 19);
			radioButtonSabo.TabIndex = 43;
			radioButtonSabo.TabStop = true;
			radioButtonSabo.Text = "社保";
			radioButtonSabo.UseVisualStyleBackColor = true;
			groupBox1.BackColor = Color.Silver;
			groupBox1.Controls.Add(radioButtonHugi);
			groupBox1.Controls.Add(radioButtonKubo);
			groupBox1.Controls.Add(radioButtonSabo);
			groupBox1.Location = new Point(12, 45);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(282, 29);
			groupBox1.TabIndex = 44;
			groupBox1.TabStop = false;
			radioButtonHugi.AutoSize = true;
			radioButtonHugi.Font = new Font("Meiryo UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			radioButtonHugi.Location = new Point(165, 8);
			radioButtonHugi.Name = "radioButtonHugi";
			radioButtonHugi.Size = new Size(85, 19);
			radioButtonHugi.TabIndex = 45;
			radioButtonHugi.TabStop = true;
			radioButtonHugi.Text = "後期高齢者";
			radioButtonHugi.UseVisualStyleBackColor = true;
			radioButtonKubo.AutoSize = true;
			radioButtonKubo.Font = new Font("Meiryo UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			radioButtonKubo.Location = new Point(90, 8);
			radioButtonKubo.Name = "radioButtonKubo";
			radioButtonKubo.Size = new Size(49, 19);
			radioButtonKubo.TabIndex = 44;
			radioButtonKubo.TabStop = true;
			radioButtonKubo.Text = "国保";
			radioButtonKubo.UseVisualStyleBackColor = true;
			btnLogClear.BackColor = Color.DimGray;
			btnLogClear.FlatStyle = FlatStyle.Popup;
			btnLogClear.Font = new Font("Meiryo UI", 9f);
			btnLogClear.ForeColor = Color.FromArgb(241, 241, 241);
			btnLogClear.Location = new Point(388, 22);
			btnLogClear.Name = "btnLogClear";
			btnLogClear.Size = new Size(42, 52);
			btnLogClear.TabIndex = 45;
			btnLogClear.Text = "クリア";
			btnLogClear.UseVisualStyleBackColor = false;
			btnLogClear.Click += btnLogClear_Click;
			label3.AutoSize = true;
			label3.Font = new Font("Meiryo UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			label3.ForeColor = Color.White;
			label3.Location = new Point(13, 78);
			label3.Name = "label3";
			label3.Size = new Size(283, 17);
			label3.TabIndex = 48;
			label3.Text = "☞  送信する前にorca内でデータを作成してください。";
			btnChromeCall.BackColor = Color.DimGray;
			btnChromeCall.FlatStyle = FlatStyle.Popup;
			btnChromeCall.Font = new Font("MS Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnChromeCall.ForeColor = Color.FromArgb(241, 241, 241);
			btnChromeCall.Location = new Point(388, 75);
			btnChromeCall.Name = "btnChromeCall";
			btnChromeCall.Size = new Size(86, 23);
			btnChromeCall.TabIndex = 49;
			btnChromeCall.Text = "点検Call";
			btnChromeCall.UseVisualStyleBackColor = false;
			btnChromeCall.Click += btnChromeCall_Click;
			button1.BackColor = Color.DimGray;
			button1.FlatStyle = FlatStyle.Popup;
			button1.Font = new Font("Meiryo UI", 9f);
			button1.ForeColor = Color.FromArgb(241, 241, 241);
			button1.Location = new Point(430, 22);
			button1.Name = "button1";
			button1.Size = new Size(44, 52);
			button1.TabIndex = 51;
			button1.Text = "終了";
			button1.UseVisualStyleBackColor = false;
			button1.Click += button1_Click;
			checkBoxAutoCheck.AutoSize = true;
			checkBoxAutoCheck.Font = new Font("Meiryo UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			checkBoxAutoCheck.ForeColor = Color.White;
			checkBoxAutoCheck.Location = new Point(302, 81);
			checkBoxAutoCheck.Name = "checkBoxAutoCheck";
			checkBoxAutoCheck.Size = new Size(74, 19);
			checkBoxAutoCheck.TabIndex = 52;
			checkBoxAutoCheck.Text = "自動点検";
			checkBoxAutoCheck.UseVisualStyleBackColor = true;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(57, 57, 63);
			ClientSize = new Size(480, 237);
			Controls.Add(checkBoxAutoCheck);
			Controls.Add(button1);
			Controls.Add(btnChromeCall);
			Controls.Add(label3);
			Controls.Add(btnLogClear);
			Controls.Add(groupBox1);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(label7);
			Controls.Add(comboBoxMonth);
			Controls.Add(comboBoxYear);
			Controls.Add(listBoxHistory);
			Controls.Add(btnUpload);
			Font = new Font("MS Gothic", 9f);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ChkEyeCLMain";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "レセ電作成と送信";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
