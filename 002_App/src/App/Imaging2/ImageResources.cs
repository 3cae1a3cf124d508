/*
 * Loads named bitmaps from the assembly's embedded resource set. One ResourceManager is created on
 * first use and cached in a static field, and every accessor asks it for one key and casts the
 * result to Bitmap. GetObject returns null for a key missing from the resource set, so that
 * accessor returns null rather than throwing.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace App.Imaging2
{
	[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class ImageResources
	{
		internal static ResourceManager ResourceManagerInstance()
		{
			// The manager is built on the first call and reused afterwards; if the base name does
			// not match an embedded resource, lookups fail with MissingManifestResourceException.
			if (object.ReferenceEquals(ImageResources.resourceManager, null))
			{
				ResourceManager manager = new ResourceManager("App.Imaging2.ImageResources", typeof(ImageResources).Assembly);
				ImageResources.resourceManager = manager;
			}
			return ImageResources.resourceManager;
		}

		internal static Bitmap BlueBar()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("BlueBar", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap ImgWelcomeCopy()
		{
			// The key contains a space and must match the stored name exactly, including that
			// space.
			object resource = ImageResources.ResourceManagerInstance().GetObject("imgWelcome copy", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap NoPreview()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("NoPreview", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap PhotoRecovery()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("PhotoRecovery", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TmsiLoadImage()
		{
			// Keys like this contain a dot and are matched as whole strings, not split into parts.
			object resource = ImageResources.ResourceManagerInstance().GetObject("tmsiLoad.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TmsiNewImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tmsiNew.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TmsiRecoverAllImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tmsiRecoverAll.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TmsiRecoverFileImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tmsiRecoverFile.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TmsiSaveImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tmsiSave.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TsbRecDrivsOnlyImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tsbRecDrivsOnly.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TsbReviewImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tsbReview.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		internal static Bitmap TsbViewImage()
		{
			object resource = ImageResources.ResourceManagerInstance().GetObject("tsbView.Image", ImageResources.resourceCulture);
			return (Bitmap)resource;
		}

		/// <summary>
		/// Stays null until ResourceManagerInstance first runs.
		/// </summary>
		private static ResourceManager resourceManager;

		/// <summary>
		/// Never assigned, so it stays null and ResourceManager uses the thread's current UI
		/// culture for every lookup.
		/// </summary>
		private static CultureInfo resourceCulture;
	}
}
