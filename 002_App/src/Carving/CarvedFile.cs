/*
 * Holds one carved result: its list index, checked state, extension, display name and size text,
 * the start and end offsets of its span, whether a thumbnail was stored, and an optional
 * RecoveredItem source.
 */
using System;

namespace Carving
{
	internal class CarvedFile
	{
		public int Index;

		public bool IsChecked;

		public string Extension;

		public string FileName;

		public string SizeText;

		public long StartOffset;

		public long EndOffset;

		public bool HasThumbnail;

		public Scanning.RecoveredItem SourceItem;

		public CarvedFile(int index, bool isChecked, string extension, string fileName, string sizeText, long startOffset, long endOffset, Scanning.RecoveredItem sourceItem)
		{
			Index = index;
			IsChecked = isChecked;
			Extension = extension;
			FileName = fileName;
			SizeText = sizeText;
			StartOffset = startOffset;
			EndOffset = endOffset;
			HasThumbnail = false;
			SourceItem = sourceItem;
		}

		public CarvedFile()
		{
		}
	}
}
