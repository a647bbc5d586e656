/*
 * Appends lines to one log file in the application's base directory, each with a timestamp and a
 * level. Every overload ends in the two-argument LG_WriteLine, and LG_DeleteFile removes the file.
 */
using System;
using System.IO;

namespace ChkEyeCL.Common
{
	public enum LogLevel
	{
		Information
	}

	public enum LogId
	{
		DataFolder
	}

	public class CM_Log
	{
		private readonly string sLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChkEyeCL.log");

		public void LG_Log(string sMsg)
		{
			LG_WriteLine(LogLevel.Information, sMsg);
		}

		public void LG_WriteLine(LogLevel level, LogId id, string sMsg)
		{
			LG_WriteLine(level, id + " " + sMsg);
		}

		public void LG_WriteLine(LogLevel level, string sMsg)
		{
			// AppendAllText creates the file again after LG_DeleteFile has removed it.
			File.AppendAllText(sLogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + level + " " + sMsg + Environment.NewLine);
		}

		public void LG_DeleteFile()
		{
			File.Delete(sLogFile);
		}
	}
}
