/*
 * Scans a disk image block by block for file signatures and turns the spans between them into
 * CarvedFile results. The caller fills Data with one block and calls ProcessFile with that block's
 * sector offset, then calls FinishCurrent when the scan ends. While no candidate is open, the
 * first accepted header opens one. While one is open, a footer can reclassify it, a block starting
 * with mftSignature closes it, and a new header saves it and opens the next. SaveCarvedFile
 * filters by SelectedTypes, caps the size and builds a preview, adding to FoundFiles and TempStore
 * in step.
 */
using System;
using GallaLor.FileHeaders;
using App.Imaging;

namespace Carving
{
	internal class CarvingEngine
	{
		/// <summary>
		/// Extension of the open candidate, used for the result's name and extension.
		/// </summary>
		private string currentExtension;

		/// <summary>
		/// Type index of the open candidate. It steers the footer checks, IsKnownType, the
		/// SelectedTypes filter and the JPEG size cap.
		/// </summary>
		private int currentIndex;

		/// <summary>
		/// The current block, filled by the caller before each ProcessFile call. Reads reach at
		/// least byte 48 in IsOfficeDocument, and HeaderOffsets plus header lengths elsewhere.
		/// </summary>
		public byte[] Data;

		/// <summary>
		/// Sector offset where the open candidate began. A saved result spans from here to the
		/// offset passed to SaveCarvedFile.
		/// </summary>
		private long startOffset = 0L;

		private long scanLength;

		/// <summary>
		/// True while a candidate is open. It is cleared only when a block starts with
		/// mftSignature, so after the first accepted header nearly every block takes the inFile
		/// path.
		/// </summary>
		private bool inFile = false;

		/// <summary>
		/// True while the open type has a footer that has not yet been seen. A matching footer
		/// clears it, and it stays clear until a later header branch raises it again.
		/// </summary>
		private bool expectFooter = false;

		/// <summary>
		/// Type indices searched, from byte 20 on, for a footer in a block whose header is
		/// containerAIndex. The first one found becomes the candidate's type. IsKnownType also
		/// counts these as known types.
		/// </summary>
		private int[] embeddedTypesA = new int[7]
		{
			4,
			5,
			6,
			7,
			8,
			9,
			10                };

		/// <summary>
		/// Same role as embeddedTypesA, but for a containerBIndex header.
		/// </summary>
		private int[] embeddedTypesB = new int[4]
		{
			12,
			13,
			14,
			15                };

		/// <summary>
		/// Read only by IsKnownType.
		/// </summary>
		private int[] embeddedTypesC = new int[6]
		{
			16,
			18,
			19,
			20,
			21,
			22                };

		private int containerAIndex = 3;

		private int containerBIndex = 11;

		/// <summary>
		/// While a zipIndex candidate is open, the first of these types whose footer appears in a
		/// block becomes the candidate's type.
		/// </summary>
		private int[] zipSubtypes = new int[6]
		{
			114,
			115,
			116,
			117,
			118,
			119                };

		/// <summary>
		/// Same role for officeIndex candidates. The list begins with the officeIndex value itself.
		/// </summary>
		private int[] officeSubtypes = new int[8]
		{
			123,
			124,
			125,
			126,
			127,
			128,
			129,
			130                };

		/// <summary>
		/// Compared with the block from byte 30 on by IsOfficeDocument. A header at officeIndex
		/// counts only when this matches.
		/// </summary>
		private byte[] contentTypesMarker = new byte[19]
		{
			91,
			67,
			111,
			110,
			116,
			101,
			110,
			116,
			95,
			84,
			121,
			112,
			101,
			115,
			93,
			46,
			120,
			109,
			108                };

		private int zipIndex = 113;

		private int officeIndex = 123;

		private int jpegIndex = 2;

		/// <summary>
		/// Compared with the first bytes of each block while a candidate is open. A match closes
		/// the candidate.
		/// </summary>
		private byte[] mftSignature = new byte[5]
		{
			70,
			73,
			76,
			69,
			48                };

		/// <summary>
		/// Set after an Exif-tagged JPEG header opens a candidate. The next plain JPEG header then
		/// saves that candidate and opens its own, and the flag is cleared.
		/// </summary>
		private bool exifPending = false;

		private long jpegFooterOffset = 0L;

		public CarvingEngine(long length)
		{
			scanLength = length;
		}

		/// <summary>
		/// Examines the block in Data at sector offset. Both branches apply the same header rules.
		/// Only the open branch saves the current candidate before switching, through
		/// BeginCandidate.
		/// </summary>
		public void ProcessFile(long offset)
		{
            if (inFile)
            {
                // Cleared when a footer is found, which ends work on this block. A block holding a
                // footer is never tested for mftSignature or a new header.
                bool scanHeaders = true;
            
                if (expectFooter)
                {
                    // A zip candidate is narrowed to the first subtype, in list order, whose
                    // footer is in this block. The candidate stays open and keeps its start.
                    if (currentIndex == zipIndex)
                    {
                        for (int i = 0; i < zipSubtypes.Length; i++)
                        {

                            HeadersStorageManager manager = frmBrowser.FileTypes[zipSubtypes[i]];
                            if (this.ContainsFooter(manager.footer))
                            {
                                this.currentExtension = manager.@extension;
                                this.currentIndex = manager.index;
                                expectFooter = false;
                                scanHeaders = false;
                                break;
                            }
                        }
                    }
                    else if (currentIndex == officeIndex)
                    {
                        for (int i = 0; i < officeSubtypes.Length; i++)
                        {

                            HeadersStorageManager manager = frmBrowser.FileTypes[officeSubtypes[i]];
                            if (this.ContainsFooter(manager.footer))
                            {
                                this.currentExtension = manager.@extension;
                                this.currentIndex = manager.index;
                                expectFooter = false;
                                scanHeaders = false;
                                break;
                            }
                        }
                    }
                    else if (currentIndex == jpegIndex)
                    {
                        // A JPEG footer only records this block's offset in jpegFooterOffset and
                        // stops further footer checks. The candidate is not closed here.
                        HeadersStorageManager manager = frmBrowser.FileTypes[jpegIndex];
                    
                        if (this.ContainsFooter(manager.footer))
                        {
                            jpegFooterOffset = offset;
                            this.currentExtension = manager.@extension;
                            this.currentIndex = manager.index;
                            expectFooter = false;
                            scanHeaders = false;
                        }
                    }
                }
                if (!scanHeaders)
                {
                    return;
                }
        
                // The span ends at this block's offset, so the result excludes the block that
                // starts with mftSignature.
                if (this.IsMftRecord())
                {
                    this.SaveCarvedFile(offset, false);
                    inFile = false;
                    return;
                }
                // HeaderFirstBytes holds each signature's first byte, HeaderOffsets the position of that byte in the
                // block, and FileTypes is keyed by the same index i. The cheap
                // single-byte test runs before MatchesHeader, which checks only from the second
                // byte on.
                for (int i = 0; i < frmBrowser.HeaderFirstBytes.Length; i++)
                {
                    if (frmBrowser.HeaderFirstBytes[i] == Data[frmBrowser.HeaderOffsets[i]])
                    {
                        HeadersStorageManager manager = frmBrowser.FileTypes[i];
                        // A first-byte hit whose remaining bytes differ moves on to the next table
                        // entry.
                        if (!this.MatchesHeader(manager.header, manager.offset))
                        {
                            continue;
                        }
                        if (manager.index == officeIndex)
                        {
                            if (!this.IsOfficeDocument())
                            {
                                // Without the content-types marker, the next seven entries are
                                // skipped. With the loop's own step, the next entry examined is i
                                // + 8.
                                i += 7;
                                continue;
                            }
                            // Control then reaches the outer break, so the first accepted header
                            // ends the header scan of this block.
                            this.BeginCandidate(manager, offset);
                        }
                        else
                        {
                            // Entry 0 is taken only when byte 14 of the block is 40. Otherwise it
                            // reaches the final continue, and the scan goes on.
                            if (manager.index == 0 && Data[14] == 40)
                            {
                                this.BeginCandidate(manager, offset);
                                break;
                            }
                            else if (manager.index == containerAIndex)
                            {
                                // If an inner type's footer is in this same block, the new
                                // candidate is that inner type, opened without touching
                                // expectFooter. Otherwise the container type itself is opened.
                                bool embeddedFound = false;
                                for (int j = 0; j < embeddedTypesA.Length; j++)
                                {

                                    var innerManager = frmBrowser.FileTypes[embeddedTypesA[j]];
                                    if (this.ContainsEmbeddedFooter(innerManager.footer))
                                    {
                                        this.BeginEmbeddedCandidate(innerManager, offset);
                                        embeddedFound = true;
                                        break;
                                    }
                                }
                                if (!embeddedFound)
                                {
                                    this.BeginCandidate(manager, offset);
                                }
                                break;
                            }
                            if (manager.index == containerBIndex)
                            {
                                bool embeddedFound = false;
                                for (int j = 0; j < embeddedTypesB.Length; j++)
                                {
                                    HeadersStorageManager innerManager = frmBrowser.FileTypes[embeddedTypesB[j]];
                                    if (this.ContainsEmbeddedFooter(innerManager.footer))
                                    {
                                        this.BeginEmbeddedCandidate(innerManager, offset);
                                        embeddedFound = true;
                                        break;
                                    }
                                }
                                if (!embeddedFound)
                                {
                                    this.BeginCandidate(manager, offset);
                                }
                                break;
                            }
                            if (manager.index == jpegIndex)
                            {
                                if (manager.index == jpegIndex && Data[6] == 69 && Data[7] == 120 && Data[8] == 105 && Data[9] == 102)
                                {
                                    exifPending = true;
                                    this.BeginCandidate(manager, offset);
                                    break;
                                }
                                // A plain JPEG header after an Exif one closes the Exif candidate
                                // and opens its own.
                                if (exifPending)
                                {
                                    // This branch calls BeginCandidate just as the plain branch
                                    // below does. The only difference is that exifPending is
                                    // cleared.
                                    this.BeginCandidate(manager, offset);
                                    exifPending = false;
                                    break;
                                }
                                this.BeginCandidate(manager, offset);
                                break;
                            }
                            // Any other accepted type is opened here. Index 0 reaches this point
                            // only when the byte 14 test failed, and it then continues the loop.
                            if (manager.index > 0)
                            {
                                this.BeginCandidate(manager, offset);
                                break;
                            }
                            continue;
                        }
                        break;
                    }
                }
            }
            else
            {
                // Nothing is open, so nothing needs saving. Each accepted header sets the
                // candidate fields directly instead of going through BeginCandidate.
                for (int i = 0; i < frmBrowser.HeaderFirstBytes.Length; i++)
                {
                    if (frmBrowser.HeaderFirstBytes[i] == Data[frmBrowser.HeaderOffsets[i]])
                    {
                        HeadersStorageManager manager = frmBrowser.FileTypes[i];
                        if (!this.MatchesHeader(manager.header, manager.offset))
                        {
                            continue;
                        }
                        if (manager.index == officeIndex)
                        {
                            if (!this.IsOfficeDocument())
                            {
                                i += 7;
                                continue;
                            }
                            this.startOffset = offset;
                            this.currentExtension = manager.@extension;
                            this.currentIndex = manager.index;
                            this.inFile = true;
                            if (!(manager.footer == null))
                            {
                                this.expectFooter = true;
                            }
                            else
                            {
                                this.expectFooter = false;
                            }
                        }
                        else
                        {
                            // Same byte 14 rule for entry 0 as in the open branch.
                            if (manager.index == 0 && Data[14] == 40)
                            {
                                this.startOffset = offset;
                                this.currentExtension = manager.@extension;
                                this.currentIndex = manager.index;
                                this.inFile = true;
                                if (!(manager.footer == null))
                                {
                                    this.expectFooter = true;
                                }
                                else
                                {
                                    this.expectFooter = false;
                                }
                                break;
                            }
                            else if (manager.index == containerAIndex)
                            {
                                // In both outcomes, container handling here leaves expectFooter at
                                // its previous value.
                                bool embeddedFound = false;
                                for (int j = 0; j < embeddedTypesA.Length; j++)
                                {

                                    var innerManager = frmBrowser.FileTypes[embeddedTypesA[j]];
                                    if (this.ContainsEmbeddedFooter(innerManager.footer))
                                    {
                                        this.startOffset = offset;
                                        this.currentExtension = innerManager.@extension;
                                        this.currentIndex = innerManager.index;
                                        this.inFile = true;
                                        embeddedFound = true;
                                        break;
                                    }
                                }
                                if (!embeddedFound)
                                {
                                    this.startOffset = offset;
                                    this.currentExtension = manager.@extension;
                                    this.currentIndex = manager.index;
                                    this.inFile = true;
                                }
                                break;
                            }
                            if (manager.index == containerBIndex)
                            {
                                bool embeddedFound = false;
                                for (int j = 0; j < embeddedTypesB.Length; j++)
                                {
                                    HeadersStorageManager innerManager = frmBrowser.FileTypes[embeddedTypesB[j]];
                                    if (this.ContainsEmbeddedFooter(innerManager.footer))
                                    {
                                        this.startOffset = offset;
                                        this.currentExtension = innerManager.@extension;
                                        this.currentIndex = innerManager.index;
                                        this.inFile = true;
                                        embeddedFound = true;
                                        break;
                                    }
                                }
                                if (!embeddedFound)
                                {
                                    this.startOffset = offset;
                                    this.currentExtension = manager.@extension;
                                    this.currentIndex = manager.index;
                                    this.inFile = true;
                                }
                                break;
                            }
                            // Only an Exif JPEG is handled here, and it sets exifPending. A plain
                            // JPEG falls through to the generic branch below.
                            if (manager.index == jpegIndex && Data[6] == 69 && Data[7] == 120 && Data[8] == 105 && Data[9] == 102)
                            {
                                exifPending = true;
                                this.startOffset = offset;
                                this.currentExtension = manager.@extension;
                                this.currentIndex = manager.index;
                                this.inFile = true;
                                if (!(manager.footer == null))
                                {
                                    this.expectFooter = true;
                                }
                                break;
                            }
                            if (manager.index > 0)
                            {

                                this.startOffset = offset;
                                this.currentExtension = manager.@extension;
                                this.currentIndex = manager.index;
                                this.inFile = true;
                                // Here and in the Exif branch, expectFooter is only raised. It
                                // keeps its earlier value when the type has no footer.
                                if (!(manager.footer == null))
                                {
                                    this.expectFooter = true;
                                }
                                break;
                            }
                            continue;
                        }
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Compares the first mftSignature.Length bytes of the block, starting at byte 0.
		/// </summary>
		private bool IsMftRecord()
		{
			for (int i = 0; i < mftSignature.Length; i++)
			{
				if (mftSignature[i] != Data[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Searches the whole block for pattern and returns true on the first full match, which may
		/// end on the block's last byte.
		/// </summary>
		private bool ContainsFooter(byte[] pattern)
		{
			int position = 0;
			int i = 1;
			while (position < Data.Length)
			{
				// IndexOf jumps to the next occurrence of the first byte at or after position. A
				// result of -1 means none remain, and the search stops.
				position = Array.IndexOf(Data, pattern[0], position);
				if (position != -1)
				{
                    
                    // A start too close to the end to hold the whole pattern is skipped. For a
                    // 512-byte block and a 2-byte pattern, the last start tried is 510.
                    if (position + pattern.Length <= Data.Length)
                    {
                        bool matches = true;
                                             
                        // Byte 0 already matched through IndexOf, so checking starts at byte 1.
                        for (i = 1; i < pattern.Length; i++)
                        {
                            if (pattern[i] != Data[position + i])
                            {
                                matches = false;                                
                                break;
                            }
                        }
                        if (matches)
                        {
                            return true;
                        }                    
                    }
                }
				else
				{
					break;
				}
				// Moves past the rejected start so that IndexOf does not return it again.
				position++;
			}
			return false;
		}

		/// <summary>
		/// Like ContainsFooter, but starts at byte 20, presumably to skip the container header.
		/// </summary>
		private bool ContainsEmbeddedFooter(byte[] pattern)
		{
			int position = 20;
			// The bound keeps the whole pattern inside the block. With 512 bytes and a 4-byte
			// pattern, the last start is 508.
			for (; position <= Data.Length - pattern.Length; position++)
			{
				if (pattern[0] != Data[position])
				{
					continue;
				}
				bool matches = true;
				for (int i = 0; i < pattern.Length; i++)
				{
					if (pattern[i] != Data[position + i])
					{
						matches = false;
						break;
					}
				}
				if (matches)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Byte 0 is skipped on purpose; the caller's HeaderFirstBytes/HeaderOffsets test has already checked it.
		/// headerOffset is where the signature starts within the block.
		/// </summary>
		private bool MatchesHeader(byte[] pattern, int headerOffset)
		{
			// The pattern is placed at headerOffset. For example, with headerOffset 4, pattern
			// byte 1 is compared with Data[5]. A one-byte pattern always matches here.
			for (int i = 1; i < pattern.Length; i++)
			{
				if (pattern[i] != Data[i + headerOffset])
				{
					return false;
				}
			}
			return true;
		}

		private bool IsOfficeDocument()
		{
			// Reads Data[30] through Data[48], so the block must hold at least 49 bytes.
			for (int i = 0; i < contentTypesMarker.Length; i++)
			{
				if (contentTypesMarker[i] != Data[i + 30])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when the open candidate's type is in embeddedTypesA, B or C. BeginCandidate uses
		/// this so that a JPEG header inside such a candidate does not split it.
		/// </summary>
		public bool IsKnownType()
		{
			for (int i = 0; i < embeddedTypesA.Length; i++)
			{
				if (currentIndex == embeddedTypesA[i])
				{
					return true;
				}
			}
			for (int i = 0; i < embeddedTypesB.Length; i++)
			{
				if (currentIndex == embeddedTypesB[i])
				{
					return true;
				}
			}
			for (int i = 0; i < embeddedTypesC.Length; i++)
			{
				if (currentIndex == embeddedTypesC[i])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Saves the open candidate up to offset and opens the new one, except when the open type
		/// is known and the new header is a JPEG. In that case nothing changes. expectFooter
		/// follows whether the new type has a footer.
		/// </summary>
		private void BeginCandidate(HeadersStorageManager manager, long offset)
		{
			bool known = IsKnownType();
			if (!known)
			{
				// SaveCarvedFile returns without effect when the open type is not selected, so the
				// switch still happens.
				SaveCarvedFile(offset, false);
				SetCurrentCandidate(manager, offset);
				if (manager.footer != null)
				{
					expectFooter = true;
				}
				else
				{
					expectFooter = false;
				}
			}
			else if (known && manager.index != jpegIndex)
			{
				SaveCarvedFile(offset, false);
				SetCurrentCandidate(manager, offset);
				if (manager.footer != null)
				{
					expectFooter = true;
				}
				else
				{
					expectFooter = false;
				}
			}
		}

		/// <summary>
		/// Uses the same switching rule as BeginCandidate, but expectFooter keeps its previous
		/// value, since the inner type's footer was already found in this block.
		/// </summary>
		private void BeginEmbeddedCandidate(HeadersStorageManager manager, long offset)
		{
			bool known = IsKnownType();
			if (!known)
			{
				SaveCarvedFile(offset, false);
				SetCurrentCandidate(manager, offset);
			}
			else if (known && manager.index != jpegIndex)
			{
				SaveCarvedFile(offset, false);
				SetCurrentCandidate(manager, offset);
			}
		}

		/// <summary>
		/// Called at the end of the scan to save the last candidate, if one is open, with the
		/// tighter size limit.
		/// </summary>
		public void FinishCurrent(long offset)
		{
			if (inFile)
			{
				SaveCarvedFile(offset, true);
			}
		}

		/// <summary>
		/// Turns the span from startOffset to offset (in sectors) into a CarvedFile, but only for
		/// types listed in SelectedTypes. The span is capped at 102400 sectors, or at 40960 for the final
		/// call, and spans of one sector or less are dropped. For example, start 100 and offset 300
		/// give 200 sectors, which is 102400 bytes.
		/// </summary>
		public void SaveCarvedFile(long offset, bool isFinal)
		{
            // A candidate whose type is not selected is dropped, with no result and no TempStore
            // segment.
            if (frmBrowser.SelectedTypes.Contains(currentIndex))
			{
				// Offsets are in 512-byte sectors. So 102400 sectors are 52428800 bytes, and 40960
				// sectors are 20971520 bytes.
				double sectors = offset - startOffset;
				if (isFinal)
				{
					if (sectors > 40960.0)
					{
						sectors = 40960.0;
						// The end offset moves with the cap, so the saved span and the size text
						// agree.
						offset = startOffset + 40960;
					}
				}
				else if (sectors > 102400.0)
				{
					sectors = 102400.0;
					offset = startOffset + 102400;
				}
				// A JPEG longer than 10240 sectors is cut to 10240 sectors (5242880 bytes) before
				// its preview is made.
				if (currentIndex == jpegIndex && sectors > 10240.0)
				{
					sectors = 10240.0;
					offset = startOffset + 10240;
				}
				if (sectors * 512.0 > 512.0)
				{
					// The result's position in FoundFiles is used both as its index and as the number
					// in its name, such as "JPG 5.jpg".
					CarvedFile carved = new CarvedFile(frmBrowser.FoundFiles.Count, true, currentExtension, currentExtension + " " + frmBrowser.FoundFiles.Count + "." + currentExtension.ToLower(), Layout.SizeConverter.FormatSize(sectors * 512.0), startOffset, offset, null);
					// LoadImage receives the CarvedFile itself, which carries the start and end
					// offsets of the span.
					System.Drawing.Image image = App.Imaging2.ImageLoader.LoadImage(frmBrowser.IsDriveSelected, carved, null);
					if (image != null)
					{
						System.Drawing.Image thumbnail = App.Imaging2.ImageResizer.CreateThumbnail(image);
						if (thumbnail != null)
						{
							// One segment is appended for every kept result, either a thumbnail or
							// an empty segment, so that TempStore stays aligned with FoundFiles by
							// position.
							App.Imaging.TempStore.Append(App.Imaging2.ImageEncoder.ToJpegBytes(thumbnail));
							carved.HasThumbnail = true;
						}
						else
						{
							App.Imaging.TempStore.AppendEmptySegment();
						}
					}
					else
					{
						// Excluded types whose preview failed are dropped completely; nothing is
						// added to TempStore or FoundFiles, so both stay aligned.
						if (image == null && CarvingEngine.IsExcludedIndex(currentIndex))
                        {
                            return;
                        }
						App.Imaging.TempStore.AppendEmptySegment();
					}
					// Added last, after its TempStore segment, so the Count used as its index at
					// construction equals its position.
					frmBrowser.FoundFiles.Add(carved);
				}
			}
		}

		/// <summary>
		/// Lists nine indices, among them jpegIndex, containerAIndex and containerBIndex. A result
		/// of one of these types is kept only if its preview loads.
		/// </summary>
		public static bool IsExcludedIndex(int index)
		{
			int[] excludedIndices = new int[9]
			{
				0,
				1,
				2,
				3,
				11,
				25,
				28,
				29,
				30                };
			for (int i = 0; i < excludedIndices.Length; i++)
			{
				if (excludedIndices[i] == index)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets only the start, extension and type index. inFile and expectFooter are left to the
		/// caller.
		/// </summary>
		public void SetCurrentCandidate(HeadersStorageManager manager, long offset)
		{
			startOffset = offset;
			currentExtension = manager.@extension;
			currentIndex = manager.index;
		}
	}
}
