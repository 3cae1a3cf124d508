using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace NtfsRecovery
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

		[ApplicationScopedSetting]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://www.recovery-service.example/az.asmx")]
		[DebuggerNonUserCode]
		public string normeza32_Connection_az
		{
			get
			{
				return (string)this["normeza32_Connection_az"];
			}
		}

		[ApplicationScopedSetting]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		[DefaultSettingValue("http://192.168.1.15/uksite/az.asmx")]
		[DebuggerNonUserCode]
		public string normeza32_locareference_az
		{
			get
			{
				return (string)this["normeza32_locareference_az"];
			}
		}

		private static Settings defaultInstance = (Settings)Synchronized(new Settings());
	}
}
