using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GallaLor.FileHeaders
{
	[Serializable]
	public struct HeadersStorageManager
	{
		public int index;

		public int offset;

		public string extension;

		public char[] description;

		public byte[] header;

		public byte[] footer;

		public char[] software;

		public SortedDictionary<int, HeadersStorageManager> LoadHeaders()
		{
			SortedDictionary<int, HeadersStorageManager> result = new SortedDictionary<int, HeadersStorageManager>();

			BinaryFormatter binaryFormatter = new BinaryFormatter();

			FileStream fileStream = new FileStream(App.Imaging.frmBrowser.string_3, FileMode.Open, FileAccess.Read);

			result = (SortedDictionary<int, HeadersStorageManager>)binaryFormatter.Deserialize(fileStream);

			fileStream.Close();

			return result;
		}
	}
}
