/*
 * Models a script of manager actions (copy, delete or rename) that is stored as XML and read back
 * through XmlSerializer. Read and the appending Write both go through ReadFromXmlFile, which
 * yields null for a missing or undeserializable file. The appending Write then rewrites the whole
 * list with XmlSettings.WriteToXmlFile. The parameterless Write builds a fixed three-entry sample
 * and writes it to a fixed path.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    #region Script Class
    public static class Script
    {
        //===================================================================================
        #region MTDScript Class
        public class MTDScript
        {
            #region Properties
            /// <summary>
            /// Entries keep the order in which they were appended, since the appending Write always
            /// adds to the end of this list.
            /// </summary>
            public List<Data> DataList { get; set; }  
            #endregion
        }
        #endregion

        //===================================================================================
        #region Data Class
        public class Data
        {
            #region Properties
            public ManagerTypes DataType { get; set; }  
            public ActionTypes ActionType { get; set; }
            
            //Copy, Delete            
            public string Key { get; set; }  
            
            //Rename            
            public string CurrentDescription { get; set; }
            /// <summary>
            /// The sample in the parameterless Write fills only CurrentDescription and
            /// NewDescription for its Rename entry and leaves Key null.
            /// </summary>
            public string NewDescription { get; set; }
            #endregion
        }
        #endregion

        //===================================================================================
        #region ActionTypes Enum
        public enum ActionTypes
        {
            /// <summary>
            /// XmlSerializer writes enum members by name, so the script file holds Copy, Delete or
            /// Rename rather than these numbers.
            /// </summary>
            Copy = 0,
            Delete = 1,
            Rename = 2,
        }
        #endregion

        //===================================================================================
        public static MTDScript Read(string mdsFile)
        {
            // Casting null gives null, so a missing file, a file that fails to deserialize, or one
            // with a different root element all come back as null.
            return (MTDScript)ReadFromXmlFile(mdsFile, typeof(MTDScript));
        }

        public static void Write(Data data, string filePath)
        {   
            // Appends to the existing script by reading the whole file, adding the entry and
            // rewriting the file. A missing or empty file starts a new list instead.
            MTDScript mds = Read(filePath);
            // An unreadable file also gives null here; it is left untouched and an exception is
            // thrown so its earlier contents are not replaced.
            if (mds == null)
            {
                if (System.IO.File.Exists(filePath) && new System.IO.FileInfo(filePath).Length > 0)
                {
                    throw new InvalidOperationException("Script file could not be read: " + filePath);
                }
                mds = new MTDScript();
                mds.DataList = new List<Data>();
            }
            // The new entry always goes to the end of the list, and the whole list is then written
            // back.
            mds.DataList.Add(data);
            XmlSettings.WriteToXmlFile(filePath, mds);
        }

        //Test
        public static void Write()
        {
            // The parameterless Write replaces any existing file at its fixed path with exactly
            // these three entries instead of appending to it.
            MTDScript mds = new MTDScript();
            mds.DataList = new List<Data>();

            Data a = new Data();
            a.DataType = ManagerTypes.Materials;
            a.Key = "MaterialKey";
            a.ActionType = ActionTypes.Copy;
            mds.DataList.Add(a);

            a = new Data();
            a.DataType = ManagerTypes.Elements;
            a.Key = "ElementKey";
            a.ActionType = ActionTypes.Copy;
            mds.DataList.Add(a);

            a = new Data();
            a.DataType = ManagerTypes.Materials;
            a.CurrentDescription = "33";
            a.NewDescription = "3333";
            a.ActionType = ActionTypes.Rename;
            mds.DataList.Add(a);

            XmlSettings.WriteToXmlFile(@"E:\_Temp\test.mds", mds);
        }

        //===================================================================================
        #region Functions ReadFromXmlFile
        public static object ReadFromXmlFile(string fileName, System.Type t)
        {
            // A missing file returns null before any serializer or reader is created.
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }

            object obj;

            // Only the Deserialize call sits inside the try, so an error while opening the file
            // propagates to the caller instead of turning into null.
            XmlSerializer reader = new XmlSerializer(t);
            using (System.IO.StreamReader file = new System.IO.StreamReader(fileName))
            {
                try
                {
                    obj = reader.Deserialize(file);
                    file.Close();
                }
                catch
                {
                    //File is not valid MTSS file
                    return null;
                }
            }
            return obj;
        }
        #endregion
        
    }
    #endregion
}
