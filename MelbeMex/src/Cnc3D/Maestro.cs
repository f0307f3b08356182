// Stand-in for the program writer of the Maestro machine. Its program format is not in the project
// and can't be worked out from the callers, and the machine can't be had here, so WriteCode
// writes no program and tells the user so, as the other writers report their errors.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cnc3D
{
    public class Maestro
    {
        private readonly Mtc pMtc;

        /// <summary>
        /// The file list all Maestro programs of one export share.
        /// </summary>
        public class FileListIO
        {
        }

        public List<string> pFileList;
        public FileListIO fileList;

        public Maestro(Mtc pMtcData)
        {
            pMtc = pMtcData;
        }

        public void WriteCode()
        {
            MessageBox.Show("Maestro: program format not available, no file written for " + pMtc.fname);
        }

        /// <summary>
        /// No program was written, so there is nothing to convert.
        /// </summary>
        public void ConvertToPgmx()
        {
        }
    }
}
