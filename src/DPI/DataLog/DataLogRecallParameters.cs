/*
 * Lists the data log files in the logging folder, newest first, and lets the user either recall
 * one or copy one to USB storage. The same page serves both jobs: m_SelType decides what Enter
 * does, and SetRecall or SetUsbTransfer switches it and retitles the page. GetData fills fileList
 * and the on-screen rows in the same order, so a row index picks the same file in ModifyHandler.
 * Deleting and transferring both run in two steps: a message box is shown first, and the real work
 * happens in its reply callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DPI.View;

namespace DPI.DataLog
{
    public class DataLogRecallParameters : DPI.Classes.BaseParameters
    {
       
        /// <summary>
        /// Selects what Enter does on the chosen file; the field below starts at RECALL, the zero
        /// value, until SetUsbTransfer is called.
        /// </summary>
        enum TYPE { RECALL=0, USB_TRANSFER, }
        private TYPE m_SelType;
		/// <summary>
		/// Number of rows actually shown, at most 30; FKVisibleHandler and DoDeleteFile read it
		/// after GetData sets it.
		/// </summary>
		private int iNumberOfDataLogFiles;


		/// <summary>
		/// The constructor always titles the page for recall, so call this after construction to
		/// turn the page into the USB transfer list.
		/// </summary>
		public void SetUsbTransfer()
		{
			m_SelType = TYPE.USB_TRANSFER;
			PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_TRANSFER");
		}

        public void SetRecall()
        {
            m_SelType = TYPE.RECALL;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_RECALL");
        }

        #region FIELD DEFS
       
		/// <summary>
		/// Full listing in newest-first order, rebuilt by every GetData call; row i on screen is
		/// fileList[i].
		/// </summary>
		List<string> fileList = new List<string>();

        #endregion

        #region CONSTRUCTOR

		public DataLogRecallParameters(int selected_parameter) : base(selected_parameter)
		{
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_RECALL");
			Initialise();
		}

        #endregion

		/// <summary>
		/// Clears the page and the list, then lists the folder twice: once by path to count the
		/// files, and once as FileSystemInfo entries that can be sorted by write time.
		/// </summary>
		protected override void GetData()
		{
		    PEV.ClearData();
			fileList.Clear();

			//get a list of the data files
			string[] fileEntries = Directory.GetFiles(DataLogging.LoggingPath, "*"+DataLogging.LoggingExt);
			DirectoryInfo dir = new DirectoryInfo(DataLogging.LoggingPath);
			FileSystemInfo[] files = dir.GetFileSystemInfos("*" + DataLogging.LoggingExt);
			// Comparing b to a rather than a to b sorts in descending order, so the most recently
			// written file comes first and lands on the top row.
			Array.Sort(files, (FileSystemInfo a, FileSystemInfo b) => (b.LastWriteTime.CompareTo(a.LastWriteTime)));

			for (int i = 0; i < fileEntries.Length; i++)
			{
                fileList.Add(files[i].ToString());
			}

            iNumberOfDataLogFiles = fileList.Count;

			// With 45 log files, fileList keeps all 45 but only the first 30 (the newest) get
			// rows; with none, the page gets zero rows.
			if (iNumberOfDataLogFiles > 30)
				iNumberOfDataLogFiles = 30;

			// if none, set that
            PEV.iNumberOfParameters = iNumberOfDataLogFiles;

            for (int i = 0; i < iNumberOfDataLogFiles; i++)
            {
				PEV.sDescription[i] = Path.GetFileNameWithoutExtension(fileList[i]);
            }
            
            PEV.WhichParametersVisible();
		}
       
		public override void ModifyHandler()
		{
            // Enter does nothing on a row with no text, such as when the folder is empty.
            if (PEV.bcModify.DkL2Text != "")
            {
                // Enter
                switch (m_SelType)
                {
                    case TYPE.RECALL:
                        // fileList is in the same newest-first order as the rows, so the selected
                        // row index picks the file whose name is shown.
                        int sel = PEV.iSelectedParameter;
                        Program.mMainView.mDataLogging.m_Filename = Path.GetFileNameWithoutExtension(fileList[sel]);
                        Program.mMainView.mDataLogging.ReadFileHeader();
                        Program.mMainView.mMenu.SetUpMenu(Program.mMainView.mMenu.mDATALOG_RECALL, 0);
                        // Leaves this page once the header of the recalled file has been read and
                        // the recall menu is set up.
                        BackHandler(string.Empty);
                        break;

                    case TYPE.USB_TRANSFER:
                        DoFileTransfer();
                        break;
                }
	            
            }
		}

	    private void DoFileTransfer()
	    {
            DoCopyToUsb();
	    }
    
        public override void FKVisibleHandler()
        {
            // FK1 always carries the delete image; the branches below only decide whether it is
            // shown.
            PEV.bcFK1.DkPB1Image = View.DMainView.mLoadImages.GetDelete();
	        
            if (iNumberOfDataLogFiles > 0)
            {
                PEV.bcFK1.Visible = true;
                PEV.bcFK2.Visible = false;
            }
            else
            {
                // no DPI files in this directory
                PEV.bcFK1.Visible = false;
                PEV.bcFK2.Visible = false;
            }
        }

        public override void FK1Handler()
        {
           DoFileErase();
        }

         private void DoFileErase()
         {
            // Asks for confirmation; the deletion itself runs in DoDeleteFile, which receives the
            // text of the button pressed.
            Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_CONFIRM_DELETE",
                         "ID_ARE_YOU_SURE__DELETE", Utils.MessageBoxExLib.MessageBoxExButtons.YesNo, 
                         Utils.MessageBoxExLib.MessageBoxExIcon.Question, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, DoDeleteFile, false);
            Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs);
         }

         private void DoDeleteFile(string reply)
         {
             // The reply is compared with the Yes caption in the current language, so any other
             // reply, including a timeout, leaves the file alone.
             if (reply == (string)DView.CurrentLanguageTable["ID_BUTTON_YES"])
             {
                 // The name comes from the highlighted row's text, which GetData set to the file
                 // name without extension.
                 string filename = PEV.bcModify.DkL2Text;
                 Program.mMainView.mDataLogging.DeleteFile(filename);
                 //reload list
                 GetData();

                 // if selected last page item, move selection up
                 if (PEV.iSelectedParameter > (iNumberOfDataLogFiles - 1))
                 {
                     if (PEV.iSelectedParameter > 0)
                     {
                         --PEV.iSelectedParameter;
                         --PEV.iStartingParameter;
                     }
                 }

                 // Redraws the highlight and the labels for the new list and selection.
                 PEV.WhichParameterToHighlight();
                 FormatLabelsHandler();
                 PEV.HighLightLabels();
             }
         }

         /// <summary>
         /// Shows an information box only; the copy happens in ReplyCopyToUSB, whatever button
         /// reply comes back.
         /// </summary>
         public void DoCopyToUsb()
         {
             string s = Program.mMainView.mGeneral.TEXT("ID_PLEASE_ENSURE_USB_WITH_DATALOG_");
             s += "\r\n";
             s += Program.mMainView.mGeneral.TEXT("ID_ANY_FILES_WITH_SAME_NAME_");

             Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_COPY_DATALOG_TO_USB",
                 s, Utils.MessageBoxExLib.MessageBoxExButtons.OK, Utils.MessageBoxExLib.MessageBoxExIcon.Information,
                 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, ReplyCopyToUSB, false);
             Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs);
         }

         private void ReplyCopyToUSB(string reply)
         {
             // The copy needs the \Hard Disk folder; if it is missing, the user is asked to insert
             // the USB device and nothing is transferred.
             if (!Directory.Exists("\\Hard Disk"))
             {
                 Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs = new Utils.MessageBoxExLib.MessageBoxArgs("ID_FILE_NOT_FOUND",
                         "ID_PLEASE_ENSURE_USB_WITH_DATALOG_", Utils.MessageBoxExLib.MessageBoxExButtons.OK, 
                         Utils.MessageBoxExLib.MessageBoxExIcon.Hand, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
                 Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs);
             }
             else
             {
                 string sMessage;

                 // The highlighted row's file name is passed on, and the result only chooses which
                 // message key is shown.
                 if (Program.mMainView.mDataLogging.TransferFile(PEV.bcModify.DkL2Text))
                     sMessage = "ID_TRANSFER_COMPLETE";
                 else
                     sMessage = "ID_TRANSFER_ERROR";

                 Utils.MessageBoxExLib.MessageBoxArgs myMessageBoxArgs1 = new Utils.MessageBoxExLib.MessageBoxArgs("ID_DATALOG_TRANSFER",
                         sMessage, Utils.MessageBoxExLib.MessageBoxExButtons.OK,
                         Utils.MessageBoxExLib.MessageBoxExIcon.Hand, 0, Utils.MessageBoxExLib.TimeoutResult.Timeout, null, false);
                 Program.mMessageBoxControl.OnEventMessageBox(myMessageBoxArgs1);
             }
         }
    }
}
