/*
 * Holds a fixed block size and buffer size as private defaults; the constructor sets nothing more.
 */
using FileModes;

namespace App.Recovery
{
	internal class ReaderSettings
	{
        #region Member Variables
        private int blockSize = 4096;
		private int bufferSize = 65636;
		#endregion
		#region Constructors

		public ReaderSettings()
		{
		}
		#endregion
	}
}
