/*
 * xUnit tests that drive the main form through reflection. Call invokes private or static methods,
 * Field reads private fields, and Answering runs an action while a timer records and answers each
 * visible window. The tests cover sign-in at start, building and sending UKE files, error paths
 * with their messages and history lines, clearing history and log, the browser command, and gzip
 * output. xUnit makes a new instance for each test, so the constructor resets the shared
 * Settings.Default values before each one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Amazon.S3;
using ChkEyeCL.Common;
using ChkEyeCL.Properties;
using Xunit;

namespace ChkEyeCL.Tests
{
	// Runs against the stand-ins: stubs/start.sh xvfb-run -a dotnet test tests
	public class ChkEyeCLTests
	{
		/// <summary>
		/// Static is included so that Call can reach Program.Main.
		/// </summary>
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Static, so the Data folder exists before any test body runs.
		/// </summary>
		private static readonly string sDataFolder = CM_Folder.MakeFolderUKE("Data");

		public ChkEyeCLTests()
		{
			Settings.Default.LastVersion = "test";
			Settings.Default.UserPassword = "pass01";
			Settings.Default.TcpPort = 18021;
		}

		private static object Call(object target, string sName, params object[] args)
		{
			// A Type target means a static method, invoked with a null instance. Any other target
			// calls an instance method found on its runtime type.
			return (target as Type ?? target.GetType()).GetMethod(sName, Private).Invoke(target as Type == null ? target : null, args);
		}

		private static T Field<T>(object target, string sName)
		{
			return (T)target.GetType().GetField(sName, Private).GetValue(target);
		}

		// Runs the action while every window that opens is answered: its caption is kept, the main window ends through 終了
		private static List<string> Answering(Action action)
		{
			List<string> captions = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
			// Ticks fire only while the UI thread pumps messages, as in Application.Run or a modal
			// MessageBox. The action must block in one of these for its windows to be answered.
			timer.Tick += (sender, e) =>
			{
				// ToList takes a copy first, because closing a form changes Application.OpenForms.
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
				{
					// The main window's caption gets the GetSryym result appended, which for a
					// start-up form is the current yyyyMM.
					captions.Add(form is ChkEyeCLMain ? form.Text + Call(form, "GetSryym") : form.Text);
					if (form is ChkEyeCLMain)
					{
						Call(form, "button1_Click", form, EventArgs.Empty);
					}
					else
					{
						form.Close();
					}
				}
			};
			timer.Start();
			action();
			// Disposing stops the timer, so it does not answer windows that later tests open.
			timer.Dispose();
			return captions;
		}

		private static ChkEyeCLMain SignedIn(string sMonth, string sInsurer)
		{
			ChkEyeCLMain form = new ChkEyeCLMain();
			Assert.True(form.LoginManager.CM_Login());
			Field<ComboBox>(form, "comboBoxYear").SelectedItem = "2026";
			// Clearing the selection leaves the typed Text alone to decide the month.
			Field<ComboBox>(form, "comboBoxMonth").SelectedIndex = -1;
			Field<ComboBox>(form, "comboBoxMonth").Text = sMonth;
			if (sInsurer != null)
			{
				Field<RadioButton>(form, sInsurer).Checked = true;
			}
			return form;
		}

		private static List<string> Send(ChkEyeCLMain form)
		{
			return Answering(() => Call(form, "btnUpload_Click", form, EventArgs.Empty));
		}

		private static string[] History(ChkEyeCLMain form)
		{
			return Field<ListBox>(form, "listBoxHistory").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void Start_SignsInAndOpensThisMonth_終了Ends()
		{
			// Main blocks in Application.Run until the timer calls button1_Click, so the main
			// window is the only caption recorded.
			Assert.Equal(new[] { "レセ電作成と送信" + DateTime.Now.ToString("yyyyMM") }, Answering(() => Call(typeof(Program), "Main")));
			Assert.Equal(Application.ProductVersion, Settings.Default.LastVersion);
		}

		[Fact]
		public void Start_RefusedSignIn_ShowsMessageAndEnds()
		{
			Settings.Default.UserPassword = "wrong";
			// The wrong password makes CM_Login fail, so only the E002 box opens before Main
			// returns.
			Assert.Equal(new[] { "E002" }, Answering(() => Call(typeof(Program), "Main")));
		}

		[Theory]
		[InlineData("radioButtonSabo", "202611S.UKE", false, "I005", "GO,2,2080,99")]
		[InlineData("radioButtonKubo", "202611K.UKE", true, "I017", "GO,2,2660,99")]
		public void Send_WritesUkeUploadsImportsAndPutsItOnS3(string sInsurer, string sFile, bool bCheck, string sMsg, string sGo)
		{
			ChkEyeCLMain form = SignedIn("11", sInsurer);
			Field<CheckBox>(form, "checkBoxAutoCheck").Checked = bCheck;
			Assert.Equal(new[] { sMsg }, Send(form));
			// The second history line must report two receipts.
			Assert.Contains("レセプト=2", History(form)[1]);
			string[] uke = File.ReadAllLines(Path.Combine(sDataFolder, sFile), Encoding.GetEncoding("Shift_JIS"));
			// Checks the IR prefix joined with IR field 4, and that the last line is the expected
			// GO line.
			Assert.Equal(new[] { "IR,1234567", sGo }, new[] { uke[0].Substring(0, 3) + uke[0].Split(',')[4], uke.Last() });
			string[] import = File.ReadLines(Path.Combine(Environment.GetEnvironmentVariable("STUB_DATA"), "imports.log")).Last().Split('\t');
			// import[2] is accepted as logged, then used as the S3 key prefix to fetch the upload.
			Assert.Equal(new[] { "clinic01", "C0001", import[2], sFile, "2", bCheck ? "check" : "import" }, import);
			MemoryStream s3 = new MemoryStream();
			new AmazonS3Client(new AmazonS3Config { ServiceURL = Settings.Default.S3ServiceUrl, ForcePathStyle = true }).GetObjectAsync(Settings.Default.S3Bucket, import[2] + "/" + sFile).Result.ResponseStream.CopyTo(s3);
			Assert.Equal(File.ReadAllBytes(Path.Combine(sDataFolder, sFile)), s3.ToArray());
		}

		[Theory]
		[InlineData(null, "11", 18021, "pass01", "I006", "I000==== 送信開始 ====")]
		[InlineData("radioButtonHugi", "11", 18021, "pass01", "W012", "ORCAに送信するレセ電データがありません。")]
		[InlineData("radioButtonSabo", "13", 18021, "pass01", "W012", "ORCAに送信するレセ電データがありません。")]
		[InlineData("radioButtonSabo", "10", 18021, "pass01", "W012", "医療機関コードが契約と一致しません。(OR:7654321-LS:1234567,)")]
		[InlineData("radioButtonSabo", "11", 18021, "changed", "E002,E005", "データを送信しています。")]
		[InlineData("radioButtonSabo", "11", 1, "pass01", "E005", "サーバーに接続できません。")]
		public void Send_Errors(string sInsurer, string sMonth, int iPort, string sPassword, string sMsgs, string sHistory)
		{
			ChkEyeCLMain form = SignedIn(sMonth, sInsurer);
			// These are set after SignedIn, so sign-in succeeds and only the send sees the changed
			// port or password.
			Settings.Default.TcpPort = iPort;
			Settings.Default.UserPassword = sPassword;
			Assert.Equal(sMsgs.Split(','), Send(form));
			Assert.EndsWith(sHistory, History(form)[0]);
			// A failed send must leave no UKE file, or file that starts with its name, matching
			// these patterns.
			Assert.Empty(Directory.GetFiles(sDataFolder, "2026??R.UKE*").Concat(Directory.GetFiles(sDataFolder, "202610S.UKE*")));
		}

		[Fact]
		public void Clear_EmptiesHistoryAndDeletesLog()
		{
			ChkEyeCLMain form = new ChkEyeCLMain();
			Field<ListBox>(form, "listBoxHistory").Items.Add("1-x");
			Call(form, "btnLogClear_Click", form, EventArgs.Empty);
			Assert.Empty(History(form));
			Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChkEyeCL.log")));
		}

		[Fact]
		public void ChromeCall_RunsWebCmdWithTheUrl()
		{
			string sCmd = Path.Combine(sDataFolder, "browser.sh");
			// The script writes its first argument to a file named after itself plus .url.
			File.WriteAllText(sCmd, "#!/bin/sh\necho \"$1\" > \"$0.url\"\n");
			Process.Start("chmod", "+x " + sCmd).WaitForExit();
			// The old file is deleted first, so the wait below only sees output from this run.
			File.Delete(sCmd + ".url");
			Settings.Default.WebCmd = sCmd;
			Settings.Default.WebUrl = "check.example/list";
			Call(new ChkEyeCLMain(), "btnChromeCall_Click", null, EventArgs.Empty);
			// The command runs as a separate process, so this polls up to 50 times at 100 ms.
			for (int i = 0; i < 50 && !File.Exists(sCmd + ".url"); i++)
			{
				Thread.Sleep(100);
			}
			Assert.Equal("https://check.example/list\n", File.ReadAllText(sCmd + ".url"));
		}

		[Fact]
		public void Compress_WritesGzip()
		{
			string sSource = Path.Combine(sDataFolder, "gzip.txt");
			File.WriteAllText(sSource, "UKE");
			// This is the form's Compress, not CM_Zip.Compress; its output must be gzip that
			// decompresses to the source text.
			new ChkEyeCLMain().Compress(sSource, sSource + ".gz");
			using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(sSource + ".gz"), CompressionMode.Decompress)))
			{
				Assert.Equal("UKE", reader.ReadToEnd());
			}
		}
	}
}
