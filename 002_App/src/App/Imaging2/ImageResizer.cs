/*
 * Produces scaled copies of images. CreateThumbnail fits a source into a 142 by 100 box through
 * ResizeHighQuality, and FitToPictureBox fits it into a PictureBox's current size through
 * CreateSizedBitmap. Both keep the aspect ratio, leave sources smaller than the box at their own
 * size and return null for a null source. Each call returns a new image and does not change the
 * source.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Imaging2
{
	internal class ImageResizer
	{
		public static Image CreateThumbnail(Image source)
		{
			Image image = null;
			Image result;
			if (source != null)
			{
				image = null;
				if (source.Size.Width < 142 && source.Size.Height < 100)
				{
					// Smaller sources are still redrawn into a new bitmap, so the result is never
					// the same object as the source.
					image = ImageResizer.ResizeHighQuality(source, source.Width, source.Height);
				}
				else if (source.Size.Width > 142 && source.Size.Height < 100)
				{
					// Only the width exceeds the box; for example, 284 by 50 gives a scale of 0.5
					// and a 142 by 25 thumbnail.
					double scale = 142.0 / source.Size.Width;
					int scaledHeight = (int)(source.Size.Height * scale);
					if (scaledHeight == 0)
					{
						// A very flat source can truncate to 0, which a Bitmap cannot have, so at
						// least one pixel is kept.
						scaledHeight = 1;
					}
					image = ImageResizer.ResizeHighQuality(source, 142, scaledHeight);
				}
				else if (source.Size.Width < 142 && source.Size.Height > 100)
				{
					double scale = 100.0 / source.Size.Height;
					int scaledWidth = (int)(source.Size.Width * scale);
					if (scaledWidth == 0)
					{
						scaledWidth = 1;
					}
					image = ImageResizer.ResizeHighQuality(source, scaledWidth, 100);
				}
				else
				{
					// Reached when both sides reach or pass the box, or when one side equals the
					// box size exactly; the side that is longer against the 142 by 100 box decides
					// the scale.
					double scale = 0.0;
					// Compares aspect ratios by cross-multiplying instead of dividing: 400 by 300
					// gives 40000 against 42600, so height limits the size and the result is 133
					// by 100.
					if (source.Size.Width * 100 < source.Size.Height * 142)
					{
						scale = 100.0 / source.Size.Height;
						int scaledWidth = (int)(source.Size.Width * scale);
						if (scaledWidth == 0)
						{
							scaledWidth = 1;
						}
						image = ImageResizer.ResizeHighQuality(source, scaledWidth, 100);
					}
					else if (source.Size.Width * 100 > source.Size.Height * 142)
					{
						scale = 142.0 / source.Size.Width;
						int scaledHeight = (int)(source.Size.Height * scale);
						if (scaledHeight == 0)
						{
							scaledHeight = 1;
						}
						image = ImageResizer.ResizeHighQuality(source, 142, scaledHeight);
					}
					else if (source.Size.Width * 100 == source.Size.Height * 142)
					{
						// Sources with the box's own aspect ratio fill it exactly.
						image = ImageResizer.ResizeHighQuality(source, 142, 100);
					}
				}
				result = image;
			}
			else
			{
				result = null;
			}
			return result;
		}

		private static Image ResizeHighQuality(Image source, int width, int height)
		{
			// The caller receives the bitmap, while the using block releases the Graphics once
			// drawing ends.
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.DrawImage(source, 0, 0, width, height);
			}
			return bitmap;
		}

		public static Image CreateSizedBitmap(int width, int height, Image source)
		{
			// The source must be a Bitmap because its clone is cast; the temporary clone is
			// disposed once the resized copy exists.
			Bitmap copy = (Bitmap)source.Clone();
			Size size = new Size(width, height);
			Bitmap resized = new Bitmap(copy, size);
			copy.Dispose();
			return resized;
		}

		public static Image FitToPictureBox(PictureBox pictureBox, Image source)
		{
			Image result;
			double scale;
			if (source != null)
			{
				if (source.Size.Width < pictureBox.Width && source.Size.Height < pictureBox.Height)
				{
					result = ImageResizer.CreateSizedBitmap(source.Width, source.Height, source);
				}
				else if (source.Size.Width > pictureBox.Width && source.Size.Height < pictureBox.Height)
				{
					scale = (double)pictureBox.Width / source.Size.Width;
					result = ImageResizer.CreateSizedBitmap(pictureBox.Width, (int)(source.Size.Height * scale), source);
				}
				else if (source.Size.Width < pictureBox.Width && source.Size.Height > pictureBox.Height)
				{
					scale = (double)pictureBox.Height / source.Size.Height;
					result = ImageResizer.CreateSizedBitmap((int)(source.Size.Width * scale), pictureBox.Height, source);
				}
				else
				{
					scale = 0.0;
					// Ties take the width branch; for a 200 by 100 box and a 400 by 400 image,
					// 40000 is below 80000, so the result is 100 by 100.
					if (source.Size.Width * pictureBox.Height < source.Size.Height * pictureBox.Width)
					{
						scale = (double)pictureBox.Height / source.Size.Height;
						result = ImageResizer.CreateSizedBitmap((int)(source.Size.Width * scale), pictureBox.Height, source);
					}
					else
					{
						scale = (double)pictureBox.Width / source.Size.Width;
						result = ImageResizer.CreateSizedBitmap(pictureBox.Width, (int)(source.Size.Height * scale), source);
					}
				}
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
