using System.CodeDom.Compiler;
using System.Configuration;

namespace App.Records
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class AppSettings : ApplicationSettingsBase
	{
		public static AppSettings Default()
		{
			return AppSettings.defaultInstance;
		}

		private static AppSettings defaultInstance = (AppSettings)SettingsBase.Synchronized(new AppSettings());
	}
}
