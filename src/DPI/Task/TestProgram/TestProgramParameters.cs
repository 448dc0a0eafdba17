/*
 * Lists the test program files on the device as a selectable page, with a localized "new" entry at
 * index 0 followed by the valid file names in sorted order. From this page the user can create an
 * empty program, open one in the editor, delete one, copy one under a new name, or copy all
 * programs to or from the USB folder. Files, sData and iSelectedParameter share the same indexing,
 * and sFileToLookFor is the name that fnFindIndex searches for. Every operation that changes the
 * folder reruns GetData, finds the selection again, and then highlights the entry and redraws the
 * labels in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DPI.Classes;
using DPI.Controls;
using DPI.View;
using Utils.MessageBoxExLib;

namespace DPI.Task.TestProgram
{
    /// <summary>
    /// Class that contains methods for setting up Test Program.
    /// </summary>
    public class TestProgramParameters : BaseParameters
    {
        #region data
        /// <summary>
        /// Number of test program files.
        /// </summary>
        private int iNumberOfTestProgramFiles;

        /// <summary>
        /// Holds the "new" entry at index 0 and the sorted file names after it; positions match
        /// sData for the shown entries, so FindIndex on this list yields a parameter index.
        /// </summary>
        private List<string> Files = new List<string>();
        /// <summary>
        /// Set once the over-limit warning has been shown, so later GetData calls on the same page
        /// do not raise it again.
        /// </summary>
        private bool done;
        /// <summary>
        /// Name that fnFindIndex matches; it is set from the constructor argument or from the name
        /// typed into the entry dialog.
        /// </summary>
        private string sFileToLookFor;
        /// <summary>
        /// Written by ReplyOverwriteFileYesOrNo; AbleToCreateFile returns it when the typed name
        /// already exists.
        /// </summary>
        private bool bReply;
        #endregion

        #region methods
        /// <summary>
        /// Constructor for class.
        /// </summary>
        public TestProgramParameters(string sFilename)
            : base(0)
        {
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_TEST_PROGRAMS");
            // GetData must run before FindIndex, because it fills Files.
            GetData();
            sFileToLookFor = sFilename;
            PEV.iSelectedParameter = Files.FindIndex(fnFindIndex);
            // A name that is not in the list, such as an empty one, gives -1, and selection falls
            // back to the "new" entry.
            if (PEV.iSelectedParameter == -1)
            {
                PEV.iSelectedParameter = 0;
            }

            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        #region methods inherited
        protected override void GetData()
        {
            int label_counter;

            // Clears all 32 slots so that a shorter list leaves no stale names; with 5 entries
            // before and 4 after, slot 4 would otherwise still show the old name.
            for (label_counter = 0; label_counter < 32; label_counter++)
            {
                PEV.sData[label_counter] = string.Empty;
                PEV.sDescription[label_counter] = string.Empty;
            }

            DirectoryInfo di = new DirectoryInfo("Intel\\DPI\\Test Programs");
            Files.Clear();
            // The "new" entry is added before Sort, and Sort starts after it so it stays first.
            // Index 0 is treated as "new" everywhere else in this class.
            Files.Add(Program.mMainView.mGeneral.TEXT("ID_NEW_"));

            //search folder for test program names, validate the name
            foreach (FileInfo fi in di.GetFiles())
            {
                if (Program.mMainView.mGeneral.IsValidFilename(fi.Name, false))
                {
                    Files.Add(fi.Name);
                }
            }

            // When the folder has no valid files the range length is 0, and the call sorts
            // nothing.
            Files.Sort(1, Files.Count - 1, null);

            //allow only 30 files to be shown at a time
            iNumberOfTestProgramFiles = 0;
            foreach (string filename in Files)
            {
                // The cap counts the "new" entry. With 35 valid files, Files has 36 entries, only
                // the first 30 are shown ("new" plus 29 files), and the warning appears once.
                if (iNumberOfTestProgramFiles >= 30)
                {
                    if (!done)
                    {
                        done = true;
                        // Pumps pending window messages and waits 100 ms before the warning is
                        // raised.
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                        string reply_string = Program.mMainView.mGeneral.TEXT("ID_CANNOT_DISPLAY_TEST_") + " " + Program.mMainView.mGeneral.TEXT("ID_DELETE_OLD_TEST_PROGRAMS");
                        MessageBoxArgs args = new MessageBoxArgs("ID_MAXIMUM_NUMBER_OF_TEST_PROGRAMS_EXCEEDED",
                            reply_string, MessageBoxExButtons.OK, MessageBoxExIcon.Warning, 0,
                            TimeoutResult.Timeout, new ResponseDelegate(DoMaxFile), true);
                        Program.mMessageBoxControl.OnEventMessageBox(args);
                    }
                }
                else
                {
                    PEV.sData[iNumberOfTestProgramFiles] = filename;
                    iNumberOfTestProgramFiles++;
                }
            }

            // This count includes the "new" entry, so it is one more than the number of files
            // shown.
            PEV.iNumberOfParameters = iNumberOfTestProgramFiles;
            PEV.WhichParametersVisible();
        }

        /// <summary>
        /// Runs when the over-limit warning is answered and restores the highlight and label texts.
        /// </summary>
        private void DoMaxFile(string reply)
        {
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
            PEV.HighLightLabels();
        }

        private bool fnFindIndex(string s)
        {
            // Exact, case-sensitive comparison with the stored name.
            if (s == sFileToLookFor)
            {
                return true;
            }
            else
            {
                return false;
            }
        }




        public override void FormatLabelsHandler()
        {
            int label_counter;
            // Starts at the scroll offset, so the labels show a window of sData; with
            // iStartingParameter 3 the first label shows sData[3].
            label_counter = PEV.iStartingParameter;
            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[label_counter];
                label_counter++;
            }
        }

        public override void ModifyHandler()
        {
            // Index 0 is the "new" entry: the typed name is checked, a file holding the two marker
            // lines is written, and the refreshed list then selects that file.
            if (PEV.iSelectedParameter == 0)
            {
                string sFileName = null;
                if (Program.mMainView.mAlphaEntry.Show(string.Empty, 20) == DialogResult.OK)
                {
                    sFileName = Program.mMainView.mAlphaEntry.GetResultString();
                    sFileToLookFor = sFileName;
                    if (AbleToCreateFile())
                    {
                        string file_and_directory= "Intel\\DPI\\Test Programs\\" + sFileName;
                        StreamWriter sw = new StreamWriter(file_and_directory);
                        sw.Write("ID_PROG_START\r\n");
                        sw.Write("ID_PROG_END");
                        sw.Close();
                        GetData();

                        PEV.iSelectedParameter = Files.FindIndex(fnFindIndex);
                        PEV.WhichParameterToHighlight();
                        FormatLabelsHandler();
                        PEV.HighLightLabels();

                    }
                }
            }
            else
            {
                
                // Opens the editor on the name shown on the modify control, which the delete and
                // copy paths also use as the selected file name.
                DPI.View.DView view = new TestProgramEdit(PEV.bcModify.DkL1Text);
                view.Show();
            }
        }

        public override void FKVisibleHandler()
        {
            // Delete is offered only for real files, never for the "new" entry, while Copy is
            // always visible.
            PEV.bcFK1.DkPB1Image = riFK.GetImage("Delete");
            PEV.bcFK2.DkPB1Image = riFK.GetImage("Copy");
         
            int selected_param = PEV.iSelectedParameter;
            PEV.bcFK2.Visible = true;
            if (selected_param > 0)
            {
                PEV.bcFK1.Visible = true;
            }
            else
            {
                PEV.bcFK1.Visible = false;
            }


        }

        public override void FK1Handler()
        {
            // Deleting does nothing while "new" is selected; otherwise the confirmation reply is
            // handled by DoDeleteFile.
            if (PEV.iSelectedParameter == 0)
            {
                return;
            }
            MessageBoxArgs args = new MessageBoxArgs("ID_CONFIRM_DELETE",
                "ID_ARE_YOU_SURE__DELETE", MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0,
                TimeoutResult.Timeout, new ResponseDelegate(DoDeleteFile), false);
            Program.mMessageBoxControl.OnEventMessageBox(args);

        }
        private void DoDeleteFile(string reply)
        {
            // Only the localized Yes text deletes the file; any other reply leaves it in place.
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                string filename = "Intel\\DPI\\Test Programs\\" + PEV.bcModify.DkL1Text;
                File.Delete(filename);

                GetData();
                // If the deleted file was last, the selection is now past the end and steps back
                // together with the scroll start; with entries 0 to 4, deleting 4 leaves a count
                // of 4, and selection moves to 3.
                if (PEV.iSelectedParameter > iNumberOfTestProgramFiles - 1)
                {
                    PEV.iSelectedParameter--;
                    PEV.iStartingParameter--;
                }
                PEV.WhichParameterToHighlight();
                FormatLabelsHandler();
                PEV.HighLightLabels();
            }
        }

        public override void FK2Handler()
        {
            // Opens the copy menu built from mCOPY_TP with item 0 selected.
            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mCOPY_TP, 0);
            Program.mMainView.mMenu.Show();     
        }

        #endregion


        /// <summary>
        /// Checks three things in order: the 30-entry cap (which counts "new", so it means 29
        /// files), the validity of sFileToLookFor, and whether that name is already in the list.
        /// For a name already present it asks about overwriting and returns bReply.
        /// </summary>
        private bool AbleToCreateFile()
        {
            bool able = false;
            if (iNumberOfTestProgramFiles >= 30)
            {
                string reply_string = Program.mMainView.mGeneral.TEXT("ID_MAXIMUM_NUMBER_OF_TEST_PROGRAMS_EXCEEDED") + " " + Program.mMainView.mGeneral.TEXT("ID_DELETE_OLD_TEST_PROGRAMS");
                MessageBoxArgs args = new MessageBoxArgs("ID_CANNOT_CREATE_FILE",
                    reply_string, MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0,
                    TimeoutResult.Timeout, null, true);
                Program.mMessageBoxControl.OnEventMessageBox(args);
                able = false;
            }
            else if (!Program.mMainView.mGeneral.IsValidFilename(sFileToLookFor, true))
            {
                able = false;
            }
            else
            {
                int Index = Files.FindIndex(fnFindIndex);
                if (Index == -1)
                {
                    able = true;
                }
                else
                {
                    MessageBoxArgs args = new MessageBoxArgs("ID_FILE_ALREADY_EXISTS",
                        "ID_OVERWRITE_THE_ORIGINAL_FILE", MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0,
                        TimeoutResult.Timeout, new ResponseDelegate(ReplyOverwriteFileYesOrNo), false);
                    Program.mMessageBoxControl.OnEventMessageBox(args);
                    able = bReply;
                }
            }
            return able;
        }

        /// <summary>
        /// Any reply other than the localized Yes text sets false.
        /// </summary>
        private void ReplyOverwriteFileYesOrNo(string reply)
        {
            if (reply == Program.mMainView.mGeneral.TEXT("ID_BUTTON_YES"))
            {
                bReply = true;
            }
            else
            {
                bReply = false;
            }
        }
        
        /// <summary>
        /// Does nothing but show a message when the USB root is missing. Otherwise it creates both
        /// folders if needed, copies every USB file over any local file of the same name, and
        /// reports completion with a 5000 timeout. A newly created USB folder is empty, so nothing
        /// is copied. The page is refreshed in both cases.
        /// </summary>
        public void DoCopyAllTPFromUsb()
        {

            if (!Directory.Exists("\\Hard Disk"))
            {
                MessageBoxArgs args = new MessageBoxArgs("ID_FILE_NOT_FOUND",
                        "ID_PLEASE_ENSURE_USB_WITH_TEST_PROGRAMS_", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0,
                        TimeoutResult.Cancel, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
            }
            else
            {
                //Make sure destination folder exists, if not create it
                DirectoryInfo destination = new DirectoryInfo("Intel\\DPI\\Test Programs\\");
                if(!destination.Exists)
                    destination.Create();

               //Make sure source folder exists, if not create it
                DirectoryInfo source = new DirectoryInfo("Hard Disk\\Test Programs\\");
                if (!source.Exists)
                    source.Create();


                //copy the files referenced by the source folder contents, into the destination folder contents
                foreach (FileInfo fi in source.GetFiles())
                {
                    // use the source (USB) folder for opening the file
                    string source_file_and_directory = "Hard Disk\\Test Programs\\" + fi.Name;

                    //use the main folder when copying the file (it may or may not exist in that directory)
                    string destination_file_and_directory = "Intel\\DPI\\Test Programs\\" + fi.Name;

                    // copy the file
                    File.Copy(source_file_and_directory, destination_file_and_directory, true);
                }
                {
                    MessageBoxArgs args = new MessageBoxArgs("ID_FINISHED",
                            "ID_ALL_TEST_PROGRAMS_COPIED_FROM_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 5000,
                            TimeoutResult.Timeout, null, false);
                    Program.mMessageBoxControl.OnEventMessageBox(args);
                }
            }

            //refresh page
            GetData();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
            PEV.HighLightLabels();


        }
        /// <summary>
        /// Returns early without refreshing the page, since copying out leaves the local list
        /// unchanged.
        /// </summary>
        public void DoCopyAllTPToUsb()
        {
            if (!Directory.Exists("\\Hard Disk"))
            {
                MessageBoxArgs args = new MessageBoxArgs("ID_FILE_NOT_FOUND",
                        "ID_PLEASE_ENSURE_USB_WITH_TEST_PROGRAMS_", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 0,
                        TimeoutResult.Cancel, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
                return;
            }


            //Make sure destination folder exists, if not create it
            DirectoryInfo destination = new DirectoryInfo("Hard Disk\\Test Programs\\");
            if (!destination.Exists)
                destination.Create();


            //Make sure source folder exists, if not create it
            DirectoryInfo source = new DirectoryInfo("Intel\\DPI\\Test Programs\\");
            if (!source.Exists)
                source.Create();


            //copy the files referenced by the source folder contents, into the destination folder contents
            foreach (FileInfo fi in source.GetFiles())
            {
                string source_file_and_directory = "Intel\\DPI\\Test Programs\\" + fi.Name;
                string destination_file_and_directory = "Hard Disk\\Test Programs\\" + fi.Name;
                File.Copy(source_file_and_directory, destination_file_and_directory, true);
            }
            {
                MessageBoxArgs args = new MessageBoxArgs("ID_FINISHED",
                        "ID_ALL_TEST_PROGRAMS_COPIED_TO_USB", MessageBoxExButtons.OK, MessageBoxExIcon.Hand, 5000,
                        TimeoutResult.Timeout, null, false);
                Program.mMessageBoxControl.OnEventMessageBox(args);
            }


        }

        /// <summary>
        /// Copies the selected file to a typed name in the same folder. Overwriting is allowed
        /// here, because AbleToCreateFile has already asked about an existing name.
        /// </summary>
        public void DoCopySingleTP()
        {
            string source_file_and_directory = null;
            string destination_file_and_directory = null;

            if (PEV.iSelectedParameter == 0) //if the new was selected by mistake person just returned and never pressed escape
            {
                return;
            }
            
            source_file_and_directory = "Intel\\DPI\\Test Programs\\" + PEV.bcModify.DkL1Text;
           
            if (Program.mMainView.mAlphaEntry.Show(string.Empty, 20) == DialogResult.OK)
            {
                string filename = Program.mMainView.mAlphaEntry.GetResultString();
                sFileToLookFor = filename;
                if (AbleToCreateFile())
                {
                    destination_file_and_directory= "Intel\\DPI\\Test Programs\\" + filename;
                    File.Copy(source_file_and_directory, destination_file_and_directory, true);
       
                    GetData();
                    PEV.iSelectedParameter = Files.FindIndex(fnFindIndex);
                    PEV.WhichParameterToHighlight();
                    FormatLabelsHandler();
                    PEV.HighLightLabels();

                }
            }
        }
        #endregion

    }
}
