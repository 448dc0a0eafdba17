/*
 * Groups static helpers for the device's storage areas. These helpers append timestamped lines to
 * files under the internal flash data folder, read disk size and free space through
 * GetDiskFreeSpaceEx, trim log files, copy single files, filtered file sets or whole folder trees,
 * check file names, and detect the USB and SD roots. The space checks chain upward: GetStorageInfo
 * feeds both GetStorageSpace overloads, and the private overload feeds GetStorageSpaceStr and
 * CheckAdequateStorageSpace. CopyFile, CopyFiles and WriteTextFile turn exceptions into a false
 * result, whereas CopyFolder and WriteToFile let them propagate. Failed checks can raise message
 * boxes through Program.mMessageBoxControl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DPI.Utilities
{
    using Utils.MessageBoxExLib;

    class FileTools
    {
        /// <summary>
        /// Callers' file names are appended directly to this root, so they must be relative and
        /// must not start with a separator.
        /// </summary>
        private const string INTERNAL_FLASH = "\\Intel\\AMC\\Data\\";
        private const string SD_CARD = "\\SDCard\\";
        private const string USB_DRIVE = "\\Hard Disk\\";
        /// <summary>
        /// Compared against free bytes, not against the percentage, in CheckAdequateStorageSpace.
        /// </summary>
        private const double MIN_STORAGE_SPACE = 500000;      //0.5Mb
        private const string EXTERNAL_DIR = "External\\";

        /// <summary>
        /// P/Invoke into the Windows CE core library.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailableToCaller, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        public static string UsbStickRoot
        {
            get { return USB_DRIVE; }
        }

        public static string InternalFlashDataRoot
        {
            get { return INTERNAL_FLASH; }
        }

        public static string SdCardRoot
        {
            get { return SD_CARD; }
        }

        public static string ExternalDirectory
        {
            get { return EXTERNAL_DIR; }
        }

        /// <summary>
        /// Writes one line per call, in the form "&lt;DateTime.Now in the current culture's default
        /// format&gt;\t&lt;line&gt;". The data folder is not created here, and any I/O exception
        /// reaches the caller.
        /// </summary>
        public static void WriteToFile(string filename, string line)
        {
            string p_filename = INTERNAL_FLASH + filename;

            string format = string.Format("{0}", DateTime.Now);

            if (!File.Exists(p_filename))
            {
                //Create a file to write to.
                using (StreamWriter sw = File.CreateText(p_filename))
                {
                    sw.WriteLine(format + "\t" + line);
                }
            }
            else
            {
                //Open the file to write into.
                using (StreamWriter sw = File.AppendText(p_filename))
                {
                    sw.WriteLine(format + "\t" + line);
                }
            }
        }

        /// <summary>
        /// Function to get the total and free space of a storage area
        /// </summary>
        /// <param name="storagePath">Relative path of area to check</param>
        /// <param name="totalBytes">Returned value of total bytes</param>
        /// <param name="availBytes">Returned value of available bytes</param>
        /// <returns>True if successful, false otherwise</returns>
        public static bool GetStorageInfo(string storagePath, out ulong totalBytes, out ulong availBytes)
        {
            // The native call returns the bytes available to the caller first, then the total.
            // Only those two are passed out; total_free is dropped.
            ulong total, free_avail, total_free;
            bool rv = GetDiskFreeSpaceEx(storagePath, out free_avail, out total, out total_free);
            if (rv)
            {
                totalBytes = total;
                availBytes = free_avail;
            }
            else
            {
                // Zeroed on failure so callers never see uninitialised sizes.
                totalBytes = 0;
                availBytes = 0;
            }
            return rv;
        }

        /// <summary>
        /// Returns the free share and free megabytes, or an empty string when the area cannot be
        /// read. For example, 52428800 free bytes out of 104857600 gives "50.0% (50.0Mb)", with the
        /// decimal separator taken from the current culture.
        /// </summary>
        public static string GetStorageSpaceStr(string root)
        {
            double percent = 0;
            ulong bytes = 0;

            if (GetStorageSpace(root, ref percent, ref bytes))
            {
                double mb = bytes/(1024.0 * 1024.0);    //in Mb
                return String.Format("{0:f1}% ({1:f1}Mb)", percent , mb);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the percentage as free/total*100 and the free byte count, with both set to 0
        /// before the query. A zero total gives a non-finite double rather than an exception.
        /// </summary>
        private static bool GetStorageSpace(string root, ref double space, ref ulong bytes)
        {
            space = 0;
            bytes = 0;

            // avail free: number of free bytes, probably returned as True free bytes
            ulong ulAvailFree;
            // avail total: number of total bytes, probably returned as User-visible total bytes
            ulong ulAvailTotal;

            // returns available area, and updates the ulAvailFree and ulAvailTotal
            if (GetStorageInfo(root, out ulAvailTotal, out ulAvailFree))
            {
                space = ((double)ulAvailFree / (double)ulAvailTotal) * 100.0;
                bytes = ulAvailFree;
                return true;
            }
            return false;
        }

         /// <summary>
         /// Like the private overload, but also hands back the total size. sd_size is set through
         /// GetStorageInfo and is 0 on failure.
         /// </summary>
         public static bool GetStorageSpace(string root, ref ulong sd_size, ref ulong available_bytes, ref double available_pc)
        {
            available_pc = 0;
            available_bytes = 0;

            if (GetStorageInfo(root, out sd_size, out available_bytes))
            {
                available_pc = ((double)available_bytes / (double)sd_size) * 100.0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps only the newest trimTo lines once the file has grown past max lines. For example,
        /// with max 1000 and trimTo 800, a 1001-line file loses its first 201 lines and is
        /// rewritten with 800. A file of exactly 1000 lines is left alone. A missing file, or max
        /// not above trimTo, does nothing.
        /// </summary>
        public static void TrimLogFile(string filename, int max, int trimTo)
        {
            if (max <= trimTo)
                return;

            // The capacity is only a sizing hint; files longer than max still load fully.
            List<string> data = new List<string>(max);

            //read file into list
            if (File.Exists(filename))
            {
                string line;
                using (StreamReader file = File.OpenText(filename))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        data.Add(line);
                    }
                }

                if (data.Count > max)
                {
                    //delete stuff off the front of the list
                    data.RemoveRange(0, (data.Count - trimTo));

                    //Open the file to write into.
                    using (StreamWriter sw = File.CreateText(filename))
                    {
                        for (int i = 0; i < data.Count; i++)
                            sw.WriteLine(data[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Each message helper builds a MessageBoxArgs from ID keys with an OK button and hands it
        /// to Program.mMessageBoxControl. Only the keys and the icon differ between helpers.
        /// </summary>
        public static void ShowMbNoFiles()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_FILE_ERROR", "ID_NO_FILES_FOUND", MessageBoxExButtons.OK, MessageBoxExIcon.Exclamation, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public static void ShowFileCopyError()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_FILE_ERROR", "ID_FILE_TRANSFER_ERROR", MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public static void ShowFileCopyComplete()
        {
            MessageBoxArgs args = new MessageBoxArgs("", "ID_FILE_TRANSFER_COMPLETE", MessageBoxExButtons.OK, MessageBoxExIcon.Information, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        public static void MbFileExists()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_ERROR", "ID_FILE_ALREADY_EXISTS", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        private static void MbFileInvalidChars()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_ERROR", "ID_FILE_INVALID_CHARS", MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }

        private static void MbNoStorageSpace()
        {
            MessageBoxArgs args = new MessageBoxArgs("ID_ERROR", "ID_NOT_ENOUGH_STORAGE", MessageBoxExButtons.OK, MessageBoxExIcon.Stop, 0, TimeoutResult.Timeout, null, true);
            Program.mMessageBoxControl.OnEventMessageBox(args);
        }


        /// <summary>
        /// Accepts only letters, digits and separator characters such as space. For example, "Log
        /// 1" passes, while "log.txt" or "a_b" fails and shows the invalid-characters message. An
        /// empty name passes.
        /// </summary>
        public static bool CheckValidFilename(string filename)
        {
            foreach (char c in filename)
            {
                if (!Char.IsLetterOrDigit(c) && !Char.IsSeparator(c))
                {
                    MbFileInvalidChars();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the default minimum of 500000 free bytes.
        /// </summary>
        internal static bool CheckAdequateStorageSpace(string root)
        {
            return CheckAdequateStorageSpace(root, MIN_STORAGE_SPACE);
        }

        internal static bool CheckAdequateStorageSpace(string root, double reqSpace)
        {
            double space = 0;
            ulong bytes = 0;

            // Returns false and shows a message when free bytes are below reqSpace. It also
            // returns false, with no message, when the area cannot be queried at all.
            if (GetStorageSpace(root, ref space, ref bytes))
            {
                if (bytes < reqSpace)
                {
                    MbNoStorageSpace();
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates the destination folder and then overwrites any existing file. Any exception,
        /// including a missing source, yields false.
        /// </summary>
        public static bool CopyFile(string srcFile, string destFile)
        {
            string destDir = Path.GetDirectoryName(destFile);
            try
            {
                Directory.CreateDirectory(destDir);

                File.Copy(srcFile, destFile, true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool CopyFiles(string srcDir, string destDir, string[] extArr)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcDir);
                List<FileInfo> files = new List<FileInfo>();

                FileInfo[] arrFiles = dir.GetFiles();
                List<string> lstExt = new List<string>(extArr);

                // Collects files one extension at a time with "*.<ext>". A file matched by two
                // patterns is listed twice and is copied over itself again.
                foreach (string ext in extArr)
                {
                    files.AddRange(dir.GetFiles("*." + ext));
                }

                foreach (FileInfo file in files)
                {
                    long length = file.Length;
                }

                // The destination folder is created only after every lookup has succeeded. A
                // failure during the copy loop returns false, and files copied before it are kept.
                Directory.CreateDirectory(destDir);

                foreach (FileInfo file in files)
                {
                    file.CopyTo(destDir + "\\" + file.Name, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recursively mirrors sourceFolder into destFolder and overwrites files of the same name.
        /// Copy errors propagate to the caller. Deletion errors are swallowed, so a file that
        /// cannot be deleted stays in place. Source folders are never removed, even when every file
        /// in them is deleted.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder, bool bDelSource, bool bKeepCalFile)
        {
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }

            string[] files = Directory.GetFiles(sourceFolder);

            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                // Each file is copied before any deletion, so a failed copy throws before its
                // source is touched.
                File.Copy(file, dest, true);

                if (bDelSource)
                {
                    try
                    {
                        bool delFile = true;

                        // if this file is a Cal file and we are keeping it, or it is the config file, skip deletion.
                        if (bKeepCalFile && file.EndsWith("\\AmcData.cal") || file.EndsWith("\\AmcConfig.xml"))
                        {
                            delFile = false;
                        }

                        if( delFile )
                        {
                            File.Delete(file);
                        }
                    }
                    catch { }
                }
            }

            // Subfolders are handled after this folder's files, each with the same flags.
            string[] folders = Directory.GetDirectories(sourceFolder);

            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest, bDelSource, bKeepCalFile);
            }
        }


        /// <summary>
        /// Both roots are always checked, because |= does not short-circuit. The result is true if
        /// either is present.
        /// </summary>
        public static bool CheckExternalAreasPresent()
        {
            bool r = false;

            r |= IsDirMassStorageAndPresent(UsbStickRoot);
            r |= IsDirMassStorageAndPresent(SdCardRoot);

            return r;
        }

        /// <summary>
        /// Checks a physical directory exists and IS a directory (documentation on
        /// above is wrong as it claims it should be C:, however it is not).
        /// </summary>
        /// <param name="dirname"></param>
        /// <returns></returns>
        public static bool IsDirMassStorageAndPresent(string dirname)
        {
            // A plain folder created at the same path fails the Temporary check below and counts
            // as absent.
            DirectoryInfo dir = new DirectoryInfo(dirname);

            if (!dir.Exists)
            {
                return false;
            }

            // Extremely rough check if we have got a directory.

            if ((dir.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
            {
                return false;
            }

            // As CF cards are the only device mounted the atttributes will be as set.
            // Rather obtuse check as trying to be general.
            if ((dir.Attributes & FileAttributes.Temporary) != FileAttributes.Temporary)
            {
                return false;
            }

            // Don't perform any more sophisticated checks. The above is fine.

            return true;
        }

        /// <summary>
        /// Creates the parent folder if needed and overwrites the file with the builder's contents.
        /// Any exception yields false.
        /// </summary>
        private static bool WriteTextFile(StringBuilder strB, string fileName)
        {
            string path = Path.GetDirectoryName(fileName);
            try
            {
                if(!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                using (StreamWriter sw = File.CreateText(fileName))
                {
                    sw.Write(strB);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
