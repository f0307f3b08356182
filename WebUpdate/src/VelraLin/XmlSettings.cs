/*
 * Saves objects as XML files and reads them back, with a second, encrypted format: the MAGIC bytes
 * followed by UTF-8 XML whose characters are each XORed with KEY. WriteToXmlFile asks
 * shouldEncrypt which format to write. ReadFromXmlFile first tries plain XML; if that fails and
 * the file is at least as long as MAGIC, it strips the prefix, decodes the rest through
 * ReadEncryptedFile and parses again. Failures are shown in message boxes and given to the caller
 * as null rather than thrown. KEY and MAGIC are public static fields shared by every call, so
 * changing them affects both writing and reading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace VelraLin
{
    public static class XmlSettings
    {
        public static int KEY = 316804819;
        public static byte[] MAGIC = System.Text.Encoding.UTF8.GetBytes("MTSXENC");

        /// <summary>
        /// Works on characters, not bytes: the data is decoded as UTF-8, each char is XORed with
        /// the key cut to 16 bits, and the result is encoded back to UTF-8.
        /// </summary>
        private static byte[] Encrypt(byte[] data, int key)
        {
            string str = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
            var sb1 = new StringBuilder(str);
            var sb2 = new StringBuilder(str.Length);
            for (int i = 0; i < str.Length; i++)
            {
                char c = sb1[i];
                c = (char)(c ^ key);
                sb2.Append(c);
            }
            return System.Text.Encoding.UTF8.GetBytes(sb2.ToString());
        }

        /// <summary>
        /// XOR undoes itself, so running Encrypt a second time restores the text; with key 3, 'A'
        /// (65) becomes 'B' (66), and 'B' becomes 'A' again.
        /// </summary>
        private static string Decrypt(byte[] data, int key)
        {
            data = Encrypt(data, key);
            return System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
        }

        /// <summary>
        /// Returns null when the leading bytes differ from MAGIC. The file must be at least
        /// MAGIC.Length bytes long, as ReadFromXmlFile checks before calling, or indexing past its
        /// end throws.
        /// </summary>
        public static string ReadEncryptedFile(string fileName, int KEY, byte[] MAGIC)
        {
            byte[] data = File.ReadAllBytes(fileName);
            for (int i = 0; i < MAGIC.Length; i++)
            {
                if (MAGIC[i] != data[i]) return null;
            }
            int len = data.Length - MAGIC.Length;
            byte[] data1 = new byte[len];
            Array.Copy(data, MAGIC.Length, data1, 0, len);
            return Decrypt(data1, KEY);
        }

        /// <summary>
        /// Returns false for every object, so WriteToXmlFile writes plain XML through the
        /// serializer branch.
        /// </summary>
        private static bool shouldEncrypt(object obj)
        {
            return false;
        }

        public static void WriteToXmlFile(string fileName, object obj)
        {
            // A null object writes nothing and leaves any existing file as it is.
            if (obj == null) return;

            bool toEncrypt = shouldEncrypt(obj);
            if (toEncrypt)
            {
                byte[] xmlData;
                WriteToXmlByteArray(out xmlData, obj);
                xmlData = Encrypt(xmlData, KEY);
                try
                {
                    byte[] data = new byte[MAGIC.Length + xmlData.Length];
                    MAGIC.CopyTo(data, 0);
                    xmlData.CopyTo(data, MAGIC.Length);
                    File.WriteAllBytes(fileName, data);
                }
                catch (SystemException ex)
                {
                    // A missing directory is reported by its path and any other write failure by
                    // the exception message; neither is rethrown.
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        MessageBox.Show("PathNotExist: " + Path.GetDirectoryName(fileName));
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                try
                {
                    using (var sw = new StreamWriter(fileName))
                    {
                        serializer.Serialize(sw, obj);
                        sw.Close();
                    }
                }
                catch (SystemException ex)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        MessageBox.Show("PathNotExist: " + Path.GetDirectoryName(fileName));
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        public static void WriteToXmlByteArray(out byte[] data, object obj)
        {
            data = null;
            if (obj == null) return;
            var serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
            var mem = new MemoryStream();
            // Closing the writer flushes it and also closes mem; ToArray still returns the bytes
            // of a closed MemoryStream.
            using (var sw = new StreamWriter(mem))
            {
                serializer.Serialize(sw, obj);
                sw.Close();
            }
            data = mem.ToArray();
            mem.Close();
        }

        /// <summary>
        /// Reads an object instance from an XML file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// 
        public static object ReadFromXmlFile(string fileName, Type t)
        {
            if (!System.IO.File.Exists(fileName)) return null;

            object obj;

            var serializer = new System.Xml.Serialization.XmlSerializer(t);
            // The reader is opened before the try, so a file that exists but cannot be opened
            // throws to the caller instead of being reported.
            var sr = new System.IO.StreamReader(fileName);
            try
            {
                obj = serializer.Deserialize(sr);
                sr.Close();
            }
            catch (Exception ex)
            {
                sr.Close();
                // Files shorter than MAGIC skip the encrypted attempt, which also keeps
                // ReadEncryptedFile from reading past the end.
                string strData = new FileInfo(fileName).Length < MAGIC.Length ? null : ReadEncryptedFile(fileName, KEY, MAGIC);
                if (strData == null)
                {
                    MessageBox.Show("Error on deserialization file " + fileName);
                    MessageBox.Show(ex.Message);
                    return null;
                }
                var sr2 = new StringReader(strData);
                try
                {
                    obj = serializer.Deserialize(sr2);
                }
                catch (Exception ex2)
                {
                    MessageBox.Show("Error on deserialization file " + fileName);
                    MessageBox.Show(ex2.Message);
                    return null;
                }
            }

            return obj;
        }

        public static object ReadFromXmlString(string data, Type t)
        {
            // Null or empty text and any parse error all give null, with no message box, unlike
            // ReadFromXmlFile.
            if (string.IsNullOrEmpty(data)) return null;
            object obj;
            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(t);
                using (var sr = new StringReader(data))
                {
                    obj = serializer.Deserialize(sr);
                }
            }
            catch
            {
                obj = null;
            }
            return obj;
        }

    }
}
