/*
 * Keeps recovered data in one temporary file behind a growing in-memory buffer, addressed by a
 * single logical offset that counts file bytes first and buffered bytes after them. Open resets
 * all static state and creates the file. Append copies each chunk into the buffer, records its
 * range as a Segment and writes the buffer to the file end once it passes its threshold.
 * FlushPending writes what remains, and Close deletes the file. ReadRange serves a range from the
 * file, the buffer or both, and Open must run before any other member because it creates the file,
 * buffer, segment list and preview loader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using App.Imaging2;
using Carving;

namespace App.Imaging
{
    /// <summary>
    /// temporary file that keeps the raw recovered data
    /// </summary>
    internal class TempStore
    {
        /// <summary>
        /// Number of bytes in body not yet written to the file; body itself can be longer.
        /// </summary>
        static int pos = 0;
        static byte[] body = null;
        /// <summary>
        /// Initial buffer size and the fill level past which Append writes to the file (8 MiB).
        /// </summary>
        static int lbuffer = 8388608;
        static string tempPath = "tempstore.tmp";

        static bool isinit = false;

        public static FileStream StoreFile;

        public static List<Segment> Segments;

        static string path;

        static PreviewLoader previewLoader;
        public static bool isReading = false;

        /// <summary>
        /// temporary file initialize
        /// </summary>
        public static void Open()
        {

            Close();

            isinit = false;

            previewLoader = new PreviewLoader();
            body = new byte[lbuffer];
            pos = 0;
            Segments = new List<Segment>();
            path = Path.GetTempPath() + "//" + tempPath;
            StoreFile = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        }

        /// <summary>
        /// close file descriptor of temporary file
        /// </summary>
        public static void Close()
        {
            if (StoreFile != null)
            {
                StoreFile.Flush();
                StoreFile.Close();
                StoreFile.Dispose();
                StoreFile = null;

                // The file is deleted only when one is open; calling Close with nothing open does
                // nothing.
                File.Delete(path);
            }
        }

        /// <summary>
        /// write the pending buffer to the end of the temporary file
        /// </summary>
        /// <param name="data"></param>
        public static void WriteBuffer(byte[] data)
        {
            try
            {
                StoreFile.Position = StoreFile.Length;
                // Writes only the first pos bytes of the given array, then replaces body with a
                // fresh buffer of the base size, so a buffer that Append enlarged shrinks back; if
                // the write throws, pos and body are kept.
                StoreFile.Write(data, 0, pos);
                pos = 0;
                body = new byte[lbuffer];

            }
            catch (Exception e)
            {
                ErrorReporter.ShowException(e);
            }

        }
        /// <summary>
        /// read raw data from temporary file
        /// </summary>
        /// <param name="srcPos"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] ReadRange(int srcPos, int count)
        {
            byte[] result = new byte[count];

            isReading = true;

            if (isReading)
            {
                try
                {
                    // Case 1: the range ends inside the file. The returned array is not count long
                    // here: it holds lbuffer bytes when that many follow srcPos in the file, else
                    // the rest of the file.
                    if (srcPos + count < StoreFile.Length)
                    {
                        if (srcPos + lbuffer < StoreFile.Length)
                            result = new byte[lbuffer];
                        else result = new byte[(int)StoreFile.Length - srcPos];

                        StoreFile.Position = srcPos;
                        StoreFile.Read(result, 0, result.Length);
                    }
                    else
                    {
                        // Case 2: the range reaches past the file end. Example: file length 1000,
                        // pos 300, srcPos 950 and count 200 read 50 bytes from the file, then copy
                        // body[0..150) into result[50..200); if the remainder exceeds the pending
                        // bytes, it stays zero.
                        int bcount;
                        if (srcPos < StoreFile.Length)
                        {
                            bcount = (int)StoreFile.Length - srcPos;

                            StoreFile.Position = srcPos;
                            StoreFile.Read(result, 0, bcount);

                            int count1 = count - bcount;
                            if (count1 <= pos)
                                Buffer.BlockCopy(body, 0, result, bcount, count1);
                        }
                        else
                        {
                            // Case 3: the range starts at or after the file end, so bcount becomes
                            // an offset into body.
                            bcount = srcPos - (int)StoreFile.Length;

                            if (bcount + count < body.Length)
                                Buffer.BlockCopy(body, bcount, result, 0, result.Length);

                        }

                    }

                }
                catch (Exception e)
                {
                    // On failure the error is reported and whatever was already read is returned;
                    // unread bytes stay zero.
                    ErrorReporter.ShowException(e);
                }
                finally
                {
                    isReading = false;
                }


            }


            return result;


        }

        /// <summary>
        /// read image data from temporary file
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<Image> LoadThumbnails(int start, int count)
        {
            return previewLoader.LoadImages(start, count);
        }

        /// <summary>
        /// get area count of raw data between specified index
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int SumSegmentLengths(int start, ref int count)
        {
            int result = 0;

            // When start + count reaches the list end, count is cut back through the ref parameter
            // to the segments that exist, e.g. 10 segments, start 8 and count 5 give count 2 and
            // the sum of segments 8 and 9.
            if (start + count < Segments.Count)
            {
                for (int i = start; i < start + count; i++)
                    result += Segments[i].End - Segments[i].Start;
            }
            else
            {
                count = Segments.Count - start;

                for (int i = start; i < start + count; i++)
                    result += Segments[i].End - Segments[i].Start;
            }

            return result;

        }

        public static void Append(byte[] data)
        {
            // Offsets are logical, file length plus pending bytes: with file length 16,777,216 and
            // pos 100, appending 50 bytes records the segment from 16,777,316 to 16,777,366.
            int start = pos + (int)StoreFile.Length;

            // The buffer grows to fit, so a chunk larger than the buffer is still stored whole.
            if (data.Length + pos > body.Length)
                Array.Resize(ref body, body.Length + data.Length);

            Buffer.BlockCopy(data, 0, body, pos, data.Length);
            pos += data.Length;

            int end = pos + (int)StoreFile.Length;

            Segment keeper = new Segment(start, end, true);
            Segments.Add(keeper);

            // Buffering continues until pos strictly exceeds lbuffer; only then is everything
            // pending written out.
            if (pos > lbuffer)
                WriteBuffer(body);

        }

        public static void FlushPending()
        {
            WriteBuffer(body);
        }

        /// <summary>
        /// Adds a zero-length range at the current end without storing any data; SumSegmentLengths
        /// counts it as zero.
        /// </summary>
        public static void AppendEmptySegment()
        {
            int start = pos + (int)StoreFile.Length;
            Segment keeper = new Segment(start, start, false);
            Segments.Add(keeper);
        }
    }

    /// <summary>
    /// Start and End are logical offsets with End exclusive, so End - Start is the byte count;
    /// InBuffer is true for segments made by Append and false for empty ones.
    /// </summary>
    internal class Segment
    {
        public int Start;
        public int End;
        public bool InBuffer;
        public Segment(int start, int end, bool inBuffer)
        {
            Start = start;
            End = end;
            InBuffer = inBuffer;
        }
    }
}
