// Stand-in for the program writer of the TwinCam machine. Its program format is not in the project
// and can't be worked out from the callers, and the machine can't be had here, so WriteCode
// writes no program and tells the user so, as the other writers report their errors.
using System.Windows.Forms;

namespace Cnc3D
{
    public class TwinCam
    {
        private readonly Mtc pMtc;

        public TwinCam(Mtc pMtcData)
        {
            pMtc = pMtcData;
        }

        public void WriteCode()
        {
            MessageBox.Show("TwinCam: program format not available, no file written for " + pMtc.fname);
        }
    }
}
