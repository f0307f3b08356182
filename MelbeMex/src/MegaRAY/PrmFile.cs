/*
 * Loads a .prm image into a Bitmap: a 22-byte header in code page 1251 with .prm before a colon
 * and width and height after it, followed by three bytes per pixel in row order. Invalid files
 * show a message and leave Bmp null; the result is scaled to 100 by 100 unless its width is
 * already 100.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace MegaRAY
{
    public class PrmFile
    {
        public Bitmap Bmp { get; private set; }
        public string FileName { get; private set; }


        public PrmFile(string fname)
        {
            this.FileName = fname;
            LoadFromFile();
        }

        private void LoadFromFile()
        {

            //wczytanie PRM
            FileStream fs = new FileStream(FileName, FileMode.Open);

            byte[] th = new byte[22];
            fs.Read(th, 0, 22); // wczytuje 22 bajty

            string strHead = Encoding.GetEncoding(1251).GetString(th);
            string[] arr = strHead.Split(':');
            if (arr[0] != ".prm")
            {
                fs.Close();
                MessageBox.Show("File has no prm format!");
                return;
            }

            arr = arr.Length > 1 ? arr[1].Split(' ') : new string[0];
            int width = 0, height = 0;
            byte[] px = new byte[3];
            if (arr.Length > 0) int.TryParse(arr[0], out width);
            if (arr.Length > 1) int.TryParse(arr[1], out height);
            // The product is taken as long so large sizes cannot overflow; e.g. 100 by 80 needs
            // 24000 bytes after the header.
            if (width <= 0 || height <= 0 || (long)width * height * 3 > fs.Length - th.Length)
            {
                fs.Close();
                MessageBox.Show("File has no prm format!");
                return;
            }
            Bmp = new Bitmap(width, height);

            for (int i = 0; i < width * height; i++)
            {
                //wczytuje piksel po pikselu
                fs.Read(px, 0, 3);

                int x = i % width;
                int y = Convert.ToInt32(Math.Floor(i / Convert.ToDouble(width)));
                // The three bytes are used as red, green and blue.
                Color c = Color.FromArgb(px[0], px[1], px[2]);
                Bmp.SetPixel(x, y, c);
            }

            if (width != 100) Bmp = new Bitmap(Bmp, new Size(100, 100));
                        
            fs.Close();


        }

    }


}
