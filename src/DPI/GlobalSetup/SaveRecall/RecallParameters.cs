/*
 * Lists the user setup files kept as XML in the settings folder and lets the user restore, delete,
 * or copy them to and from USB. GetData rebuilds the sorted list of file names, minus the reserved
 * instrument files and the .xml extension, into PEV.sDescription, and FormatLabelsHandler shows
 * the scrolled window of that list. Restore, delete and both copies first raise a Yes/No message
 * box and do their work in the response callback, which compares the reply with the localized Yes
 * text. The file acted on is named by PEV.bcModify.DkL2Text.
 */
using System;
using System.IO;
using DPI.Classes;
using Utils;
using Utils.MessageBoxExLib;
using Forms = System.Windows.Forms;
using DPI;

namespace DPI.GlobalSetup.SaveRecall
{
    public class RecallParameters : BaseParameters
    {
        /// <summary>
        /// Scratch list of matching file names, cleared and refilled by every GetData call.
        /// </summary>
        private System.Collections.Generic.List<String> Files = new System.Collections.Generic.List<String>();
        /// <summary>
        /// Count of names placed into PEV.sDescription by the last GetData; used to correct the
        /// selection after a delete and to decide whether the delete key shows.
        /// </summary>
        private int iNumberOfFiles;
       
        #region Constructor

        /// <summary>
        /// RecallParameters
        /// </summary>
        /// <param name="selected_parameter"></param>
        public RecallParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable["ID_USER_SETUP_FILES"];
         
            Initialise();
        }

        #endregion

        #region Abstract Function Implementation

        /// <summary>
        /// Get Data
        /// </summary>
        protected override void GetData()
        {
            int l_iIndex;

            // Blanks the first 32 entries so names from a longer previous list do not remain; this
            // expects sDescription and sData to hold at least 32 entries.
            for (l_iIndex = 0; l_iIndex < 32; l_iIndex++)
            {
                PEV.sData[l_iIndex] = "";
                PEV.sDescription[l_iIndex] = "";
            }

            var a_oInfo = new DirectoryInfo(@"Intel\DPI\Settings");
          
              Files.Clear();
              foreach (var a_oFile in a_oInfo.GetFiles("*.xml"))
              {
                 // The reserved instrument files are left out so they cannot be restored or
                 // deleted from this page.
                 if ((a_oFile.Name != "Instrument Settings.xml") && (a_oFile.Name != "Instrument Config.xml") && (a_oFile.Name != "As Shipped Settings.xml") && (a_oFile.Name != "Last Settings.xml"))
                 {
                    Files.Add(a_oFile.Name);
                 }
             }

             // Sorting with the default string comparer gives an alphabetical order, so a row
             // index refers to the same file between calls while the folder is unchanged.
             Files.Sort();

             l_iIndex = 0;
             iNumberOfFiles = 0;
             foreach (string fi in Files)
             {
                // Stops once every description slot is used, so files beyond that are not listed.
                if (l_iIndex >= PEV.sDescription.Length)
                {
                    break;
                }

                // Strips the four-character .xml extension; for example Test 1.xml becomes Test 1.
                var l_sTemp = fi.Remove(fi.Length - 4, 4);
                PEV.sDescription[l_iIndex] = l_sTemp;
                l_iIndex++;
                iNumberOfFiles++;
            }

            // The count is set before WhichParametersVisible so the view sizes its visible rows to
            // the file list.
            PEV.iNumberOfParameters = iNumberOfFiles;

            PEV.WhichParametersVisible();
         }

        /// <summary>
        /// Format the Labels
        /// </summary>
        public override void FormatLabelsHandler()
        {
            // Starts at the first visible row, so with iStartingParameter 3 the first label shows
            // the fourth file; rows past the list show the blanks left by GetData.
            int l_iDataIndex = PEV.iStartingParameter;

            foreach (Controls.ClickLabel l_llabel in PEV.LabelItems)
            {
                l_llabel.Text = (string)PEV.sDescription[l_iDataIndex];

                l_iDataIndex++;
            }
        }

        /// <summary>
        /// Modify Handler
        /// </summary>
        public override void ModifyHandler()
        {
            // Nothing is offered when no file name is selected.
            if (PEV.bcModify.DkL2Text != "")
            {
                // The selected file name is the box title, and ReplyRestoreUser runs when the user
                // answers.
                MessageBoxArgs l_oArgs = new MessageBoxArgs(PEV.bcModify.DkL2Text,
                                                            "ID_ARE_YOU_SURE__RESTORE_THESE_",
                                                            MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0,
                                                            TimeoutResult.Timeout,
                                                            new ResponseDelegate(ReplyRestoreUser), false);

                Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
            }
        }

        /// <summary>
        /// Reply Restore User
        /// </summary>
        /// <param name="reply">Reply</param>
        private void ReplyRestoreUser(string reply)
        {
            if (reply == (string)View.DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                String l_sFromFile = String.Empty;
                string l_sToFile = String.Empty;

                l_sFromFile = @"Intel\DPI\Settings\" + PEV.bcModify.DkL2Text + ".xml";
                l_sToFile = @"Intel\DPI\Settings\Instrument Settings.xml";
                // Overwrites the live settings file with the chosen one; the reinitialise call
                // after it then reads the newly copied settings.
                File.Copy(l_sFromFile, l_sToFile, true);

                Program.MyInstrument.SettingsFileReInitialise();

                // Closes the page and the menu once the restore is done.
                PEV.Hide();

                Program.mMainView.mMenu.HideAll();
            }
        }

        /// <summary>
        /// FK1 Handler
        /// </summary>
        public override void FK1Handler()
        {
            MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_CONFIRM_DELETE", "ID_ARE_YOU_SURE__DELETE",
                                                        MessageBoxExButtons.YesNo, MessageBoxExIcon.Question, 0,
                                                        TimeoutResult.Timeout, new ResponseDelegate(DoDeleteFile),
                                                        false);

            Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
        }

        /// <summary>
        /// FK2 Handler
        /// </summary>
        public override void FK2Handler()
        {
            if (PEV.iNumberOfParameters == 0)
            {
                // The copy-to-USB menu item is offered only when there are files to copy.
                Program.mMainView.mMenu.ItemAvailable(Menu.cMenu.E_ARTICLE.COPY_ALL_US_TO_USB, false);
            }
            else
            {
                Program.mMainView.mMenu.ItemAvailable(Menu.cMenu.E_ARTICLE.COPY_ALL_US_TO_USB, true);
            }

            Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mCOPY_US, (int)0);
            Program.mMainView.mMenu.Show();
        }
        
        /// <summary>
        /// Do Delete File
        /// </summary>
        /// <param name="reply">Reply</param>
        private void DoDeleteFile(string reply)
        {
            if (reply == (string)View.DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                var l_sFile = @"Intel\DPI\Settings\" + PEV.bcModify.DkL2Text + ".xml";
                // Deletes the file named by the current selection.
                File.Delete(l_sFile);

                // Rebuilds the list first so iNumberOfFiles reflects the deletion before the
                // selection is checked.
                GetData();

                // Moves the selection and window up one row when the deleted file was last; for
                // example with five files and row 4 selected, deleting leaves four, 4 > 3, so the
                // selection becomes 3, while deleting the only file leaves row 0 because the
                // second test fails.
                if (PEV.iSelectedParameter > (iNumberOfFiles - 1) && PEV.iSelectedParameter > 0)
                {
                    PEV.iSelectedParameter--;
                    PEV.iStartingParameter--;
                }

                // Highlight choice, label text and highlighting are refreshed in that order after
                // the list changes.
                PEV.WhichParameterToHighlight();

                FormatLabelsHandler();

                PEV.HighLightLabels();
            }
        }

        /// <summary>
        /// FK Visible Handler
        /// </summary>
        public override void FKVisibleHandler()
        {
            PEV.bcFK1.DkPB1Image = View.DMainView.mLoadImages.GetDelete();
            PEV.bcFK2.DkPB1Image = View.DMainView.mLoadImages.GetCopy();

            // The delete key appears only when there is a file to delete; the copy key stays
            // visible so copying from USB is still reachable with an empty list.
            if (iNumberOfFiles > 0)
			{
				PEV.bcFK1.Visible = true;
			}
			else
			{
				PEV.bcFK1.Visible = false;
			}

            PEV.bcFK2.Visible = true;
        }
        #endregion

        #region copy all US

        /// <summary>
        /// Do Copy All US From Usb
        /// </summary>
        public void DoCopyAllUSFromUsb()
        {
            // Joins the confirmation and the overwrite warning on two lines.
            string l_sMessage = (string)View.DView.CurrentLanguageTable["ID_ARE_YOU_SURE__COPY_FROM_USB"] + "\r\n" + (string)View.DView.CurrentLanguageTable["ID_ANY_FILES_WITH_SAME_NAME_"];

            MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_COPY_ALL_FILES_FROM_USB", l_sMessage, MessageBoxExButtons.YesNo,
                                                        MessageBoxExIcon.Warning, 0, TimeoutResult.Cancel,
                                                        new ResponseDelegate(ReplyCopyFromUSB), false);

            Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
        }

        /// <summary>
        /// Reply Copy From USB
        /// </summary>
        /// <param name="reply">Reply</param>
        private void ReplyCopyFromUSB(string reply)
        {
            if (reply == (string)View.DView.CurrentLanguageTable["ID_BUTTON_YES"])
            {
                // Checks that the USB settings folder exists before copying from it.
                var l_oDirInfo = new DirectoryInfo(@"Hard Disk\Settings\");

                if (!l_oDirInfo.Exists)
                {
                    MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_SETTINGS_", MessageBoxExButtons.OK,
                                                                MessageBoxExIcon.Hand, 0, TimeoutResult.Cancel, null, false);

                    Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
                }
                else
                {
                    // Copies every file and subfolder, overwriting same-named local files.
                    CopyAllFiles(@"Hard Disk\Settings\" , @"Intel\DPI\Settings\", true);

                    MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_FINISHED", "ID_ALL_SETUP_FILES_COPIED_FROM_USB", MessageBoxExButtons.OK,
                                                                MessageBoxExIcon.Information, 5000 , TimeoutResult.Timeout, null , false);

                    Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
                    
                    Initialise();
                }

                // Runs whether or not the copy happened, so the list, highlight and labels match
                // the folder afterwards.
                GetData();

                PEV.WhichParameterToHighlight();

                FormatLabelsHandler();

                PEV.HighLightLabels();
            }
        }

		/// <summary>
		/// Do Copy All US To Usb
		/// </summary>
		public void DoCopyAllUSToUsb()
		{
			string l_sMessage = (string) View.DView.CurrentLanguageTable["ID_ARE_YOU_SURE__COPY_TO_USB"] + "\r\n" + (string) View.DView.CurrentLanguageTable["ID_ANY_FILES_WITH_SAME_NAME_"];

			MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_COPY_ALL_FILES_TO_USB", l_sMessage, MessageBoxExButtons.YesNo,
			                                            MessageBoxExIcon.Warning, 0, TimeoutResult.Cancel,
			                                            new ResponseDelegate(ReplyCopyToUSB), false);

			Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
		}

		/// <summary>
		/// Reply Copy To USB
		/// </summary>
		/// <param name="reply">Reply</param>
		private void ReplyCopyToUSB(string reply)
		{
			if (reply == (string) View.DView.CurrentLanguageTable["ID_BUTTON_YES"])
			{
			    // Only the USB root is checked here, since CopyAllFiles creates the Settings
			    // folder on it if missing.
			    var l_oDirInfo = new System.IO.DirectoryInfo(@"\Hard Disk");

                if (!l_oDirInfo.Exists)
                {
					MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_FILE_NOT_FOUND", "ID_PLEASE_ENSURE_USB_WITH_SETTINGS_", MessageBoxExButtons.OK,
			                                                 MessageBoxExIcon.Hand, 0, TimeoutResult.Cancel, null, false);

			         Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
			     }
                else
                {
					// The local list is not refreshed afterwards because copying out does not
					// change it.
					CopyAllFiles(@"Intel\DPI\Settings\", @"Hard Disk\Settings\", true);

					MessageBoxArgs l_oArgs = new MessageBoxArgs("ID_FINISHED", "ID_ALL_SETUP_FILES_COPIED_TO_USB", MessageBoxExButtons.OK,
			                                                 MessageBoxExIcon.Information, 5000, TimeoutResult.Timeout, null, false);

			         Program.mMessageBoxControl.OnEventMessageBox(l_oArgs);
			     }
			 }                     
		}
        #endregion

        #region Copy To Flash

        /// <summary>
        /// Copy All Files
        /// </summary>
        /// <param name="sourceDirectory">Source Directory</param>
        /// <param name="targetDirectory">Target Directory</param>
        /// <param name="recursive">Recusive</param>
		public void CopyAllFiles(string sourceDirectory, string targetDirectory, bool recursive)
		{
			// Wraps the paths in DirectoryInfo objects for the recursive overload.
			CopyAllFiles(new DirectoryInfo(sourceDirectory), new DirectoryInfo(targetDirectory), recursive);
		}

        /// <summary>
        /// Copy All Files
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="target">Target</param>
        /// <param name="recursive">Recusive</param>
        public void CopyAllFiles(DirectoryInfo source, DirectoryInfo target, bool recursive)
		{
			//Check to see if target exists
			//Create if not
			if (!target.Exists)
			{
				// The target is created first so the file copies below have a folder to write
				// into.
				target.Create();
			}

			// Copy each file into its new directory.
			foreach (FileInfo fileToCopy in source.GetFiles())
			{
                // The instrument configuration file is skipped at every level; other files,
                // including the reserved settings files, are copied.
                if (fileToCopy.Name != "Instrument Config.xml")
                {
					// Overwrites any same-named file in the target; file errors are not caught
					// here and pass to the caller.
					fileToCopy.CopyTo(Path.Combine(target.FullName, fileToCopy.Name), true);
				}
			}

			// Copy each subdirectory using recursion.
			if (recursive)
			{
				foreach (DirectoryInfo subDirectory in source.GetDirectories())
				{
					// Each subfolder is copied into a same-named folder under the target, which
					// the recursive call creates.
					CopyAllFiles(subDirectory, new DirectoryInfo(Path.Combine(target.FullName, subDirectory.Name)), recursive);
				}
			}
		}
        #endregion
    }
}
