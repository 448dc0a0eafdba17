/*
 * Lists the languages whose files exist in the Intel\\DPI\\Languages folder and switches the
 * instrument to the one chosen. GetData scans the folder, lists each recognised language file in a
 * fixed order with no gaps, and selects the row of the current language, so a row number is not
 * tied to any particular language. ModifyHandler therefore recovers the language by matching the
 * row's displayed text against the current language table. It then stores the language, waits for
 * queued settings writes to finish, reinitialises the settings file and hides the page and menus.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DPI.Classes;
using DPI.Controls;
using DPI.Utilities;
using DPI.View;

namespace DPI.GlobalSetup.Supervisor
{
    class LanguageParameters : BaseParameters
    { 
        const int MAX_LANGUAGES = 16;
        /// <summary>
        /// File names found in the language folder by the last GetData call.
        /// </summary>
        List<string> Files = new List<string>();
        /// <summary>
        /// Count of recognised language files. During the scan it is the next free row, and at the
        /// end it becomes the page's parameter count.
        /// </summary>
        int iNumberOfLanguageFiles;

        /// <summary>
        /// Only the title is set here, because the row count is not known until GetData has scanned
        /// the folder, which the overridden Initialise does first.
        /// </summary>
        public LanguageParameters(int selected_parameter) : base(selected_parameter)
        {
            PEV.lTitle.Text = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE];
            Initialise();
        }

        /// <summary>
        /// Order matters here. GetData must set the row count and selected row before visibility
        /// and highlighting are worked out, and the labels are filled last from sData.
        /// </summary>
        protected override void Initialise()
        {
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
            int index;
            
            // Set all the labels to be the current language
            // This is to cover the situation where the language is set to a language
            // for which there is no language file and hence no language description in the
            // language file.  This ensures the user can still read the parameters page options.
            for (index = 0; index < 32; index++)
            {
                PEV.sDescription[index] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE];
            }

            // The folder path is relative, so it resolves against the process's current directory,
            // and GetFiles throws if the folder is missing.
            DirectoryInfo directory = new DirectoryInfo("Intel\\DPI\\Languages");

            // The list is cleared on every scan so that repeated GetData calls do not pile up
            // duplicate names.
            Files.Clear();

            // Only bare file names are kept. List.Contains below compares them exactly and
            // case-sensitively, so a file appears only if its name matches a checked name
            // character for character.
            foreach (FileInfo file in directory.GetFiles())
            {
                Files.Add(file.Name);
            }

            Instrument.E_LANGUAGE language = Program.MyInstrument.GetLanguage();
            // Each recognised file takes the next row. For example, with only LanguageEnglish.lng
            // and LanguageGerman.lng present, English is row 0 and German row 1, and if the
            // instrument is set to German, iSelectedParameter becomes 1. If the current language
            // has no file, iSelectedParameter keeps its earlier value.
            iNumberOfLanguageFiles = 0;

            if (Files.Contains("LanguageEnglish.lng"))
            {
                // Entry text comes from the current language table, so the list is shown in the
                // active language, and that text is what ModifyHandler later matches on.
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_ENGLISH];

                if (language == Instrument.E_LANGUAGE.LANGUAGE_ENGLISH)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }   
                iNumberOfLanguageFiles++;  
            }

            if (Files.Contains("LanguageFrench.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_FRENCH];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_FRENCH)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }    
                iNumberOfLanguageFiles++; 
            }

            if (Files.Contains("LanguageGerman.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_GERMAN];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_GERMAN)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }  
                iNumberOfLanguageFiles++;  
            }

            if (Files.Contains("LanguageItalian.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_ITALIAN];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_ITALIAN)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }  
                iNumberOfLanguageFiles++;  
            }

            if (Files.Contains("LanguageSpanish.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_SPANISH];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_SPANISH)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguagePortuguese.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_PORTUGUESE];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_PORTUGUESE)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageRussian.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_RUSSIAN];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_RUSSIAN)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageChinese.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_CHINESE];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_CHINESE)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                }
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageJapanese.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_JAPANESE];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_JAPANESE)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;   
            }

            if (Files.Contains("LanguageUser1.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_1];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_1)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;   
            }

            if (Files.Contains("LanguageUser2.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_2];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_2)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageUser3.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_3];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_3)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageUser4.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_4];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_4)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageUser5.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_5];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_5)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageUser6.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_6];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_6)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;    
            }

            if (Files.Contains("LanguageUser7.lng"))
            {
                PEV.sData[iNumberOfLanguageFiles] = (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_7];
                if (language == Instrument.E_LANGUAGE.LANGUAGE_USER_7)
                {
                    PEV.iSelectedParameter = iNumberOfLanguageFiles;
                } 
                iNumberOfLanguageFiles++;   
            }

            // With no recognised files the count is zero, so the page has no rows.
            PEV.iNumberOfParameters = iNumberOfLanguageFiles;
            PEV.WhichParametersVisible();
        }

        public override void FormatLabelsHandler()
        {
            // Labels show a window of sData starting at iStartingParameter; with
            // iStartingParameter at 4, the first label shows sData[4]. Every label therefore needs
            // an sData entry at its offset.
            int index = PEV.iStartingParameter;

            foreach (ClickLabel label in PEV.LabelItems)
            {
                label.Text = PEV.sData[index];
                index++;
            }
        }

        public override void ModifyHandler()
        {
            // English is the default if the row's text matches none of the names below.
            Instrument.E_LANGUAGE language = Instrument.E_LANGUAGE.LANGUAGE_ENGLISH;
            int index = PEV.iSelectedParameter;

            // The row's text is compared with each language name in the current table, in the same
            // order as GetData. The first equal string wins, so two languages whose names
            // translate to the same text would both resolve to the earlier one.
            if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_ENGLISH])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_ENGLISH;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_FRENCH])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_FRENCH;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_GERMAN])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_GERMAN;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_ITALIAN])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_ITALIAN;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_SPANISH])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_SPANISH;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_PORTUGUESE])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_PORTUGUESE;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_RUSSIAN])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_RUSSIAN;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_CHINESE])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_CHINESE;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_JAPANESE])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_JAPANESE;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_1])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_1;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_2])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_2;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_3])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_3;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_4])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_4;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_5])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_5;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_6])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_6;
            }
            else if (PEV.sData[index] == (string)View.DView.CurrentLanguageTable[DLanguage.ID_LANGUAGE_USER_7])
            {
                language = Instrument.E_LANGUAGE.LANGUAGE_USER_7;
            }
            // The language is stored before the wait below, so any write it queues is covered by
            // that wait.
            Program.MyInstrument.SetLanguage(language);

            // Wait until all asynchronous file writes are complete before reiniting Global Settings
            while (Program.mXML_Write.Queue_XML_Write_Pending()) 
            {
                // Polls every 100 ms and blocks the calling thread until the queue reports nothing
                // pending, with no timeout.
                Thread.Sleep(100); // Wait some milliseconds for the asynchronous write to complete
            }

            Program.MyInstrument.SettingsFileReInitialise();

            // Go back to the start
            PEV.Hide();
            // After the switch, the page and the menus are hidden rather than redrawn with the old
            // text.
            Program.mMainView.mMenu.HideAll();
        }
    }
}
