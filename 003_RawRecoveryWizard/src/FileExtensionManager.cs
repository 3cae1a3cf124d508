/*
 * Keeps the list of file-type header records in step with user edits and writes it to the header
 * store. Each public add, edit or delete reads the whole list through HeadersStorageManager,
 * changes it in memory and saves it back through Serialize_Basic_Header_Info, so every change
 * rewrites the store in full. Basic_File_Types_Serialization builds the first list from a
 * tilde-separated text file instead. Headers typed by the user are hexadecimal, the stored form
 * holds decimal byte values, and every stored line is Base64 of its UTF-8 text, which
 * HeaderDecoder turns back.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
using GallaLor.FileHeaders;
namespace RawRecoveryWizard
{
    public  class FileExtensionManager
    {
        private BinaryFormatter binary_formatter_writer;
        /****************** ADD FILE HEADER MANUALLY BY USER ***********************************/
        public void Add_User_Custom_Header(string offset,string ext,string desc,string header)
       
        {      
           
         HeadersStorageManager new_obj_=new HeadersStorageManager();
            List<HeadersStorageManager> file_types_collection=
                new_obj_.Deserialize_Headers_Information();
            // The new index is the current count, one past the last index, as Delete renumbers
            // the entries after the one it removes.
            HeadersStorageManager add_new_object = new HeadersStorageManager(file_types_collection.Count,Convert.ToInt32(offset),
                ext, desc.ToCharArray(),Convert_Hex_To_Int(header),null,null);
            // Convert.ToInt32 above throws on offset text that is not a decimal integer, so a bad
            // entry stops the add before the store is written; inserting at Count appends, keeping
            // list position equal to index.
            file_types_collection.Insert(file_types_collection.Count, add_new_object);
            Serialize_Basic_Header_Info(file_types_collection);
        }

        public void Edit_User_Custom_Header(HeadersStorageManager edit_obj, string offset, string ext, string des, string header)
        {
            HeadersStorageManager new_obj_=new HeadersStorageManager();
            List<HeadersStorageManager> file_types_collection =
               new_obj_.Deserialize_Headers_Information();
            // Entries are matched by their index field, not by reference; if no entry matches,
            // nothing is written.
            for (int i = 0; i < file_types_collection.Count; i++)
            {
                new_obj_ = file_types_collection[i];
                if (new_obj_.index == edit_obj.index)
                {
                   
                    // The edited entry keeps its place, so its position stays its index.
                    file_types_collection[i] = new HeadersStorageManager(edit_obj.index,Convert.ToInt32(offset),
                        ext, des.ToCharArray(), Convert_Hex_To_Int(header), null, null);
                    Serialize_Basic_Header_Info(file_types_collection);
                    break;
                }
            }
        }

        public void Delete_User_Custom_Header(HeadersStorageManager delete_obj)
        {
            try
            {
                HeadersStorageManager new_obj_=new HeadersStorageManager();
                List<HeadersStorageManager> file_types_collection =
               new_obj_.Deserialize_Headers_Information();
                for (int i = 0; i < file_types_collection.Count; i++)
                {
                    HeadersStorageManager new_obj = file_types_collection[i];
                    if (new_obj.index == delete_obj.index)
                    {
                        file_types_collection.Remove(new_obj);
                        // The entries after it move up one place and take their new position as index.
                        for (int k = i; k < file_types_collection.Count; k++)
                        {
                            // For example, deleting index 1 from entries 0, 1, 2, 3 leaves three
                            // entries whose indexes are rewritten to 0, 1, 2.
                            new_obj = file_types_collection[k];
                            new_obj.index = k;
                            file_types_collection[k] = new_obj;
                        }
                        Serialize_Basic_Header_Info(file_types_collection);
                        break;
                    }
                                       
                }
            }
            catch (Exception ex) {
                 // The stack trace is shown only when exception_flag is set; the exception is
                 // rethrown either way, so the caller sees the failure.
                 if (RecoveryWizard.exception_flag)
                {
                    MessageBox.Show(ex.StackTrace);
                    
                }            
                throw;
            }
        }

        /// <summary>
        /// Each space-separated token is read as base 16, so "FF D8" gives {255, 216}; a token
        /// above FF is cut to its low byte by the cast, and an empty token from a doubled or
        /// trailing space makes Convert.ToInt32 throw.
        /// </summary>
        private byte[] Convert_Hex_To_Int(string hexadecimal_header)
        {
           //Convert space-separated hexadecimal values to bytes
            byte[] bytes = new byte[hexadecimal_header.Split(' ').Length];
            for (int i = 0; i<bytes.Length; i++)
            {
                bytes[i] = (byte)Convert.ToInt32(hexadecimal_header.Split(' ')[i], 16); ;
            }
            return bytes;
        }

        public void Basic_File_Types_Serialization()
        {
            /*this funtion reads from original header text file and serializes into binary*/
            /*this function only first time when running upgraded version*/

            List<HeadersStorageManager> file_types = new List<HeadersStorageManager>();
            // Each line is index~offset~extension~description~header~footer, with header and
            // footer as space-separated decimal byte values; a line with fewer than six fields
            // throws IndexOutOfRangeException.
            TextReader in_file_text_reader = new StreamReader(RecoveryWizard.original_headers_file);
            // The loop ends only through the break below, when ReadLine returns null at the end of
            // the file.
            while (in_file_text_reader != null)
            {
                string an_input_line = in_file_text_reader.ReadLine();
                if (an_input_line != null)
                {
                    string[] components = an_input_line.Split(new Char[] { '~' });
                    HeadersStorageManager obj = new HeadersStorageManager(Convert.ToInt32(components[0]),
                        Convert.ToInt32(components[1]), components[2], components[3].ToCharArray(),
                        Header_String_To_Byte_Array(components[4]), Header_String_To_Byte_Array(components[5]), null);
                        file_types.Add(obj);
                }
                if (an_input_line == null)
                {
                    break;
                }
               
            }
            
            try
            {
                Serialize_Basic_Header_Info(file_types);
            }
            catch (Exception)
            {
                // The save has shown why the store could not be written; nothing was saved.
                return;
            }

            MessageBox.Show("Information saved in class");
        }

        /// <summary>
        /// Parses decimal byte values, so "255 216" gives {255, 216}; an empty string yields null,
        /// which is how a missing header or footer is kept, and a value above 255 makes
        /// Convert.ToByte throw OverflowException.
        /// </summary>
        private byte[] Header_String_To_Byte_Array(string byte_array_string)
        {
            if (byte_array_string == string.Empty || byte_array_string==null)
                return null;

            string[] parts = byte_array_string.Split(new char[] { ' ' });
            byte[] temp=new byte[parts.Length];
            for (int index = 0; index < parts.Length; index++)
            {
                temp[index] = Convert.ToByte(parts[index]); 
            }

            return temp;
        }

        /// <summary>
        /// Writes the list in the order given, one line per entry: index, offset, extension,
        /// description, header and footer joined by tildes, with the whole line Base64-encoded so
        /// the file holds no readable tildes.
        /// </summary>
        private void Serialize_Basic_Header_Info(List<HeadersStorageManager> obj)
        {
            string encoder_boundary="~";
            string temp_file = RecoveryWizard.header_storage_manager_file + ".tmp";

            try
            {
                // The list is written beside the store first and then takes its place, so a write
                // that fails partway leaves the store as it was.
                using (StreamWriter out_file_text_writer = new StreamWriter(temp_file))
                {
                    string temp = "";
                    for (int i = 0; i < obj.Count; i++)
                    {

                        temp = obj[i].index + encoder_boundary + obj[i].offset + encoder_boundary + obj[i].extension + encoder_boundary 
                            + new string(obj[i].description) + encoder_boundary + ConvertArrayToString(obj[i].header) + encoder_boundary 
                            + ConvertArrayToString(obj[i].footer);
                        string line = HeaderEncoder(temp);
                        out_file_text_writer.WriteLine(line);
                    }

                    out_file_text_writer.Flush();
                }
                // File.Replace needs the target to exist already, so the first save moves the
                // temporary file into place instead.
                if (File.Exists(RecoveryWizard.header_storage_manager_file))
                    File.Replace(temp_file, RecoveryWizard.header_storage_manager_file, null);
                else
                    File.Move(temp_file, RecoveryWizard.header_storage_manager_file);
            }
            catch (Exception) {

                MessageBox.Show("File is in use or file does not exist");
                // The caller would otherwise go on as if the list were saved.
                throw;
            }
        }

        /// <summary>
        /// Joins bytes as decimal numbers with single spaces, so {255, 216} gives "255 216"; null
        /// and an empty array both give an empty string, which Header_String_To_Byte_Array reads
        /// back as null.
        /// </summary>
        public string ConvertArrayToString(byte[] array)
        {
            if (array != null)
            {
                string details = "";
                for (int k = 0; k < array.Length; k++)
                {
                    if (details != "")
                        details += " " + array[k];
                    else
                        details += array[k];
                }

                return details;
            }

            return "";
            
        }

        string HeaderEncoder(string encoderstring)
        {
         return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(encoderstring));
        }
        /// <summary>
        /// Reverses HeaderEncoder: the Base64 text becomes bytes, which are read as UTF-8; text
        /// that is not valid Base64 makes FromBase64String throw FormatException.
        /// </summary>
        public string HeaderDecoder(string decoderstring)
        {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();

                byte[] todecode_byte = Convert.FromBase64String(decoderstring);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                return new String(decoded_char);
        }

        public FileExtensionManager()
        {
        }
        

    }
    }
