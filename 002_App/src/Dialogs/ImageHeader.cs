/*
 * The header of a PSD image: its channel count, width and height, depth and colour mode.
 */
using Layout;

namespace Dialogs
{
	internal class ImageHeader
	{
		public short Channels;

		public int Width;

		public int Height;

		public short Depth;

		public ScanPhase ColorMode;
	}
}
