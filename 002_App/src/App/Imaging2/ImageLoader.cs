/*
 * Turns a carved file into a displayable Image by choosing a decoder from its upper-cased
 * extension. LoadImage and LoadImageChecked share one dispatch: raw camera formats go to
 * embedded-preview or JPEG search readers, PSD, PCX and SDR to their own decoders, EMF and WMF
 * through ConvertMetafileToJpeg, and any other extension to Image.FromStream. The primary flag
 * picks which StreamProvider read fills a missing stream. Decode errors go to
 * ErrorReporter.ShowException and end in a null result instead of an exception.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace App.Imaging2
{
    /// <summary>
    /// Holds no state: every member is static and works only on its arguments, so calls may come in
    /// any order.
    /// </summary>
    class ImageLoader
    {
		/// <summary>
		/// When primary is true, a missing stream comes from StreamProvider.ReadRangeInclusive, otherwise
		/// from ReadRangeExclusiveEnd; a stream passed in is used as it is, with no rewind.
		/// </summary>
		public static Image LoadImage(bool primary, Carving.CarvedFile carvedFile, System.IO.MemoryStream stream)
		{
			// Stays null until a branch assigns it; a decoder that returns null without throwing
			// passes that null straight to the caller.
			Image image = null;
			Image result;
			// When IsLargeEnough reports true, nothing is read or decoded and null is returned
			// before the extension is looked at.
			if (Dialogs.FileSizeValidator.IsLargeEnough(carvedFile))
			{
				result = null;
			}
			else
			{
				// Upper-casing makes the match case-insensitive, so "raf" and "Raf" both take the
				// RAF branch. This line is outside the try, so an exception here, such as from a
				// null Extension, reaches the caller instead of becoming null as in
				// LoadImageChecked.
				string extension = carvedFile.Extension.ToUpper();
				// Both paths have the same ten branches with the same decoders; they differ only
				// in which StreamProvider method fills a null stream and in how a failed fallback
				// is handled. A change to one branch usually needs the same change in the other
				// path and in LoadImageChecked.
				if (primary)
				{
					try
					{
						if (extension == "RAF")
						{
							if (stream == null)
							{
								// Reading only when stream is null lets a caller that already
								// holds the bytes skip a second read of the source.
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new App.Imaging.EmbeddedImageReader(stream).ReadImage();
						}
						else if (extension == "PSD")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new App.Imaging.RleBitmapDecoder(stream).ToBitmap();
						}
						else if (extension == "PCX")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new App.Imaging.PcxDecoder(stream).DecodeImage();
						}
						else if (extension == "ORF")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new EmbeddedImageReader(stream).ReadImage();
						}
						else if (extension == "MRW")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new App.Imaging.JpegExtractor(stream).ExtractImage();
						}
						else if (extension == "CRW")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new Carving.JpegQuantScanner(stream).FindJpegQuant();
						}
						else if (extension == "CR2" || extension == "PEF" || extension == "ARW" || extension == "DCR" || extension == "X3F" || extension == "SR2" || extension == "RW2" || extension == "KDC")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							// All eight extensions tested above share JpegSearcher, while CRW and
							// MRW each have their own reader.
							image = new Carving.JpegSearcher(stream).FindJpeg();
						}
						else if (extension == "EMF" || extension == "WMF")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							// Metafiles are rendered to JPEG first, so the result is a raster
							// image, not a Metafile.
							image = ImageLoader.ConvertMetafileToJpeg(stream);
						}
						else if (extension == "SDR")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							image = new App.Imaging.PngExtractor(stream).ExtractImage();
						}
						else
						{
							// The inner try keeps a failed fallback decode from reaching the outer
							// catch: it is reported once, then control falls through to the shared
							// return with image still null.
							try
							{
								if (stream == null)
								{
									stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
								}
								// The stream stays open, as in the secondary path below: the image
								// reads from it for as long as it is used.
								result = Image.FromStream(stream);
								return result;
							}
							catch (Exception ex)
							{
								ErrorReporter.ShowException(ex);
							}
						}
						result = image;
						return result;
					}
					catch (Exception ex)
					{
						// Any exception from a stream read or a named decoder is reported here,
						// and the method then returns the null set after the if-else.
						ErrorReporter.ShowException(ex);
					}
				}
				else if (!primary)
				{
					try
					{
						if (extension == "RAF")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new App.Imaging.EmbeddedImageReader(stream).ReadImage();
						}
						else if (extension == "PSD")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new App.Imaging.RleBitmapDecoder(stream).ToBitmap();
						}
						else if (extension == "PCX")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new App.Imaging.PcxDecoder(stream).DecodeImage();
						}
						else if (extension == "ORF")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new EmbeddedImageReader(stream).ReadImage();
						}
						else if (extension == "MRW")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new App.Imaging.JpegExtractor(stream).ExtractImage();
						}
						else if (extension == "CRW")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new Carving.JpegQuantScanner(stream).FindJpegQuant();
						}
						else if (extension == "CR2" || extension == "PEF" || extension == "ARW" || extension == "DCR" || extension == "X3F" || extension == "SR2" || extension == "RW2" || extension == "KDC")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new Carving.JpegSearcher(stream).FindJpeg();
						}
						else if (extension == "EMF" || extension == "WMF")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = ImageLoader.ConvertMetafileToJpeg(stream);
						}
						else if (extension == "SDR")
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
							}
							image = new App.Imaging.PngExtractor(stream).ExtractImage();
						}
						else
						{
							try
							{
								if (stream == null)
								{
									// Here the freshly read stream goes straight into FromStream
									// without being kept in stream; nothing here disposes it,
									// which the Image needs since it reads from its stream while
									// in use.
									image = Image.FromStream(Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile));
								}
								else
								{
									image = Image.FromStream(stream);
								}
								result = image;
								return result;
							}
							catch (Exception)
							{
							}
						}
						// Reached after a named branch, or after the empty catch above has dropped
						// a fallback failure without reporting it, in which case image is still
						// null.
						result = image;
						return result;
					}
					catch (Exception ex)
					{
						ErrorReporter.ShowException(ex);
					}
				}
				// Set only after one of the catch blocks ran, since every try above ends in a
				// return.
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Rasterises a metafile held in stream into a JPEG-backed Image; a null stream gives null
		/// and no error.
		/// </summary>
		public static Image ConvertMetafileToJpeg(System.IO.MemoryStream stream)
		{
			Image result;
			if (stream != null)
			{
				// The caller's stream may already have been read, and the Metafile constructor
				// starts at the current position; this rewind also moves the caller's stream.
				stream.Position = 0L;
				// A stream that is not a valid metafile makes this constructor throw; the
				// exception is not caught here but in the calling method's catch.
				System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile(stream);
				// The parameter is reused for a new buffer; the caller's stream is not touched
				// after this.
				stream = new System.IO.MemoryStream();
				// Saving as JPEG drops transparency and vector detail, leaving a plain raster
				// copy.
				metafile.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
				// Save leaves the position at the end of the data; without this rewind FromStream
				// would start after the JPEG bytes and fail.
				stream.Position = 0L;
				// The new stream is not disposed, because an Image made by FromStream needs its
				// stream for as long as the image is used.
				result = Image.FromStream(stream);
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Same dispatch and stream choice as LoadImage, with two differences: the extension is
		/// read inside each path's try, so a failure there is reported and gives null, and a failed
		/// fallback decode in the secondary path is reported instead of dropped.
		/// </summary>
		public static Image LoadImageChecked(bool primary, Carving.CarvedFile carvedFile, System.IO.MemoryStream stream)
		{
			Image image = null;
			Image result;
			if (Dialogs.FileSizeValidator.IsLargeEnough(carvedFile))
			{
				result = null;
			}
			else if (primary)
			{
				try
				{
					string extension = carvedFile.Extension.ToUpper();
					if (extension == "RAF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new App.Imaging.EmbeddedImageReader(stream).ReadImage();
					}
					else if (extension == "PSD")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new App.Imaging.RleBitmapDecoder(stream).ToBitmap();
					}
					else if (extension == "PCX")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new App.Imaging.PcxDecoder(stream).DecodeImage();
					}
					else if (extension == "ORF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new EmbeddedImageReader(stream).ReadImage();
					}
					else if (extension == "MRW")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new App.Imaging.JpegExtractor(stream).ExtractImage();
					}
					else if (extension == "CRW")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new Carving.JpegQuantScanner(stream).FindJpegQuant();
					}
					else if (extension == "CR2" || extension == "PEF" || extension == "ARW" || extension == "DCR" || extension == "X3F" || extension == "SR2" || extension == "RW2" || extension == "KDC")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new Carving.JpegSearcher(stream).FindJpeg();
					}
					else if (extension == "EMF" || extension == "WMF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = ImageLoader.ConvertMetafileToJpeg(stream);
					}
					else if (extension == "SDR")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
						}
						image = new App.Imaging.PngExtractor(stream).ExtractImage();
					}
					else
					{
						try
						{
							if (stream == null)
							{
								stream = Scanning.StreamProvider.ReadRangeInclusive(carvedFile);
							}
							// Returns straight out of the try; a decode failure goes to the inner
							// catch and then to the return of image, still null.
							result = Image.FromStream(stream);
							return result;
						}
						catch (Exception ex)
						{
							ErrorReporter.ShowException(ex);
						}
					}
					result = image;
					return result;
				}
				catch (Exception ex)
				{
					ErrorReporter.ShowException(ex);
				}
				result = null;
			}
			else if (!primary)
			{
				try
				{
					string extension = carvedFile.Extension.ToUpper();
					if (extension == "RAF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new App.Imaging.EmbeddedImageReader(stream).ReadImage();
					}
					else if (extension == "PSD")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new App.Imaging.RleBitmapDecoder(stream).ToBitmap();
					}
					else if (extension == "PCX")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new App.Imaging.PcxDecoder(stream).DecodeImage();
					}
					else if (extension == "ORF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new EmbeddedImageReader(stream).ReadImage();
					}
					else if (extension == "MRW")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new App.Imaging.JpegExtractor(stream).ExtractImage();
					}
					else if (extension == "CRW")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new Carving.JpegQuantScanner(stream).FindJpegQuant();
					}
					else if (extension == "CR2" || extension == "PEF" || extension == "ARW" || extension == "DCR" || extension == "X3F" || extension == "SR2" || extension == "RW2" || extension == "KDC")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new Carving.JpegSearcher(stream).FindJpeg();
					}
					else if (extension == "EMF" || extension == "WMF")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = ImageLoader.ConvertMetafileToJpeg(stream);
					}
					else if (extension == "SDR")
					{
						if (stream == null)
						{
							stream = Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile);
						}
						image = new App.Imaging.PngExtractor(stream).ExtractImage();
					}
					else
					{
						try
						{
							if (stream == null)
							{
								image = Image.FromStream(Scanning.StreamProvider.ReadRangeExclusiveEnd(carvedFile));
							}
							else
							{
								image = Image.FromStream(stream);
							}
							result = image;
							return result;
						}
						catch (Exception ex)
						{
							// Reported, unlike the empty catch at the same place in LoadImage;
							// image stays null and is returned below.
							ErrorReporter.ShowException(ex);
						}
					}
					result = image;
					return result;
				}
				catch (Exception ex)
				{
					ErrorReporter.ShowException(ex);
				}
				result = null;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
