/*
 * Encodes an image as JPEG into a byte array, giving null for a null image; the temporary stream
 * is disposed once its bytes are copied out.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace App.Imaging2
{
	internal class ImageEncoder
	{
		public static byte[] ToJpegBytes(Image image)
		{
			byte[] result;
			if (image != null)
			{
				MemoryStream memoryStream = new MemoryStream();
				image.Save(memoryStream, ImageFormat.Jpeg);
				byte[] bytes = memoryStream.ToArray();
				memoryStream.Dispose();
				result = bytes;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
