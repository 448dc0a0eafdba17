using System;
using System.Drawing;
using DPI;
using DPI.View;
using DPI.Classes;
using Utils.MessageBoxExLib;

namespace Instrument
{
public partial class DInstrument
{
	public static Color COLOR_MEASURE = Color.Black;
	public static Color COLOR_CONTROL_IN_LIMITS = Color.Green;
	public static Color COLOR_CONTROL_OUT_OF_LIMITS = Color.Blue;
	public static Color COLOR_OVER_RANGE = Color.Red;

	// Analogue Output Structure.
	public struct AO_STRUCT
	{
		public int ao_index;
		public int ao_range;
		public E_RANGE sensor;
	}

	public partial struct SWT_INPUT_STRUCT
	{
		public E_INSTRUMENT_TYPE device_type;
		public int device_index;
	}

	// Volt Free Contact Structure.
	public struct VFC_STRUCT
	{
		public int vfc_index;
		public int vfc_contact;
	}

	/// <summary>
	/// Returns which device acts as the switch input, choosing a default when the stored choice is
	/// missing or unusable. The default is not written back to the settings file here.
	/// </summary>
	public SWT_INPUT_STRUCT GetSWTInput()
	{
		string buffer_mem = string.Empty;
		// The setting is read and checked once. Later calls return the cached swt_input until
		// b_swt_input is cleared.
		if(!(b_swt_input))
		{
			// The stored string is expected in the form "Tn Ix", as parsed below.
			buffer_mem = (string)mSettingsFile.GetSetting("SWT INPUT", string.Empty);
			// Have we saved a value yet, if not set default, 
			// otherwise check if the stored one is still valid.
			if( !CheckOptionFitted(buffer_mem)) buffer_mem = string.Empty;
			// Reached when nothing is saved or the saved device is no longer fitted. The fallback
			// is the first VFC if available, otherwise the first AO, even when no AO is available.
			if (buffer_mem == string.Empty)
			{
				// Check the first VFC, then the first AO.
				VFC vfc = Program.GetVFC(0);
				AnalogueOP usOP = Program.GetAnalogueOP(0);
				if( vfc!=null && vfc.Available)
				{
					buffer_mem = "T4 I0";
				}
				else if( usOP!=null && usOP.Available)
				{
					buffer_mem = "T3 I0";
				}
				else
				{
					// Default is the first AO.
                    buffer_mem = "T3 I0";
				}
            }
            // Only the characters at positions 1 and 4 are read, so "T3 I0" yields type 3, index
            // 0. Both numbers must be a single digit; a type or index of 10 or more cannot be
            // stored in this form.
            swt_input.device_type = (E_INSTRUMENT_TYPE)Convert.ToInt32(buffer_mem[1] - '0');
            swt_input.device_index = Convert.ToInt32(buffer_mem[4] - '0');
			b_swt_input = true;
		}
        SWT_INPUT_STRUCT ret_struct;
        ret_struct= swt_input;
        return (ret_struct);
    }

    // Parses a string to check whether the device is actually 
    // attached and available for use this method does not do
    // any switching but simply answers whether SWT INPUT attached 
    // to an AO or VFC can be selected to act as a switch.
    // Inputs: string s of the form "Tn Ix" where n is the 
    // type and x is the channel number.
    // Returns: true if device attached to selection exists
    private bool CheckOptionFitted(string s)
    {
        // Guards the indexing below. A string shorter than five characters still throws there and
        // is treated as not fitted by the catch.
        if (string.IsNullOrEmpty(s))
        {
            return false;
        }

        // Any parse or lookup failure falls through to false, so a corrupt setting makes the
        // caller pick a default instead of failing.
        try
        {
            SWT_INPUT_STRUCT sel;
            sel = new SWT_INPUT_STRUCT();
            sel.device_type = (E_INSTRUMENT_TYPE)Convert.ToInt32(s[1] - '0');
            sel.device_index = Convert.ToInt32(s[4] - '0');
            // Only AO and VFC types can be selected. Any other type code gives false.
            if( sel.device_type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
            {
                AnalogueOP usOP = Program.GetAnalogueOP(sel.device_index);
                if (usOP != null && usOP.Available)
                {
                    return true;
                }
            }
            else if ( sel.device_type == E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT)
            {
                VFC vfc = Program.GetVFC(sel.device_index);
                if (vfc != null && vfc.Available)
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Each flag is loaded from the settings file on first use and cached after that. A missing
    /// setting counts as not available, and any E_RANGE not listed returns false.
    /// </summary>
    public bool GetSensorAvailable(E_RANGE eParam)
    {
        bool retval = false;
        switch (eParam)
        {
            case E_RANGE.RANGE_SPI1:
                if(!bSpiAvail1Read)
                {
                    bSpiAvail1 = (bool)mSettingsFile.GetSetting("SPI AVAIL 1", false);
                    bSpiAvail1Read = true;
                }
                retval = bSpiAvail1;
                break;
            case E_RANGE.RANGE_SPI2:
                if (!bSpiAvail2Read)
                {
                    bSpiAvail2 = (bool)mSettingsFile.GetSetting("SPI AVAIL 2", false);
                    bSpiAvail2Read = true;
                }
                retval = bSpiAvail2;
                break;
            case E_RANGE.RANGE_SPI3:
                if (!bSpiAvail3Read)
                {
                    bSpiAvail3 = (bool)mSettingsFile.GetSetting("SPI AVAIL 3", false);
                    bSpiAvail3Read = true;
                }
                retval = bSpiAvail3;
                break;
            case E_RANGE.RANGE_IDOS1:
                if (!bIdosAvail1Read)
                {
                    bIdosAvail1 = (bool)mSettingsFile.GetSetting("IDOS AVAIL 1", false);
                    bIdosAvail1Read = true;
                }
                retval = bIdosAvail1;
                break;
            case E_RANGE.RANGE_IDOS2:
                if (!bIdosAvail2Read)
                {
                    bIdosAvail2 = (bool)mSettingsFile.GetSetting("IDOS AVAIL 2", false);
                    bIdosAvail2Read = true;
                }
                retval = bIdosAvail2;
                break;
            case E_RANGE.RANGE_IDOS3:
                if (!bIdosAvail3Read)
                {
                    bIdosAvail3 = (bool)mSettingsFile.GetSetting("IDOS AVAIL 3", false);
                    bIdosAvail3Read = true;
                }
                retval = bIdosAvail3;
                break;
        }
        return retval;
    }

	/// <summary>
	/// A save is queued only when the value differs from the cached flag. Setting the Read flag
	/// stops a later GetSensorAvailable from reloading a stale value from the file.
	/// </summary>
	public void SetSensorAvailable(E_RANGE eParam, bool bConnected)
	{
		// The connected flag is only saved if it has changed since last time.
		bool b_saveIt = false;
		string id_str = string.Empty;
		XML_Write_Args xmlarg;
		// Make sure the cached flag holds the stored value before comparing.
		GetSensorAvailable(eParam);

        switch( eParam)
        {
            case E_RANGE.RANGE_SPI1:
                // The flag has been loaded above, so the comparison is against the stored value.
                if( bSpiAvail1 != bConnected)
                {
                    b_saveIt = true;
                    bSpiAvail1 = bConnected;
                    id_str = "SPI AVAIL 1";
                    bSpiAvail1Read = true;
                }
                break;
            case E_RANGE.RANGE_SPI2:
                if (bSpiAvail2 != bConnected)
                {
                    b_saveIt = true;
                    bSpiAvail2 = bConnected;
                    id_str = "SPI AVAIL 2";
                    bSpiAvail2Read = true;
                }
                break;
            case E_RANGE.RANGE_SPI3:
                if (bSpiAvail3 != bConnected)
                {
                    b_saveIt = true;
                    bSpiAvail3 = bConnected;
                    id_str = "SPI AVAIL 3";
                    bSpiAvail3Read = true;
                }
                break;
            case E_RANGE.RANGE_IDOS1:
                if (bIdosAvail1 != bConnected)
                {
                    b_saveIt = true;
                    bIdosAvail1 = bConnected;
                    id_str = "IDOS AVAIL 1";
                    bIdosAvail1Read = true;
                }
                break;
            case E_RANGE.RANGE_IDOS2:
                if (bIdosAvail2 != bConnected)
                {
                    b_saveIt = true;
                    bIdosAvail2 = bConnected;
                    id_str = "IDOS AVAIL 2";
                    bIdosAvail2Read = true;
                }
                break;
            case E_RANGE.RANGE_IDOS3:
                if (bIdosAvail3 != bConnected)
                {
                    b_saveIt = true;
                    bIdosAvail3 = bConnected;
                    id_str = "IDOS AVAIL 3";
                    bIdosAvail3Read = true;
                }
                break;
        }

	    if(b_saveIt)
	    {
	        // The write goes through the XML write queue, so it happens later through
	        // SaveSensorAvailable and not on this call.
	        xmlarg = new XML_Write_Args(SaveSensorAvailable, id_str, bConnected);
	        Program.mXML_Write.Queue_XML_Write_Push(ref xmlarg);
	    }
	}

    /// <summary>
    /// Queue callback. The arguments arrive as the setting name and the boolean value given to
    /// XML_Write_Args.
    /// </summary>
    private void SaveSensorAvailable(object fileStr, object object2)
    {
        bool bSensorAvail = Convert.ToBoolean(object2);
        string sPath = Convert.ToString(fileStr);
        mSettingsFile.SaveSetting(sPath, bSensorAvail);
    }
}
}
