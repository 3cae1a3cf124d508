/*
 * Holds one file-type signature record (index, offset, extension, description, header and footer
 * bytes, software) and loads lists of these records from two stores. One store is a
 * BinaryFormatter-serialized sorted dictionary named by frmBrowser.HeadersFile; the other is a
 * text file of encoded lines named by RecoveryWizard.header_storage_manager_file. Neither loader
 * reads the struct's own fields, so any instance, even a default one, can call them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GallaLor.FileHeaders
{
	/// <summary>
	/// [Serializable] is needed because LoadHeaders restores whole SortedDictionary values of this
	/// struct through BinaryFormatter.
	/// </summary>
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

		public HeadersStorageManager(int index, int offset, string extension, char[] description, byte[] header, byte[] footer, char[] software)
		{
			this.index = index;
			this.offset = offset;
			this.extension = extension;
			this.description = description;
			this.header = header;
			this.footer = footer;
			this.software = software;
		}

		/// <summary>
		/// Replaces the empty dictionary with the deserialized one. A missing file or a
		/// deserialization error reaches the caller, and the finally block still closes the stream.
		/// </summary>
		public SortedDictionary<int, HeadersStorageManager> LoadHeaders()
		{
			SortedDictionary<int, HeadersStorageManager> result = new SortedDictionary<int, HeadersStorageManager>();

			BinaryFormatter binaryFormatter = new BinaryFormatter();

			FileStream fileStream = new FileStream(App.Imaging.frmBrowser.HeadersFile, FileMode.Open, FileAccess.Read);

			try
			{
				result = (SortedDictionary<int, HeadersStorageManager>)binaryFormatter.Deserialize(fileStream);
			}
			finally
			{
				fileStream.Close();
			}

			return result;
		}

		/// <summary>
		/// Reads the raw recovery wizard's header store, one Base64 line per type holding
		/// index~offset~ext~desc~header~footer with the bytes as space-separated decimals; an empty
		/// footer gives null.
		/// </summary>
		public List<HeadersStorageManager> Deserialize_Headers_Information()
		{
			List<HeadersStorageManager> result = new List<HeadersStorageManager>();

			RawRecoveryWizard.FileExtensionManager decoder = new RawRecoveryWizard.FileExtensionManager();

			StreamReader reader = new StreamReader(RawRecoveryWizard.RecoveryWizard.header_storage_manager_file);

			string line;
			try
			{
				while ((line = reader.ReadLine()) != null)
				{
					// Each line is decoded before splitting and must give at least six '~' fields,
					// or the indexing below throws.
					string[] components = decoder.HeaderDecoder(line).Split('~');
					// Field 4 is split on single spaces, so an empty header or a doubled space
					// gives an empty token that Convert.ToByte rejects with a FormatException.
					// Only field 5 maps empty to null, and software is always null for records
					// read here.
					result.Add(new HeadersStorageManager(Convert.ToInt32(components[0]), Convert.ToInt32(components[1]), components[2], components[3].ToCharArray(),
						Array.ConvertAll(components[4].Split(' '), Convert.ToByte), components[5] == string.Empty ? null : Array.ConvertAll(components[5].Split(' '), Convert.ToByte), null));
				}
			}
			finally
			{
				reader.Close();
			}

			return result;
		}
	}
}
