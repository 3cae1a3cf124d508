/*
 * Splits a raw sector-by-sector scan into file records by matching known headers and, for some
 * types, footers. The caller puts each sector's bytes in buffer, calls Headers_Footers_Comparison
 * with that sector's number, and after the last sector calls SaveLastRecord. Header tests read
 * RecoveryWizard's parallel tables (first byte, offset, type entry) with the same index: a quick
 * first-byte check, then a full header compare. While a file is open, a new header closes it one
 * sector before the new header and opens the next one, while a Word-type footer instead changes
 * the open file's type. Closed files become ScannedResultsManager records only when their type
 * index is selected, and a static counter counts them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GallaLor.FileHeaders;


namespace RawRecoveryWizard
{
    /// <summary>
    /// One instance holds the state of a single scan, and its fields carry the open file from one
    /// call to the next. Sectors should arrive with increasing numbers so that each record's start
    /// and end form a valid range.
    /// </summary>
    public class FileHeaderSearcher
    {
        /// <summary>
        /// First sector of the open file. It is set when a header opens a file and by
        /// SetNextRecord, and it becomes the start of the record that SaveImageRecord writes.
        /// </summary>
        long startingSector = 0;

        /// <summary>
        /// Extension written into the record. A Word footer match can replace it without moving
        /// startingSector.
        /// </summary>
        private string previousFileExtension;
        /// <summary>
        /// Index into RecoveryWizard.File_Types_List of the open file; it means nothing until
        /// isHeaderFound is set.
        /// </summary>
        private int previousFileIndex;
        /// <summary>
        /// Only ever set to true in this class, so after the first header every later call takes
        /// the open-file branch.
        /// </summary>
        private bool isHeaderFound = false;
        /// <summary>
        /// True when the open file's type entry has a footer. Only the two Word start indexes act
        /// on it, and a footer match clears it so that search runs once per file.
        /// </summary>
        private bool isFooterFound = false;
        /// <summary>
        /// Static, so it is shared by all instances. It counts only the records that
        /// SaveImageRecord actually adds.
        /// </summary>
        public static int files_counter = 0;
        //Indexes
        int[] cameraPicsIndexesArray1 = { 4, 5, 6, 7, 8, 9, 10 };
        /// <summary>
        /// These and the list above are indexes into RecoveryWizard.File_Types_List. The list above
        /// is searched after a header at tifFirstIndex, this one after tifSecondIndex, and both
        /// count as camera types in RawImage.
        /// </summary>
        int[] cameraPicsIndexesArray2 = { 12, 13, 14, 15 };
        /// <summary>
        /// Used only by RawImage, so these types are never chosen by a footer search here but still
        /// block splitting by a JPEG header.
        /// </summary>
        int[] otherCameraPicsIndexesArray = { 16, 17, 18, 19, 20, 21 };
        /// <summary>
        /// Footers searched while a file at wordFilesStartIndex is open; the first entry that
        /// matches gives the file its final type.
        /// </summary>
        int[] wordIndexesArray = { 114, 115, 116, 117, 118, 119 };
        /// <summary>
        /// Same role for word2007FilesStartIndex. The list includes that start index itself.
        /// </summary>
        int[] word2007IndexesArray = { 123, 124, 125, 126, 127, 128, 129, 130 };
        /// <summary>
        /// 19 bytes that Check_Office_2007_Files compares with buffer positions 30 to 48.
        /// </summary>
        byte[] office2007Bytes = { 0x5b, 0x43, 0x6f, 0x6e, 0x74, 0x65, 0x6e, 0x74, 0x5f, 0x54, 0x79, 0x70, 0x65, 0x73, 0x5d, 0x2e, 0x78, 0x6d, 0x6c };
       
            
            /// <summary>
            /// Compared with previousFileIndex to choose which footer list to search.
            /// </summary>
            int wordFilesStartIndex = 113;
            /// <summary>
            /// Also marks the header entry that must pass Check_Office_2007_Files before it counts.
            /// </summary>
            int word2007FilesStartIndex = 123;
            /// <summary>
            /// The two TIF indexes trigger a camera footer search, and a header at jpgIndex is
            /// ignored while a camera-type file is open.
            /// </summary>
            int tifFirstIndex = 3, tifSecondIndex = 11, jpgIndex = 2;

        
        /// <summary>
        /// Must hold the current sector before each call. Reads use fixed positions up to 48, so a
        /// shorter buffer throws inside the callers' try blocks.
        /// </summary>
        public byte[] buffer;
        
        /// <summary>
        /// sectorCount is the starting sector of the searched file
        /// </summary>
        public void Headers_Footers_Comparison(long sectorCount)
        {
            // Any exception ends work on this sector, leaving the state fields as they were when
            // it threw. It is shown only when RecoveryWizard.exception_flag is set.
            try
            {
              // A file is open: first look for a footer that changes its type, then scan for a
              // header that closes it.
              if (isHeaderFound)//means header has been found in previous sector.
                {
                    // Stays true unless a Word footer matched in this sector. False skips the
                    // header scan, so a sector with such a footer never starts a new file.
                    bool isFileSaved = true;
                    // For open types other than the two Word start indexes, neither branch matches
                    // and the sector goes straight to the header scan.
                    if (isFooterFound) // means the header has a footer. check for footer
                    {
                        if (previousFileIndex ==wordFilesStartIndex ) // check the word files footers.
                        {
                            for (int i = 0; i < wordIndexesArray.Length; i++)
                            {
                                HeadersStorageManager headerObj = RecoveryWizard.File_Types_List[wordIndexesArray[i]];
                                // The first matching footer wins: the open file keeps
                                // startingSector but takes this entry's extension and index.
                                // Because the index moves off wordFilesStartIndex and
                                // isFooterFound is cleared, later sectors do not repeat the
                                // search.
                                if (Compare_Footer(headerObj.footer))
                                {
                                    previousFileExtension = headerObj.extension;
                                    previousFileIndex = headerObj.index;
                                    isFooterFound = false;
                                    isFileSaved = false;
                                    break;
                                }

                            }
                        }                        
                        else if (previousFileIndex == word2007FilesStartIndex) // check the word 2007 files footers.
                        {
                            for (int i = 0; i < word2007IndexesArray.Length; i++)
                            {
                                HeadersStorageManager headerObj = RecoveryWizard.File_Types_List[word2007IndexesArray[i]];
                                // Same as the Word case: the open file takes this entry's type,
                                // and the search stops for later sectors.
                                if (Compare_Footer(headerObj.footer))
                                {
                                    previousFileExtension = headerObj.extension;
                                    previousFileIndex = headerObj.index;
                                    isFooterFound = false;
                                    isFileSaved = false;
                                    break;
                                }
                            }
                        }
                        
                    }


                    if (isFileSaved)// is the footer found.not saved means not footer found.
                    {
                        // Entries are tried in list order, and the first one accepted below ends
                        // the loop. Compare_Header checks bytes from 1 on because this test
                        // already covered byte 0 at Offset_List[i].
                        for (int i = 0; i < RecoveryWizard.Headers_First_Byte_List.Length; i++)//First comparing first byte of header only.
                        {
                            if (RecoveryWizard.Headers_First_Byte_List[i] == buffer[RecoveryWizard.Offset_List[i]])
                            {
                                HeadersStorageManager headerObj = RecoveryWizard.File_Types_List[i];

                                if (Compare_Header(headerObj.header, headerObj.offset))
                                {//Comparing the header.
                                  // A Word 2007 header counts only when Check_Office_2007_Files
                                  // also matches. Save_Record then closes the open file at this
                                  // sector.
                                  if (headerObj.index == word2007FilesStartIndex)//Word 2007 files saving in special manner.
                                    {
                                        if (Check_Office_2007_Files())
                                        {
                                            Save_Record(headerObj, sectorCount);
                                            break;
                                        }
                                        // On failure the next seven entries are skipped, and with
                                        // the loop's own increment the next entry tried is i + 8;
                                        // for example, from i = 123 the loop goes on at 131.
                                        i += 7;
                                    }
                                    else
                                    {
                                        // The index 0 entry also needs byte 14 to equal 40. If
                                        // that fails, no later branch accepts index 0 (index > 0
                                        // is false), so the loop goes on to the next entries.
                                        if (headerObj.index == 0 && buffer[14] == 40)//checks for Bitmap header
                                        {
                                            Save_Record(headerObj, sectorCount);
                                            break;
                                        }
                                        else if (headerObj.index == tifFirstIndex)//TIF first header found
                                        {
                                            // After this TIF header, the camera footers of
                                            // cameraPicsIndexesArray1 are searched in this same
                                            // sector. The first match saves the file under that
                                            // camera type, otherwise it is saved as TIF, and
                                            // either way the scan ends.
                                            bool camera_pics = false;
                                            for (int j = 0; j < cameraPicsIndexesArray1.Length; j++)
                                            {
                                                HeadersStorageManager tempHeaderObj = RecoveryWizard.File_Types_List[cameraPicsIndexesArray1[j]];

                                                if (Camera_Files_Footers(tempHeaderObj.footer))
                                                {
                                                    // Unlike Save_Record, Save_Image_Record leaves
                                                    // isFooterFound as it was.
                                                    Save_Image_Record(tempHeaderObj, sectorCount);
                                                    camera_pics = true;
                                                    break;
                                                }

                                            }
                                            if (camera_pics)
                                            {
                                                break;
                                            }
                                            Save_Record(headerObj, sectorCount);
                                            break;
                                        }
                                        else if (headerObj.index == tifSecondIndex)//TIF second header found
                                        {
                                            // Same as the first TIF branch, but it searches the
                                            // camera footers of cameraPicsIndexesArray2.
                                            bool camera_pics = false;
                                            for (int j = 0; j < cameraPicsIndexesArray2.Length; j++)
                                            {
                                                HeadersStorageManager tempHeaderObj = RecoveryWizard.File_Types_List[cameraPicsIndexesArray2[j]];

                                                if (Camera_Files_Footers(tempHeaderObj.footer))
                                                {
                                                    Save_Image_Record(tempHeaderObj, sectorCount);
                                                    camera_pics = true;
                                                    break;
                                                }

                                            }
                                            if (camera_pics)
                                            {
                                                break;
                                            }
                                            Save_Record(headerObj, sectorCount);
                                            break;
                                        }                                     
                                        else if (headerObj.index > 0)
                                        {
                                            Save_Record(headerObj, sectorCount);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
              else if (!isHeaderFound)
              {
                  for (int i = 0; i < RecoveryWizard.Headers_First_Byte_List.Length; i++)
                  {
                      if (RecoveryWizard.Headers_First_Byte_List[i] == buffer[RecoveryWizard.Offset_List[i]])
                      {
                          HeadersStorageManager headerObj = RecoveryWizard.File_Types_List[i];

                          if (Compare_Header(headerObj.header, headerObj.offset))
                          {
                              // Same Office 2007 check and skip of the following entries as in the
                              // open-file branch.
                              if (headerObj.index == word2007FilesStartIndex)
                              {
                                  if(Check_Office_2007_Files())
                                  {
                                      startingSector = sectorCount;
                                      previousFileExtension = headerObj.extension;
                                      previousFileIndex = headerObj.index;
                                      isHeaderFound = true;
                                      if (headerObj.footer != null)
                                      {
                                          isFooterFound = true;
                                      }
                                      else
                                      {
                                          isFooterFound = false;
                                      }
                                      break;
                                  }
                                  i += 7;
                              }
                             else 
                              {
                                   // Same extra byte-14 test for the index 0 entry. On failure the
                                   // loop goes on to later entries.
                                   if (headerObj.index == 0 && buffer[14] == 40)//checks for Bitmap header.
                                  {
                                      startingSector = sectorCount;
                                      previousFileExtension = headerObj.extension;
                                      previousFileIndex = headerObj.index;
                                      isHeaderFound = true;
                                      if (headerObj.footer != null)
                                      {
                                          isFooterFound = true;
                                      }
                                      else
                                      {
                                          isFooterFound = false;
                                      }
                                      break;
                                  }
                                  else if (headerObj.index == tifFirstIndex)//checks for TIF files first header.
                                  {
                                      // A camera footer match opens the file under the camera
                                      // type. This path and the TIF fallback below do not touch
                                      // isFooterFound.
                                      bool camera_pics = false;
                                      for (int j = 0; j < cameraPicsIndexesArray1.Length; j++)
                                      {
                                          HeadersStorageManager tempHeaderObj = RecoveryWizard.File_Types_List[cameraPicsIndexesArray1[j]];

                                          if (Camera_Files_Footers(tempHeaderObj.footer))
                                          {
                                              startingSector = sectorCount;
                                              previousFileExtension = tempHeaderObj.extension;
                                              previousFileIndex = tempHeaderObj.index;
                                              isHeaderFound = true;
                                              camera_pics = true;
                                              break;
                                          }

                                      }
                                      if (camera_pics)
                                      {
                                          break;
                                      }
                                      startingSector = sectorCount;
                                      previousFileExtension = headerObj.extension;
                                      previousFileIndex = headerObj.index;
                                      isHeaderFound = true;
                                      break;
                                  }
                                  else if (headerObj.index == tifSecondIndex)//checks for TIF files second header.
                                  {
                                      bool camera_pics = false;
                                      for (int j = 0; j < cameraPicsIndexesArray2.Length; j++)
                                      {
                                          HeadersStorageManager tempHeaderObj = RecoveryWizard.File_Types_List[cameraPicsIndexesArray2[j]];

                                          if (Camera_Files_Footers(tempHeaderObj.footer))
                                          {
                                              startingSector = sectorCount;
                                              previousFileExtension = tempHeaderObj.extension;
                                              previousFileIndex = tempHeaderObj.index;
                                              isHeaderFound = true;
                                              camera_pics = true;
                                              break;
                                          }

                                      }
                                      if (camera_pics)
                                      {
                                          break;
                                      }
                                      startingSector = sectorCount;
                                      previousFileExtension = headerObj.extension;
                                      previousFileIndex = headerObj.index;
                                      isHeaderFound = true;
                                      break;
                                  }
                                  else if (headerObj.index > 0)//check for all other file types
                                  {
                                      // isFooterFound is already false here, because every other
                                      // place that sets it also sets isHeaderFound, so only the
                                      // true case needs setting.
                                      startingSector = sectorCount;
                                      previousFileExtension = headerObj.extension;
                                      previousFileIndex = headerObj.index;
                                      isHeaderFound = true;
                                      if (headerObj.footer != null)
                                      {
                                          isFooterFound = true;
                                      }
                                      break;
                                  }
                              }
                          }
                      }
                  }
              }
            }
            catch (Exception ex)
            {
                if (RecoveryWizard.exception_flag)
                    MessageBox.Show("Exception occured: " + ex);
            }
        }

        /// <summary>
        /// Full byte-by-byte search of the whole sector, up to a footer that ends on its last byte.
        /// </summary>
        private bool Compare_Footer(byte[] f)
        {
            // Tries every start position where the whole footer fits. For a 512-byte buffer and a
            // 4-byte footer, starts 0 to 508 are tried, and the last one covers bytes 508 to 511.
            // It returns on the first full match and finds a match only within the current buffer.
            int i = 0, j = 0;
            for (i = 0; i <= (buffer.Length - f.Length); i++)
            {
                if (f[0] == buffer[i])
                {
                    bool isFooterMatched = true;
                    for (j = 1; j < f.Length; j++)
                    {
                        if (f[j] != buffer[i + j])
                        {
                            isFooterMatched = false;
                            break;
                        }
                    }
                    if (isFooterMatched)
                    {                       
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Full byte-by-byte search that starts at offset 20 so the header area is not searched;
        /// the range ends with a footer that ends on the buffer's last byte.
        /// </summary>
        private bool Camera_Files_Footers(byte[] f)
        {
            int i = 0;

            // For a 512-byte buffer and a 4-byte footer, starts 20 to 508 are tried. Byte 0 is
            // compared again inside the loop, which does not change the result.
            for (i = 20; i <= (buffer.Length - f.Length); i++)
            {
                if (f[0] == buffer[i])
                {
                    bool isFooterMatched = true;
                    for (int j = 0; j < f.Length; j++)
                    {
                        if (f[j] != buffer[i + j])
                        {
                            isFooterMatched = false;
                            break;
                        }
                    }
                    if (isFooterMatched)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool Compare_Header(byte[] header, int offset)
        {
            // Header byte k is compared with buffer[offset + k]. For offset 4 and a 3-byte header,
            // buffer[5] and buffer[6] are checked here, since the caller already tested buffer[4].
            for (int i = 1; i < header.Length; i++)
            {
                if (header[i] != buffer[i + offset])
                {
                    return false;
                }
            }
            return true;
        }

        private bool Check_Office_2007_Files()
        {
            // Byte k is compared with buffer[30 + k], and the first mismatch returns false.
            for (int i = 0; i < office2007Bytes.Length; i++)
            {
                if (office2007Bytes[i] != buffer[i + 30])
                {
                    return false;
                }
            }
            return true;
        }

        private void Save_Record(HeadersStorageManager obj, long sectorcount)
        {
            try
            {
                // RawImage tests the open file (previousFileIndex), not the new header in obj.
                bool isRawImage = RawImage();
                if (!isRawImage)//raw image saved when header found other than this raw image footer and index will remain the same.
                {
                    // Closes the open file with its record ending at sectorcount - 1, then opens
                    // obj starting at sectorcount, and sets isFooterFound from obj's footer.
                    SaveImageRecord(sectorcount);
                    SetNextRecord(obj, sectorcount);
                    if (obj.footer != null)
                    {
                        isFooterFound = true;
                    }
                    else
                    {
                        isFooterFound = false;
                    }
                }
                else if (isRawImage)
                {
                    // A header at jpgIndex found while a camera-type file is open is ignored: that
                    // file stays open and no state changes.
                    if (obj.index != jpgIndex)
                    {
                        SaveImageRecord(sectorcount);
                        SetNextRecord(obj, sectorcount);
                        if (obj.footer != null)
                        {
                            isFooterFound = true;
                        }
                        else
                        {
                            isFooterFound = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (RecoveryWizard.exception_flag)
                    MessageBox.Show("Exception occured: " + ex);
            }
        }

        /// <summary>
        /// Same closing and opening rules as Save_Record, but isFooterFound is not changed.
        /// </summary>
        private void Save_Image_Record(HeadersStorageManager obj, long sectorcount)
        {
            try
            {
                bool isRawImage = RawImage();
                if (!isRawImage)//raw image saved when header found other than this raw image footer and index will remain the same.
                {
                    SaveImageRecord(sectorcount);
                    SetNextRecord(obj, sectorcount);
                }
                else if (isRawImage)
                {
                    if (obj.index != jpgIndex)
                    {
                        SaveImageRecord(sectorcount);
                        SetNextRecord(obj, sectorcount);
                    }
                }
            }
            catch (Exception ex)
            {
                if (RecoveryWizard.exception_flag)
                    MessageBox.Show("Exception occured: " + ex);
            }
        }

        /// <summary>
        /// True when the open file's index appears in any of the three camera lists. Save_Record
        /// and Save_Image_Record use this to keep a camera file open across a JPEG header.
        /// </summary>
        public bool RawImage()
        {
            for (int i = 0; i < cameraPicsIndexesArray1.Length; i++)
            {
                if (previousFileIndex == cameraPicsIndexesArray1[i])
                {
                    return true;
                }
            }
            for (int i = 0; i < cameraPicsIndexesArray2.Length; i++)
            {
                if (previousFileIndex == cameraPicsIndexesArray2[i])
                {
                    return true;
                }
            }
            for (int i = 0; i < otherCameraPicsIndexesArray.Length; i++)
            {
                if (previousFileIndex == otherCameraPicsIndexesArray[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Call after the last sector. The record ends at sectorCount - 1, so if the last sector
        /// read is 999, passing 1000 ends the record at 999. Nothing is saved if no header was ever
        /// found.
        /// </summary>
        public void SaveLastRecord(long sectorCount)
        {
            try
            {
                if (isHeaderFound)
                    SaveImageRecord(sectorCount);
            }
            catch (Exception ex)
            {
                if (RecoveryWizard.exception_flag)
                    MessageBox.Show("Exception occured: " + ex);
            }
        }

        /// <summary>
        /// The record covers startingSector through endSector - 1. For example, a header at sector
        /// 100 followed by the next header at 250 gives 100 to 249. A type not in
        /// Selected_File_Types_List is dropped without a record, but the caller still moves on to
        /// the next file.
        /// </summary>
        public void SaveImageRecord(long endSector)
        {
            if (RecoveryWizard.Selected_File_Types_List.Contains(previousFileIndex))
            {
                ScannedResultsManager file = new ScannedResultsManager(previousFileIndex, previousFileExtension, startingSector, endSector - 1);
                file.Add(file);
                files_counter++;
            }
        }

        /// <summary>
        /// Opens the next file only. It does not change isHeaderFound or isFooterFound, which the
        /// callers set themselves.
        /// </summary>
        public void SetNextRecord(HeadersStorageManager obj, long sectorCount)
        {
            startingSector = sectorCount;
            previousFileExtension = obj.extension;
            previousFileIndex = obj.index;
        }



    }
}
