/*
 * Packs one file into a password-protected zip written beside it. Any error is logged and gives
 * false.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ChkEyeCL.Common
{
	public static class CM_Zip
	{
		public static readonly string ExtZip = ".zip";

		// sPath + sFile を sPassword 付きで sPath + sFile + ExtZip に圧縮する
		public static bool Compress(string sPath, string sFile, string sPassword)
		{
			try
			{
				// For sPath "/d/" and sFile "a.UKE" this reads /d/a.UKE and writes /d/a.UKE.zip
				// with one entry named a.UKE. sPath is concatenated, so it must end with a
				// separator.
				using (ZipOutputStream zip = new ZipOutputStream(File.Create(sPath + sFile + ExtZip)))
				{
					zip.Password = sPassword;
					zip.PutNextEntry(new ZipEntry(sFile));
					byte[] data = File.ReadAllBytes(sPath + sFile);
					zip.Write(data, 0, data.Length);
				}
				return true;
			}
			catch (Exception ex)
			{
				Program.Log.LG_Log("失敗:CM_Zip.Compress() " + ex.Message);
				return false;
			}
		}
	}
}
