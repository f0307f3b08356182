/*
 * Serializes objects to XML and back through files, memory streams, byte arrays, lists of lines
 * and strings, using XmlSerializer for the given type or the object's runtime type. Files can also
 * be written in an encrypted form: the XML bytes are decoded as UTF-8 text, each character is
 * XORed with a key, the text is re-encoded as UTF-8, and the MAGIC header is put in front.
 * WriteToXmlFile picks that form only for Mtsx or NodeObject data that reports encrypted content.
 * ReadFromXmlFile first tries plain XML, then falls back to the header check and decryption,
 * followed by a license check on such data. Many failures are shown in message boxes and turn into
 * a null result, while ReadFromXmlList and ReadFromXmlString return null without a message.
 */
using ElvoRix.MTpro;
using MelbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace VelraLin
{
    public static class XmlSettings
    {
        /// <summary>
        /// Default key for WriteToXmlFile and ReadFromXmlFile. It is public and static, so a change
        /// affects every later read and write, and a file must be read back with the value it was
        /// written with.
        /// </summary>
        public static int KEY = 316804819;
        /// <summary>
        /// Header bytes put before every encrypted payload and compared byte by byte on read. A
        /// file that does not start with them is treated as not being in encrypted form.
        /// </summary>
        public static byte[] MAGIC = Encoding.UTF8.GetBytes("MTSXENC");

        /// <summary>
        /// Write object as XML to file
        /// </summary>
        public static void WriteEncryptedFile(string fileName, object obj, int KEY, byte[] MAGIC)
        {
            // The KEY and MAGIC parameters hide the static fields of the same names, so this
            // overload uses whatever the caller passes. Serialization and encryption run outside
            // the try, so their exceptions reach the caller.
            byte[] data;
            WriteToXmlByteArray(out data, obj);
            data = Encrypt(data, KEY);
            try
            {
                // The layout is the header followed by the XOR payload. ReadEncryptedFile strips
                // exactly MAGIC.Length bytes, so both sides must use the same header.
                byte[] dataFile = new byte[MAGIC.Length + data.Length];
                MAGIC.CopyTo(dataFile, 0);
                data.CopyTo(dataFile, MAGIC.Length);
                File.WriteAllBytes(fileName, dataFile);
            }
            catch (System.SystemException ex)
            {
                // A missing target folder gets a localized message naming the folder, and any
                // other I/O error shows the exception itself. Nothing is rethrown, so the caller
                // gets no signal that the write failed.
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    MessageBoxes.ShowError(LanguageSupport.LangSupp.Data.LoadString("Msg.PathNotExist", "Pot ne obstaja:") + " " + Path.GetDirectoryName(fileName));
                }
                else
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Read object as XML from encrypted file
        /// </summary>
        public static object ReadEncryptedFile(string fileName, Type t, int KEY, byte[] MAGIC)
        {
            // The header check happens inside this call. A file that is too short or lacks the
            // header gives null here, which is reported and returned as null. Errors from reading
            // the file itself are not caught.
            string inXmlStr = ReadEncryptedFile(fileName, KEY, MAGIC);
            object dataOut = null;
            XmlSerializer ser = new XmlSerializer(t);

            if (inXmlStr == null)
            {
                MessageBox.Show("Error on deserialization file " + fileName);
                return null;
            }
            using (StringReader sr = new StringReader(inXmlStr))
            {
                try
                {
                    // Unlike ReadFromXmlFile, no license check is made on the result.
                    dataOut = ser.Deserialize(sr);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error on deserialization file " + fileName);
                    MessageBox.Show(ex.Message);
                    return null;
                }

            }
            return dataOut;
        }


        /// <summary>
        /// Encrypt string
        /// </summary>
        private static byte[] Encrypt(string text, int key)
        {
            StringBuilder data = new StringBuilder(text);
            StringBuilder result = new StringBuilder(text.Length);
            // Each char is XORed with key. The cast back to char keeps only the low 16 bits, so
            // higher bits of key do not change the output.
            for (int i = 0; i < text.Length; i++)
            {
                char c = data[i];
                c = (char)(c ^ key);
                result.Append(c);
            }
            return Encoding.UTF8.GetBytes(result.ToString());
        }

        /// <summary>
        /// Encrypt byte array
        /// </summary>
        private static byte[] Encrypt(byte[] data, int key)
        {
            // The bytes are decoded as UTF-8 text and XORed per character rather than per byte,
            // then re-encoded, so the output length in bytes can differ from the input length.
            string text = Encoding.UTF8.GetString(data, 0, data.Length);
            StringBuilder dataSB = new StringBuilder(text);
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = dataSB[i];
                c = (char)(c ^ key);
                result.Append(c);
            }
            return Encoding.UTF8.GetBytes(result.ToString());
        }

        /// <summary>
        /// Decrypt byte array
        /// </summary>
        private static string Decrypt(byte[] data, int key)
        {
            // XOR with the same key twice returns the original character, so decrypting reuses
            // Encrypt and then decodes the UTF-8 result into the XML string.
            data = Encrypt(data, key);  // because of the same algorithm (XOR)
            return Encoding.UTF8.GetString(data, 0, data.Length);
        }

        /// <summary>
        /// Read encrypted string from encrypted file
        /// </summary>
        public static string ReadEncryptedFile(string fileName, int KEY, byte[] MAGIC)
        {
            byte[] dataFile = File.ReadAllBytes(fileName);
            // Example: with the seven-byte header, a 10-byte file passes this check and leaves 3
            // bytes of payload, while a 5-byte file returns null.
            if (dataFile.Length < MAGIC.Length)
            {
                return null;
            }
            // Any mismatch in the header means the file is not in encrypted form and gives null,
            // which callers treat as an error.
            for (int i = 0; i < MAGIC.Length; i++)
            {
                if (MAGIC[i] != dataFile[i])
                {
                    return null;
                }
            }

            int newLength = dataFile.Length - MAGIC.Length;
            byte[] data = new byte[newLength];
            Array.Copy(dataFile, MAGIC.Length, data, 0, newLength);

            return Decrypt(data, KEY);
        }

        /// <summary>
        /// Only Mtsx, through its NodeData, and NodeObject can ask for encryption. Every other type
        /// is written as plain XML.
        /// </summary>
        private static bool shouldEncrypt(object obj)
        {
            if (obj is Mtsx) return (obj as Mtsx).NodeData.IsEncryptedOrContainsEncryptedChild();
            if (obj is NodeObject) return (obj as NodeObject).IsEncryptedOrContainsEncryptedChild();
            return false;
        }
        /// <summary>
        /// Write object as XML to file
        /// </summary>
        public static void WriteToXmlFile(string fileName, object obj)
        {
            // A null obj writes nothing and leaves any existing file untouched.
            if (obj == null)
            {
                return;
            }

            bool shouldEncr = shouldEncrypt(obj);
            if (shouldEncr)
            {
                byte[] data;
                WriteToXmlByteArray(out data, obj);
                // Same steps as WriteEncryptedFile, but with the static KEY and MAGIC, which
                // ReadFromXmlFile uses to read the file back.
                data = Encrypt(data, KEY);
                try
                {
                    byte[] dataFile = new byte[MAGIC.Length + data.Length];
                    MAGIC.CopyTo(dataFile, 0);
                    data.CopyTo(dataFile, MAGIC.Length);
                    File.WriteAllBytes(fileName, dataFile);
                }
                catch (System.SystemException ex)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        MessageBoxes.ShowError(LanguageSupport.LangSupp.Data.LoadString("Msg.PathNotExist", "Pot ne obstaja:") + " " + Path.GetDirectoryName(fileName));
                    }
                    else
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
            else
            {
                XmlSerializer ser = new XmlSerializer(obj.GetType());
                try
                {


                    // StreamWriter creates the file or overwrites an existing one.
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        ser.Serialize(sw, obj);

                        sw.Close();
                    }
                }
                catch (System.SystemException ex)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        MessageBoxes.ShowError(LanguageSupport.LangSupp.Data.LoadString("Msg.PathNotExist", "Pot ne obstaja:") + " " + Path.GetDirectoryName(fileName));
                    }
                    else
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Write object as XML to memory stream
        /// </summary>
        /// 
        public static void WriteToXmlStream(MemoryStream stream, object obj)
        {
            if (obj == null)
            {
                return;
            }

            // Disposing the StreamWriter also closes the caller's MemoryStream. ToArray still
            // returns its content afterwards, but reading or seeking throws.
            XmlSerializer ser = new XmlSerializer(obj.GetType());

            using (StreamWriter sw = new StreamWriter(stream))
            {
                ser.Serialize(sw, obj);

                sw.Close();
            }
        }

        /// <summary>
        /// Write object as XML to byte array
        /// </summary>
        public static void WriteToXmlByteArray(out byte[] data, object obj)
        {
            // data stays null when obj is null.
            data = null;

            if (obj == null)
            {
                return;
            }

            XmlSerializer ser = new XmlSerializer(obj.GetType());

            MemoryStream stream = new MemoryStream();

            using (StreamWriter sw = new StreamWriter(stream))
            {
                ser.Serialize(sw, obj);

                sw.Close();
            }

            // ToArray works after the writer has closed the stream and returns every byte the
            // StreamWriter flushed.
            data = stream.ToArray();

            stream.Close();
        }

        /// <summary>
        /// Read object as XML from file
        /// </summary>
        public static object ReadFromXmlFile(string fileName, Type t)
        {
            // A missing file gives null with no message; Global.Create reports that case itself.
            if (!File.Exists(fileName))
            {
                return null;
            }

            object dataOut;
            XmlSerializer ser = new XmlSerializer(t);

            StreamReader sr = new StreamReader(fileName); // don't use 'Using' clause to prevent skiping of 
            //   decrypting files below
            try
            {
                // Plain XML is tried first. Any exception, including one for a file that is not
                // XML at all, moves on to the encrypted form.
                dataOut = ser.Deserialize(sr);
                sr.Close();
            }
            catch (Exception ex)
            {
                sr.Close();
                // On a missing or wrong header, the message shown is the one from the first,
                // plain-XML exception. Exceptions from reading the bytes here are not caught.
                string inXmlStr = ReadEncryptedFile(fileName, KEY, MAGIC);
                if (inXmlStr == null)
                {
                    MessageBox.Show("Error on deserialization file " + fileName);
                    MessageBox.Show(ex.Message);
                    return null;
                }
                using (StringReader sre = new StringReader(inXmlStr))
                {
                    try
                    {
                        dataOut = ser.Deserialize(sre);
                        // Only data read from the encrypted form gets the license check; plain
                        // files of the same types skip it.
                        NodeObject no = null;
                        if (dataOut is Mtsx)
                        {
                            Mtsx mts = dataOut as Mtsx;
                            no = mts.NodeData;
                        }
                        else if (dataOut is NodeObject)
                        {
                            no = dataOut as NodeObject;
                        }
                        if (no != null)
                        {
                            // The first valid copy-protection module of the node decides. Without
                            // a registration for it, the loaded object is dropped and null is
                            // returned.
                            CopyProtectionModules cpmodule = (CopyProtectionModules)no.GetFirstValidCPmodule();
                            bool hasLicense = Global.CopyProtection.IsRegistered(cpmodule, 0, false);
                            if (!hasLicense)
                            {
                                MessageBox.Show(LanguageSupport.LangSupp.MTpro.LoadString("Msg.NoMtsxLicense", "Nimate licence za uporabo te konstrukcije."));
                                return null;
                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        MessageBox.Show("Error on deserialization file " + fileName);
                        MessageBox.Show(exx.Message);
                        return null;
                    }
                }
            }
            return dataOut;
        }

        /// <summary>
        /// Write object as XML to List of string array
        /// </summary>
        public static void WriteToXmlList(List<string> list, object obj)
        {
            if (obj == null)
            {
                return;
            }

            // The list is cleared only when obj is not null, so a null obj leaves the caller's
            // lines unchanged.
            list.Clear();

            XmlSerializer ser = new XmlSerializer(obj.GetType());

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix and namespace stop the serializer from adding the xsi and xsd
            // namespace attributes to the root element.
            ns.Add("", "");

            using (StringWriter sw = new StringWriter())
            {
                ser.Serialize(sw, obj, ns);
                // Both CRLF and LF endings split lines, so each entry holds one XML line without
                // line breaks.
                foreach (string s in sw.ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                {
                    list.Add(s);
                }
                // Serializing to a StringWriter writes a utf-16 declaration. It is removed only
                // when it is exactly the first line, and ReadFromXmlList puts it back before
                // parsing.
                if (list.Count > 0 && list[0] == "<?xml version=\"1.0\" encoding=\"utf-16\"?>")
                {
                    list.RemoveAt(0);
                }
            }
        }
        /// <summary>
        /// Read object as XML from memory stream
        /// </summary>
        public static object ReadFromXmlStream(MemoryStream stream, Type t)
        {
            object dataOut;
            XmlSerializer ser = new XmlSerializer(t);

            using (StreamReader sw = new StreamReader(stream))
            {
                try
                {
                    // Rewinds so reading starts at the beginning whatever the current position is.
                    // Disposing the reader closes the caller's stream, on success and on failure.
                    stream.Position = 0;
                    dataOut = ser.Deserialize(sw);
                    sw.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }

                return dataOut;
            }
        }

        /// <summary>
        /// Read object as XML from file
        /// </summary>
        public static object ReadFromXmlByteArray(byte[] data, Type t)
        {
            object dataOut = null;

            XmlSerializer ser = new XmlSerializer(t);

            using (MemoryStream stream = new MemoryStream(data))
            {
                using (StreamReader sw = new StreamReader(stream))
                {

                    try
                    {
                        stream.Position = 0;
                        // Deserializes the whole array. An error is shown in a message box and
                        // gives null.
                        dataOut = ser.Deserialize(sw);
                        sw.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return null;
                    }
                }

                return dataOut;
            }
        }

        /// <summary>
        /// Read object as XML from List
        /// </summary>
        public static object ReadFromXmlList(List<string> list, Type t)
        {
            object dataOut;
            bool needToDelete = false;

            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return null;
            }

            string firstString;
            int firstNode;
            // Trims the list after the closing tag of the first line. Example: a first line of
            // <SettingsUcLookup> looks for </SettingsUcLookup> and removes every later line. A
            // first line with attributes, such as <A x="1">, never matches, so nothing is trimmed.
            // The removal changes the caller's list permanently.
            if (list[0].StartsWith("<"))
            {
                firstString = list[0];
                firstNode = list.IndexOf(firstString.Insert(1, "/"));
                if (firstNode > 0)
                {

                    while (list.Count > firstNode + 1)
                    {
                        list.RemoveAt(firstNode + 1);
                    }
                }
            }

            // The declaration is added only for parsing and removed again below, so apart from the
            // trimming above the caller's list keeps its lines.
            if (!list[0].StartsWith("<?xml"))
            {
                list.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-16\"?>");
                needToDelete = true;
            }
            // Lines are joined with CRLF, so the text matches the line breaks that WriteToXmlList
            // split on.
            string xmlText = "";
            foreach (string s in list)
            {
                xmlText += s;
                xmlText += "\r\n";
            }

            {
                XmlSerializer ser;
                {
                    try
                    {
                        ser = new XmlSerializer(t);
                        using (StringReader sw = new StringReader(xmlText))
                        {
                            dataOut = ser.Deserialize(sw);
                        }


                    }
                    catch
                    {
                        // Any serializer or parse error yields null with no message.
                        dataOut = null;
                    }
                }
                // Runs on both success and failure, since the catch does not return.
                if (needToDelete)
                {
                    list.RemoveAt(0);
                }
                return dataOut;
            }
        }

        public static object ReadFromXmlString(string data, Type t)
        {
            // Null or empty text returns null without creating a serializer. Any other failure
            // also returns null without a message.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            try
            {
                XmlSerializer ser = new XmlSerializer(t);
                using (StringReader sw = new StringReader(data))
                {
                    return ser.Deserialize(sw);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
