using System;

namespace Carving
{
	/// <summary>
	/// One carved result, covering the sector span from StartOffset to EndOffset, with display text
	/// and a flag that says whether a thumbnail was stored.
	/// </summary>
	internal class CarvedFile
	{
		public int Index;

		public bool IsValid;

		public string Extension;

		public string FileName;

		public string SizeText;

		public long StartOffset;

		public long EndOffset;

		public bool IsSaved;

		public Scanning.RecoveredItem SourceOptions;

		public CarvedFile(int index, bool isValid, string extension, string fileName, string sizeText, long startOffset, long endOffset, Scanning.RecoveredItem sourceOptions)
		{
			Index = index;
			IsValid = isValid;
			Extension = extension;
			FileName = fileName;
			SizeText = sizeText;
			StartOffset = startOffset;
			EndOffset = endOffset;
			IsSaved = false;
			SourceOptions = sourceOptions;
		}

		public CarvedFile()
		{
		}
	}
}
