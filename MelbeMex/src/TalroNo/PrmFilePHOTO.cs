/*
 * Loads a .prm image file into a Bitmap. A header of at most 22 bytes gives the ".prm" tag, the
 * width and the height, and the pixels follow as three bytes each, row by row. On a bad header the
 * user is told, and Bmp stays null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace TalroNo
{
    public class PrmFilePHOTO
    {
        public Bitmap Bmp { get; private set; }
        public string FileName { get; private set; }
        public PrmFilePHOTO(string fname)
        {
            this.FileName = fname;
            LoadFromFile();
        }


        private void LoadFromFile()
        {
            FileStream file = new FileStream(FileName, FileMode.Open);
            byte[] buffer = new byte[22];
            file.Read(buffer, 0, 22);
            // The header is decoded with code page 1251 and split at ':'; its second part holds
            // the width and height separated by spaces.
            string s_buffer = Encoding.GetEncoding(1251).GetString(buffer);
            string[] parseArray = s_buffer.Split(new char[] { ':' });
            if (parseArray[0] != ".prm")
            {
                file.Close();
                MelbeMex.MessageBoxes.ShowInfo("File has no prm format!");
                return;
            }
            if (parseArray.Length < 2)
            {
                file.Close();
                MelbeMex.MessageBoxes.ShowInfo("File has no prm format!");
                return;
            }
            string[] parseStr;
            parseStr = parseArray[1].Split(new char[] { ' ' });
            int x = 0, y = 0;
            byte[] BGR_color = new byte[3];
            if (parseStr.Length >= 2)
            {
                Int32.TryParse(parseStr[0], out x);
                Int32.TryParse(parseStr[1], out y);
            }
            // The size must be positive, and width times height times 3 must fit in the bytes
            // after the header; long arithmetic avoids overflow.
            if (x <= 0 || y <= 0 || (long)x * y * 3 > file.Length - buffer.Length)
            {
                file.Close();
                MelbeMex.MessageBoxes.ShowInfo("File has no prm format!");
                return;
            }
            Bmp = new Bitmap(x, y);
            for (int i = 0; i < x * y; i++)
            {
                file.Read(BGR_color, 0, 3);
                // Pixel i goes to column i % x and row i / x; for example, x = 4 and i = 9 give
                // (1, 2). The three bytes are passed in file order as the red, green and blue
                // arguments.
                Bmp.SetPixel((i % x), (int)Math.Floor((double)i / x), Color.FromArgb(BGR_color[0], BGR_color[1], BGR_color[2]));
            }
            file.Close();
        }
    }
}
