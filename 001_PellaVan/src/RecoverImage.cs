/*
 * Reads an image file that stores a drive's sectors as blocks listed in a lookup table, some of
 * them GZip-compressed, and returns sector ranges as if reading the source drive. OpenFile must
 * run first: it parses the header at the start of the file, reads the source drive and partition
 * records from sector 1, and loads the lookup table into a sorted list. ReadBlock then matches
 * each requested sector to a table entry. It fetches that block through GetData, which
 * decompresses when the header and the entry say so, and copies the needed part into a zero-filled
 * result. Dispose releases the sector reader and empties the table.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using GeekInitiate;

namespace PellaVan
{
	public class RecoverImage
	{
		/// <summary>
		/// Created by OpenFile; every later read goes through it.
		/// </summary>
		private SectorReader _objSectorReader;
		private enum ReadMode {ReadFullBlock=0,AreaWithinBlock};
		public GetFullDriveInfoForFile ImageInfo;
		/// <summary>
		/// Header parsed from the start of the file. It gives the source's starting sector and
		/// sector count, the lookup table's location and size, and the image-wide compression flag.
		/// </summary>
		private ImageFileStr _objImageFileStr;
		/// <summary>
		/// Scratch entry shared by two methods. GetLookupTable passes it as the template for the
		/// entry type, and ReadBlock overwrites it with each entry it examines.
		/// </summary>
		private CompressFileInformation _tempCompressFileInformation;
		private bool _alreadyDisposed;
		private string _openFilePath;

		public string OpenFilePath
		{
			get {return _openFilePath;}
			set {_openFilePath =value;}
		}

		/// <summary>
		/// The reader is disposed and the table cleared only on an explicit call, and any exception
		/// there is swallowed. The flag is set either way, so a second call does nothing.
		/// </summary>
		private void Dispose(bool explicitCall)
		{		
			if(!_alreadyDisposed)
			{
				if(explicitCall)
				{
					try 
					{
						_objSectorReader.Dispose();
						_compressImageInfo.Clear();
					}
					catch
					{
					}
				}		
			}
			_alreadyDisposed =true;
		}

		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Splits the sector-1 buffer. The first Marshal.SizeOf(SourceDriveInfo) bytes become the
		/// source drive record, and all remaining bytes go to GetLogicalDrive as partition records.
		/// </summary>
		private GetFullDriveInfoForFile GetFullDriveInfoForFile(byte[] buffer)
		{
			GetFullDriveInfoForFile objGetFullDriveInfoForFile=new GetFullDriveInfoForFile();
			byte[] sourceDriveInfoArray;
			int sourceDriveInfoSize;
			
			sourceDriveInfoSize = Marshal.SizeOf(typeof(SourceDriveInfo));
			sourceDriveInfoArray = new byte[sourceDriveInfoSize];
			Buffer.BlockCopy(buffer,0,sourceDriveInfoArray,0,sourceDriveInfoSize);	
			object tempSourceDriveInfo= new SourceDriveInfo();
			ByteArrayToStructure(sourceDriveInfoArray,ref tempSourceDriveInfo);
			objGetFullDriveInfoForFile.SaveDriveInfo = (SourceDriveInfo)tempSourceDriveInfo;	
		
			byte[] logicalDriveHeaderArray = new Byte[buffer.Length-sourceDriveInfoSize];
			Buffer.BlockCopy(buffer,sourceDriveInfoSize,logicalDriveHeaderArray,0,logicalDriveHeaderArray.Length);		
			objGetFullDriveInfoForFile.LogicalDrive = GetLogicalDrive(logicalDriveHeaderArray);		
			return objGetFullDriveInfoForFile;
		}	

		/// <summary>
		/// The target type comes from the runtime type of obj, so the caller passes a boxed
		/// instance of the wanted struct and gets the filled copy back through the ref.
		/// </summary>
		private static void ByteArrayToStructure(byte[] bytearray, ref object obj)
		{
			IntPtr pnt = Marshal.AllocHGlobal(bytearray.Length);
			Marshal.Copy(bytearray,0,pnt,bytearray.Length);
			obj = Marshal.PtrToStructure(pnt,obj.GetType());
			Marshal.FreeHGlobal(pnt);
		}

		/// <summary>
		/// This method get logical drive from given data which are retrived from
		/// image file. The data var obj will be loaded fully and return as logical drive.
		/// </summary>		
		private static PartitionInfo[] GetLogicalDrive(byte[] driveArray)
		{
			int objSize = Marshal.SizeOf(typeof(PartitionInfo));
			// Integer division drops trailing bytes that cannot fill a whole record; for example,
			// 100 bytes with 32-byte records give 3 entries.
			PartitionInfo[] tempPartitionInfo= new PartitionInfo[driveArray.Length/objSize];

			// One unmanaged buffer is reused for every record.
			IntPtr ptr= Marshal.AllocHGlobal(objSize); 
			byte[] temp = new byte[objSize];
			object driveObj = new PartitionInfo();
			for(int index=0;index < tempPartitionInfo.Length;index++)
			{
				Buffer.BlockCopy(driveArray,index*objSize,temp,0,objSize);		
				Marshal.Copy(temp,0,ptr,temp.Length);
				tempPartitionInfo[index]=(PartitionInfo)Marshal.PtrToStructure(ptr,driveObj.GetType());
			}
			return tempPartitionInfo;
		}

		private static ImageFileStr ByteArrayToStructure(byte[] bytearray)
		{
			object anyObject= new ImageFileStr();
			IntPtr pnt = Marshal.AllocHGlobal(bytearray.Length);
			Marshal.Copy(bytearray,0,pnt,bytearray.Length);
			anyObject = Marshal.PtrToStructure(pnt,anyObject.GetType());
			Marshal.FreeHGlobal(pnt);		
			return (ImageFileStr)anyObject;
		}

		/// <summary>
		/// Splits records the same way as GetLogicalDrive, but for any struct type given by a
		/// template instance, and returns boxed values in an ArrayList.
		/// </summary>
		private static ArrayList GetArrayListofGivenObject(byte[] driveArray,Object tempObject)
		{
			ArrayList arrlst = new ArrayList();
			int objSize = Marshal.SizeOf(tempObject);			 
			IntPtr ptr= Marshal.AllocHGlobal(objSize);
			byte[] temp = new byte[objSize];
			for(int index=0;index <driveArray.Length/objSize;index++)
			{
				Buffer.BlockCopy(driveArray,index*objSize,temp,0,objSize);		
				Marshal.Copy(temp,0,ptr,temp.Length);
				arrlst.Add(Marshal.PtrToStructure(ptr,tempObject.GetType()));			
			}	
			return arrlst;
		}

		private void GetLookupTable()
		{
			// The table is stored compressed, so it always passes through Decompress before being
			// split into entries.
			_compressImageInfo = PerformCloning.GetSortedArrayListofGivenObject(Decompress(_objSectorReader.ReadSector(_objImageFileStr.LookupTableLocation,_objImageFileStr.LookupTableSize)),_tempCompressFileInformation);
		}
		
		/// <summary>
		/// Any failure while opening or parsing returns false instead of throwing. The reader and
		/// OpenFilePath keep whatever was set before the failure.
		/// </summary>
		public bool OpenFile(string filePath)
		{			
			try
			{
				_objSectorReader  = new SectorReader(filePath);
				OpenFilePath = filePath;
				// The parsed header is also stored in PerformCloning.ObjImageFileStr.
				_objImageFileStr = PerformCloning.ObjImageFileStr = ByteArrayToStructure(_objSectorReader.ReadSector(0,512));
				byte[] tmpBuffer = _objSectorReader.ReadSector(1,_objImageFileStr.SourceStructSize);
				ImageInfo = GetFullDriveInfoForFile(tmpBuffer);
				try
				{
					GetLookupTable();
				}
				catch { return false; }
				return true;
			}
			catch
			{						
				return false;
			}
		}

		/// <summary>
		/// This method will read the block from the formerly opened image file.
		/// </summary>
		/// <param name="sectorNumber">Sector to read.</param>
		/// <param name="numberOfSector">Total number of sector you want to read.</param>
		/// <returns>Buffer which contain read Block</returns>
		public byte[] ReadBlock(long sectorNumber,uint numberOfSector)
		{			
			// The count returned by the other overload is discarded, so a failed read shows up
			// here only as a buffer of zeros.
			byte[] buffer= null;
			ReadBlock(sectorNumber,numberOfSector,ref buffer);  
			return buffer;
		}

		/// <summary>
		/// On success it returns the number of sectors advanced. On any exception it returns a
		/// fresh zeroed buffer and numberOfSector*512, which is a byte count.
		/// </summary>
		public int ReadBlock(long sectorNumber,uint numberOfSector, ref byte[] buffer)
		{
			sectorNumber = _objImageFileStr.SourceStartingSector+sectorNumber;	// Since from user side Sector number start from 0.
			
			bool IsDataInsertedInBuffer=false;
			// Sectors are 512 bytes throughout. The new array is zero-filled, so sectors that
			// match no entry read as zeros.
			buffer = new byte[numberOfSector * 512];
			uint tempSectorNumber = 0;
			
			ReadMode mode = ReadMode.ReadFullBlock;
			uint sectorPending = 0;

			int comressDataIndex=-1;
			bool firstTime = false;

			try
			{
				while(tempSectorNumber < numberOfSector)
				{
					firstTime = (tempSectorNumber ==0);
					// Fast path, taken when the absolute sector is itself a key in the table.
					if(_compressImageInfo.Contains(sectorNumber+tempSectorNumber))
					{
						comressDataIndex = _compressImageInfo.IndexOfKey(sectorNumber+tempSectorNumber);
						_tempCompressFileInformation=(CompressFileInformation)_compressImageInfo.GetByIndex(comressDataIndex);
						// Single-sector entry: the block is copied whole and the loop advances by
						// one.
						if(_tempCompressFileInformation.NumberOfSector==1)
						{
							byte[] tempBuffer;
							tempBuffer = GetData((uint)_tempCompressFileInformation.NumberOfSector,comressDataIndex);					
							sectorPending = 1;					
							Buffer.BlockCopy(tempBuffer,0,buffer,(int)tempSectorNumber*512,(int)sectorPending*512);
						}
						else if(sectorNumber+tempSectorNumber>=_tempCompressFileInformation.SectorNumber && sectorNumber+tempSectorNumber <= _tempCompressFileInformation.SectorNumber + _tempCompressFileInformation.NumberOfSector)
						{
							byte[] tempBuffer;
							tempBuffer = GetData((uint)_tempCompressFileInformation.NumberOfSector,comressDataIndex);
							// Offset, in sectors, of the wanted sector inside the entry's block.
							long startIndex = sectorNumber+tempSectorNumber - _tempCompressFileInformation.SectorNumber;
							if(startIndex != 0)
								mode=ReadMode.AreaWithinBlock;

							// Once mode is set to AreaWithinBlock it stays set for the rest of the
							// call. After the first pass, this branch takes the remaining request,
							// capped to the block length minus startIndex once it reaches the
							// block length.
							if(mode== ReadMode.AreaWithinBlock && !firstTime)
							{
								sectorPending = numberOfSector -  tempSectorNumber;
								if(sectorPending >= _tempCompressFileInformation.NumberOfSector)
									sectorPending = (uint)(_tempCompressFileInformation.NumberOfSector - startIndex);
							}
							else
							{
								// Example: a block at sector 100 holds 8 sectors, and a 10-sector
								// request starts at absolute sector 103. Then startIndex is 3, and
								// 3+10-0=13 is at least 8, so sectorPending is 5. Bytes 1536 to
								// 4095 of the block fill buffer bytes 0 to 2559, and the next pass
								// starts at sector 108. A 2-sector request gives 3+2 < 8, so
								// sectorPending is 2.
								if((startIndex + numberOfSector - tempSectorNumber) >= _tempCompressFileInformation.NumberOfSector)
									sectorPending = (uint)(_tempCompressFileInformation.NumberOfSector - startIndex);
								else
									sectorPending = numberOfSector -  tempSectorNumber;									
							}
							Buffer.BlockCopy(tempBuffer,(int)startIndex*512,buffer,(int)tempSectorNumber*512,(int)sectorPending*512);
						}
					}// Present in Lookup table
					else
					{	
						// Slow path for sectors inside the source range: a linear scan for the
						// entry whose range covers the sector, with the upper bound exclusive.
						if((sectorNumber+tempSectorNumber) < (_objImageFileStr.SourceStartingSector+ _objImageFileStr.SourceTotalSector))
						{
							for(int lookupTableIndex = 0 ; lookupTableIndex < _compressImageInfo.Count ; lookupTableIndex++)
							{
								_tempCompressFileInformation = (CompressFileInformation)_compressImageInfo.GetByIndex(lookupTableIndex);
								if(sectorNumber+tempSectorNumber>=_tempCompressFileInformation.SectorNumber && sectorNumber+tempSectorNumber < _tempCompressFileInformation.SectorNumber + _tempCompressFileInformation.NumberOfSector)
								{
									byte[] tempBuffer;
									tempBuffer = GetData((uint)_tempCompressFileInformation.NumberOfSector,lookupTableIndex);
									long startIndex = sectorNumber+tempSectorNumber - _tempCompressFileInformation.SectorNumber;
									if(startIndex != 0)
										mode=ReadMode.AreaWithinBlock;
									if(mode== ReadMode.AreaWithinBlock && !firstTime)
									{
										sectorPending = numberOfSector -  tempSectorNumber;
										if(sectorPending >= _tempCompressFileInformation.NumberOfSector)
											sectorPending = (uint)(_tempCompressFileInformation.NumberOfSector - startIndex);
									}
									else
									{
										if((startIndex + numberOfSector - tempSectorNumber) >= _tempCompressFileInformation.NumberOfSector)
											sectorPending = (uint)(_tempCompressFileInformation.NumberOfSector - startIndex);
										else
											sectorPending = numberOfSector -  tempSectorNumber;									
									}
									Buffer.BlockCopy(tempBuffer,(int)startIndex*512,buffer,(int)tempSectorNumber*512,(int)sectorPending*512);
									IsDataInsertedInBuffer=true;
									break;
								}
							}
							// When no entry was copied, one sector is skipped and left zero.
							if(!IsDataInsertedInBuffer)
								sectorPending = 1;
						}
						else
							sectorPending = 1;

					}	// No in Lookup table
					tempSectorNumber +=sectorPending;
					
				} // Loop End
			}
			catch 
			{
				buffer = null;
				buffer = new byte[numberOfSector * 512];
				return (int)numberOfSector*512;
			}
			return (int)tempSectorNumber;
		}

		/// <summary>
		/// For an uncompressed image, numberofSector sets the read length. For a compressed image,
		/// the entry's own BufferSize is read and then decompressed only if the entry's IsCompress
		/// flag is set.
		/// </summary>
		private byte[] GetData(uint numberofSector, int compressDataIndex)
		{	
			CompressFileInformation compressFileInformation = (CompressFileInformation)_compressImageInfo.GetByIndex(compressDataIndex);
			byte[] buffer=null;
			
			if(_objImageFileStr.isCompress)
			{
				if(!compressFileInformation.IsCompress)
				{
					buffer = _objSectorReader.ReadSector(compressFileInformation.LocationInfile,compressFileInformation.BufferSize);
				}
				else
				{
					buffer = Decompress(_objSectorReader.ReadSector(compressFileInformation.LocationInfile,compressFileInformation.BufferSize));
				}
			}
			else
			{
				buffer = _objSectorReader.ReadSector(compressFileInformation.LocationInfile,numberofSector);
			}
			return buffer;
		}

		/// <summary>
		/// The input starts with a 4-byte decompressed length in the platform's byte order,
		/// followed by a GZip stream. The output is exactly that many bytes and any further
		/// decompressed data is ignored. A negative length or a stream that ends early throws, and
		/// a length of zero returns an empty array.
		/// </summary>
		private byte[] Decompress(byte[] gzBuffer) 
		{ 
			MemoryStream memInput= new MemoryStream(); 
			int dataLength = BitConverter.ToInt32(gzBuffer, 0); 		
			if(dataLength < 0)
				throw new InvalidDataException("Invalid decompressed data length.");
			memInput.Write(gzBuffer, 4, gzBuffer.Length - 4); 
			memInput.Position = 0; 
			GZipStream gzip = new GZipStream(memInput, CompressionMode.Decompress); 
			MemoryStream memOutput = new MemoryStream();
			byte[] chunk = new byte[81920];
			int remaining = dataLength;
			while(remaining > 0)
			{
				// Each read is capped at the bytes still owed, so nothing past the stated length
				// is taken.
				int read = gzip.Read(chunk, 0, Math.Min(chunk.Length, remaining));
				if(read == 0)
					break;
				memOutput.Write(chunk, 0, read);
				remaining -= read;
			}
			if(remaining > 0)
				throw new InvalidDataException("Compressed data is shorter than its stated length.");
			return memOutput.ToArray(); 
		} 

		/// <summary>
		/// Lookup table kept in key order. ReadBlock uses it both by key (Contains, IndexOfKey) and
		/// by position (GetByIndex), and Dispose clears it.
		/// </summary>
		private SortedList _compressImageInfo = new SortedList();		
	}
}
