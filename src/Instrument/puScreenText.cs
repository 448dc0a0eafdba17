/*
 * Runs a background thread that waits until PUComplete is called, then initialises and checks the
 * software and hardware history before ending itself. Separately, WriteScreenTextFile writes a
 * UTF-16 text file holding one screen-text line made of an x coordinate, a y coordinate and the
 * text, with the UI serial number as the text.
 */
using System.Threading;
using System.Windows.Forms;
using DPI.View;
using System.IO;

namespace Instrument
{
    public class puScreenText
    {
        /// <summary>
        /// One line of the screen text file: where the boot screen draws the text, and the text.
        /// </summary>
        public struct SCREENTEXT_INPUT_STRUCT
        {
            public ushort x;
            public ushort y;
            public string text;
        }

        Thread tPU;
        /// <summary>
        /// Starts unsignalled, so PU blocks until PUComplete sets it. Because the event is
        /// auto-reset, the one Set releases the single wait.
        /// </summary>
        AutoResetEvent mPUEvent = new AutoResetEvent(false);

        public puScreenText()
        {
            tPU = new Thread(new ThreadStart(PU));

            tPU.Start();
        }
        private void PU()
        {
            mPUEvent.WaitOne();

            // Check Software History Here to change update screen text accordingly.
            DPI.Program.mMainView.mSoftwareHistory.Initialise();
            DPI.Program.mMainView.mSoftwareHistory.CheckVersions();
            DPI.Program.mMainView.mHardwareHistory.Initialise();
            DPI.Program.mMainView.mHardwareHistory.CheckVersions();

            // Abort on the current thread raises ThreadAbortException inside PU, which ends this
            // thread.
            tPU.Abort();
        }

        public void PUComplete()
        {
            mPUEvent.Set();
        }

        public void WriteScreenTextFile(bool bDoingUIUpgrade, bool bDoingControllerUpgrade)
        {
            string path = "Intel\\DPI\\DPI.TXT";

            // FileMode.Create truncates any existing file, so it ends up holding only this line,
            // preceded by the Unicode byte-order mark.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                {
                    string result = string.Empty;

                    uint ser = DPI.Program.MyInstrument.GetUISerialNumber();
                    string temp = (string)DView.CurrentLanguageTable["ID_SERIAL_NUMBER"];

                    // For example, serial 1234 is padded to "00001234", giving "230 180 <serial
                    // caption>: 00001234" in the x, y, text order of SCREENTEXT_INPUT_STRUCT.
                    result += "230 180 " + temp + ": " + ser.ToString("00000000") + "\r\n";

                    sw.Write(result);
                }
            }
       }
    }
}
