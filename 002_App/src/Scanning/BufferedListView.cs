/*
 * A ListView with double buffering on, to cut redraw flicker.
 */
using System.Windows.Forms;

namespace Scanning
{
	internal class BufferedListView : ListView
	{
		public BufferedListView()
		{
			this.DoubleBuffered = true;
		}
	}
}
