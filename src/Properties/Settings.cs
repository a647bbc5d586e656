/*
 * Typed user-scoped settings for the sign-in, servlet, database, TCP and S3 endpoints, the browser
 * command and URL, and LastVersion. Default is the one instance used everywhere. Values are read
 * at each use, so a change takes effect on the next read, and the tests rely on this.
 */
using System.Configuration;

namespace ChkEyeCL.Properties
{
	internal sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that property access from several threads is locked.
		/// </summary>
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		// mono は既定値のままの設定を空で保存するため、保存前に全ての値を設定し直す
		public override void Save()
		{
			foreach (SettingsPropertyValue value in PropertyValues)
			{
				// Assigning each value to itself marks it as changed, so base.Save writes it out
				// even when it still equals its default.
				value.PropertyValue = value.PropertyValue;
			}
			base.Save();
		}

		[UserScopedSetting]
		[DefaultSettingValue("clinic01")]
		public string UserId
		{
			get { return (string)this["UserId"]; }
			set { this["UserId"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("pass01")]
		public string UserPassword
		{
			get { return (string)this["UserPassword"]; }
			set { this["UserPassword"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LastVersion
		{
			get { return (string)this["LastVersion"]; }
			set { this["LastVersion"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("xdg-open")]
		public string WebCmd
		{
			get { return (string)this["WebCmd"]; }
			set { this["WebCmd"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("localhost/")]
		public string WebUrl
		{
			get { return (string)this["WebUrl"]; }
			set { this["WebUrl"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18080/servlet")]
		public string ServletUrl
		{
			get { return (string)this["ServletUrl"]; }
			set { this["ServletUrl"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Host=127.0.0.1;Port=15432;Username=orca;Database=orca")]
		public string OrcaConnection
		{
			get { return (string)this["OrcaConnection"]; }
			set { this["OrcaConnection"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("127.0.0.1")]
		public string TcpHost
		{
			get { return (string)this["TcpHost"]; }
			set { this["TcpHost"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("18021")]
		public int TcpPort
		{
			get { return (int)this["TcpPort"]; }
			set { this["TcpPort"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:15000")]
		public string S3ServiceUrl
		{
			get { return (string)this["S3ServiceUrl"]; }
			set { this["S3ServiceUrl"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("chkeye")]
		public string S3Bucket
		{
			get { return (string)this["S3Bucket"]; }
			set { this["S3Bucket"] = value; }
		}
	}
}
