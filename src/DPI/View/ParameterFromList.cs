/*
 * Shows a list of choices in the parameter view and reports the outcome through a ListItemSelDel
 * callback. A title or item starting with ID_ is looked up as a resource key; other text is shown
 * as given. OK passes true with the selected index and can also close the view, and Back passes
 * false.
 */
using System;
using System.Collections.Generic;

using DPI.Classes;

namespace DPI.View
{
    class ParameterFromList : BaseParameters
    {
        /// <summary>
        /// Returns the index of the first exact, case-sensitive match; when nothing matches or the
        /// array is empty it returns 0, the same as a match on the first item.
        /// </summary>
        public static int GetIndex(string selected_parameter, string[] sItemArr)
        {
            int m_SIndex = 0;
            for (int cnt = 0; cnt < sItemArr.Length; cnt++)
            {
                if (selected_parameter == sItemArr[cnt])
                {
                    m_SIndex = cnt;
                    break;
                }
            }
            return m_SIndex;
        }

        private bool m_bCloseOnOK;
        private ListItemSelDel mSelDel;

        /// <summary>
        /// Copies the list into an array and hands off to the array constructor.
        /// </summary>
        public ParameterFromList(int selected_parameter, string sTitle, List<string> sItemList, bool bShowDateTime, bool bCloseOnOk, ListItemSelDel del)
            : this(selected_parameter, sTitle, sItemList.ToArray(), bShowDateTime, bCloseOnOk, del) 
        { }

        public ParameterFromList(int selected_parameter, string sTitle, string[] sItemArr, bool bShowDateTime, bool bCloseOnOk, ListItemSelDel del)
            : base(selected_parameter)
        {
            m_bCloseOnOK = bCloseOnOk;

            PEV.EnableDateTimeDisplay(bShowDateTime); 
            mSelDel = del;
            if (sTitle.StartsWith("ID_")) 
                PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT(sTitle); 
            else    
                PEV.lTitle.Text = sTitle; 
            PEV.iNumberOfParameters = sItemArr.Length;
            for (int i = 0; i < sItemArr.Length; i++)
            {
                //resources
                if(sItemArr[i].StartsWith("ID_"))
                    PEV.sData[i] =  Program.mMainView.mGeneral.TEXT(sItemArr[i]);
                else
                    PEV.sData[i] = sItemArr[i];
            }
            Initialise();
        }
       
        public override void ModifyHandler()
        {
            // The callback is optional. With m_bCloseOnOK set, the base BackHandler runs directly
            // and skips this class's override, so the callback gets the OK but no extra cancel.
            if (mSelDel != null) mSelDel(true, PEV.iSelectedParameter); //ok
            if (m_bCloseOnOK) base.BackHandler(string.Empty); //nb this is a close!!
        }
        public override void BackHandler(string s)
        {
            // Reports cancel with the current selection but does not call the base handler itself.
            if (mSelDel != null) mSelDel(false, PEV.iSelectedParameter); //cancel
        }

        public delegate void ListItemSelDel(bool bOK, int numRdgs);
    }
}
