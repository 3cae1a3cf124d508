/*
 * Plain settings holder for thumbnail columns, minimum width and height, quality and phase.
 */
using Layout;

namespace Dialogs
{
	internal class ImageHeader
	{
		public short ThumbnailColumns;

		public int MinWidth;

		public int MinHeight;

		public short Quality;

		public ScanPhase Phase;
	}
}
