using System.CodeDom.Compiler;
using System.Configuration;

namespace App.Imaging2
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class AppSettings : ApplicationSettingsBase
	{
		private static AppSettings defaultInstance = (AppSettings)SettingsBase.Synchronized(new AppSettings());

		public static AppSettings Default
		{
			get
			{
				return AppSettings.defaultInstance;
			}
		}
	}
}
