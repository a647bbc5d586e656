/*
 * Creates the named folder under the application's base directory, or reuses it if present, and
 * returns its full path.
 */
using System;
using System.IO;

namespace ChkEyeCL.Common
{
	public static class CM_Folder
	{
		public static string MakeFolderUKE(string sName)
		{
			return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sName)).FullName;
		}
	}
}
