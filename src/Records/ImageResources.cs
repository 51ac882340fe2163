using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace App.Records
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class ImageResources
	{
		internal ImageResources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager Manager
		{
			get
			{
				if (ImageResources.resourceManager == null)
				{
					ImageResources.resourceManager = new ResourceManager("\u00A0.\u206B", typeof(ImageResources).Assembly);
				}
				return ImageResources.resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return ImageResources.resourceCulture;
			}
			set
			{
				ImageResources.resourceCulture = value;
			}
		}

		internal static Bitmap GetBitmap01()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey01(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap02()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey02(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap03()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey03(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap04()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetText173(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap05()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetText172(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap06()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetText152(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap07()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey07(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap08()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey08(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap09()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey09(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap10()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey10(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap11()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey11(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap12()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey12(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap13()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetText178(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap14()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey14(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap15()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey15(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap16()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey16(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap17()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetText175(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap18()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey18(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap19()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey19(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap20()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey20(), ImageResources.resourceCulture);
		}

		internal static Bitmap GetBitmap21()
		{
			return (Bitmap)ImageResources.Manager.GetObject(StringTable.GetImageKey21(), ImageResources.resourceCulture);
		}

		private static ResourceManager resourceManager;

		private static CultureInfo resourceCulture;
	}
}
