/*
 * Keeps the instrument's user settings in cached fields backed by mSettingsFile: per-contact VFC
 * entries, audio, backlight, calibration reminders, and the IEEE488, RS232 and Ethernet link
 * options. A Get method reads the file only while its b_ flag is false, stores the result in the
 * matching field and sets the flag, so later calls return the field. A Set method compares against
 * that field. On a change it updates the field, applies any live effect on the hardware or view,
 * queues a deferred write through DPI.Program.mXML_Write and sets the flag. The queued private
 * Save method later receives two boxed objects and writes them under the setting's key. The
 * key-click pair is the exception: it reads and writes the file directly, with no cache or flag.
 */
using System;


namespace Instrument
{
	public partial class DInstrument
	{
		public void SetVfcAnalogueOpRange(int vfc_contact, int iValue)
		{
			// The comparison uses the cached field even if that field has never been loaded. When
			// they match, nothing is queued and the flag is left as it was, so the next Get still
			// reads an unloaded value from the file. An index outside the array throws
			// IndexOutOfRangeException before anything changes.
			if( vfc_analogue_op_range[vfc_contact] != iValue )
			{
				vfc_analogue_op_range[vfc_contact] = iValue;

				// The write is deferred: the delegate and the boxed contact and value go onto the
				// shared queue. SaveVfcAnalogueOpRange runs later and receives them as object1 and
				// object2.
				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcAnalogueOpRange), vfc_contact, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				// Marks the field as loaded, so GetVfcAnalogueOpRange returns the new value.
				// Without the flag it would read the file, which may not hold the new value until
				// the queued write has run.
				b_vfc_analogue_op_range[vfc_contact] = true;
			}
		}
		/// <summary>
		/// Callback for the queued write. object1 is the boxed contact number and is unboxed with a
		/// direct int cast, so it must be an int; object2 goes through Convert.ToInt32.
		/// </summary>
		private void SaveVfcAnalogueOpRange(object object1, object object2)
		{
			// Builds the key suffix with no separator: contact 3 gives "C3", so the setting is
			// stored as "VFC ANALOGUE OP RANGEC3".
			string key = "C" + ((int)object1).ToString();

			int value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("VFC ANALOGUE OP RANGE" + key, (int)value);
		}
		/// <summary>
		/// Lazily loads one contact's output range, and a missing setting reads as 0. Once loaded,
		/// later calls return the cached field without touching the file.
		/// </summary>
		public int GetVfcAnalogueOpRange(int vfc_contact)
		{
			int value;

			if( b_vfc_analogue_op_range[vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString();

				value = (int)mSettingsFile.GetSetting("VFC ANALOGUE OP RANGE" + key, 0);

				vfc_analogue_op_range[vfc_contact] = value;
				
				b_vfc_analogue_op_range[vfc_contact] = true;
			}

			value = vfc_analogue_op_range[vfc_contact];

			return value;
		}
		/// <summary>
		/// Times are cached per index and contact pair as SYSTEMTIME. They are stored as the
		/// unsigned number made by ConvertTimeToUL, which GetVfcFutureTime turns back with
		/// ConvertULToTime.
		/// </summary>
		public void SetVfcFutureTime(int vfc_index, int vfc_contact, SYSTEMTIME tTime)
		{
			// An equal time queues nothing and leaves the flag unchanged.
			if( vfc_future_time[vfc_index, vfc_contact].Equals(tTime) == false )
			{
				vfc_future_time[vfc_index, vfc_contact] = tTime;

				uint tmp = (uint)ConvertTimeToUL(tTime);

				// Both fields of the local struct are assigned, which C# requires before it can be
				// boxed and passed. The boxed copy carries the index pair to SaveVfcFutureTime as
				// it was when queued.
				VFC_STRUCT vfc;
				vfc.vfc_index = vfc_index;
				vfc.vfc_contact = vfc_contact;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcFutureTime), vfc, tmp);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_vfc_future_time[vfc_index, vfc_contact] = true;
			}
		}
		private void SaveVfcFutureTime(object object1, object object2)
		{
			// object1 is unboxed as VFC_STRUCT, so any other type queued with this callback throws
			// InvalidCastException when the write runs.
			VFC_STRUCT vfc = (VFC_STRUCT)object1;
			int vfc_index = vfc.vfc_index;
			int vfc_contact = vfc.vfc_contact;

			// Two-index key: contact 2 and index 1 give "C2 D1", stored as "VFC FUTURE TIMEC2 D1".
			// Every per-pair setting in this file uses this layout, so each Get and Save must
			// build it the same way.
			string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

			uint value = Convert.ToUInt32(object2);

			mSettingsFile.SaveSetting("VFC FUTURE TIME" + key, (uint)value);
		}
		public SYSTEMTIME GetVfcFutureTime(int vfc_index, int vfc_contact)
		{
			SYSTEMTIME time;

			if( b_vfc_future_time[vfc_index, vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

				// A missing setting reads as 0, which passes through ConvertULToTime like any
				// stored value.
				uint tmp = (uint)mSettingsFile.GetSetting("VFC FUTURE TIME" + key, (uint)0);

				time = ConvertULToTime(tmp);
				vfc_future_time[vfc_index, vfc_contact] = time;
				
				b_vfc_future_time[vfc_index, vfc_contact] = true;
			}

			time = vfc_future_time[vfc_index, vfc_contact];

			return time;
		}
		/// <summary>
		/// Dates are cached as SYSTEMTIME but saved as the string from GetDateString, built from
		/// the day, month and year each cast to byte. GetVfcFutureDate parses that string back with
		/// GetDate.
		/// </summary>
		public void SetVfcFutureDate(int vfc_index, int vfc_contact, SYSTEMTIME date)
		{
			if( vfc_future_date[vfc_index, vfc_contact].Equals(date) == false )
			{
				vfc_future_date[vfc_index, vfc_contact] = date;

				string value = GetDateString((byte)date.wDay, (byte)date.wMonth, (byte)date.wYear);

				VFC_STRUCT vfc;
				vfc.vfc_index = vfc_index;
				vfc.vfc_contact = vfc_contact;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcFutureDate), vfc, value);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_vfc_future_date[vfc_index, vfc_contact] = true;
			}
		}
		private void SaveVfcFutureDate(object object1, object object2)
		{
			VFC_STRUCT vfc = (VFC_STRUCT)object1;
			int vfc_index = vfc.vfc_index;
			int vfc_contact = vfc.vfc_contact;

			string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

			// object2 is the string built in SetVfcFutureDate. It is cast rather than converted,
			// so it must be a string.
			string value = (string)object2;

			mSettingsFile.SaveSetting("VFC FUTURE DATE" + key, value);
		}
		public SYSTEMTIME GetVfcFutureDate(int vfc_index, int vfc_contact)
		{
			SYSTEMTIME date;

			if( b_vfc_future_date[vfc_index, vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

				string defaultValue = String.Empty;
				string now = String.Empty;
				// The default is the current date string from GetNowString, in the area's order as
				// GetDate reads it, so a contact with no saved date reads as today. That value is
				// then cached and is not refreshed on later calls.
				DPI.Program.MyInstrument.GetNowString(ref defaultValue, ref now, GetAreaOfUse() == E_AREA_OF_USE.AREA_NORTH_AMERICA);

				string value = (string)mSettingsFile.GetSetting("VFC FUTURE DATE" + key, defaultValue);

				// Turns the saved or default string back into a SYSTEMTIME. The cache then holds
				// the parsed form, not the string.
				date = GetDate(value);
				vfc_future_date[vfc_index, vfc_contact] = date;

				b_vfc_future_date[vfc_index, vfc_contact] = true;
			}

			date = vfc_future_date[vfc_index, vfc_contact];

			return date;
		}
		/// <summary>
		/// Stores the range enum per pair. The save converts it to its underlying integer, and
		/// GetVfcRange casts that integer back.
		/// </summary>
		public void SetVfcRange(int vfc_index, int vfc_contact, DPI.View.E_RANGE eValue)
		{
			if( vfc_range[vfc_index, vfc_contact] != eValue )
			{
				vfc_range[vfc_index, vfc_contact] = eValue;

				VFC_STRUCT vfc;
				vfc.vfc_index = vfc_index;
				vfc.vfc_contact = vfc_contact;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcRange), vfc, eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_vfc_range[vfc_index, vfc_contact] = true;
			}
		}
		private void SaveVfcRange(object object1, object object2)
		{
			VFC_STRUCT vfc = (VFC_STRUCT)object1;
			int vfc_index = vfc.vfc_index;
			int vfc_contact = vfc.vfc_contact;

			string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

			// Convert.ToInt32 accepts the boxed enum through IConvertible and yields its numeric
			// value.
			int value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("VFC RANGE" + key, value);
		}
		public DPI.View.E_RANGE GetVfcRange(int vfc_index, int vfc_contact)
		{
			DPI.View.E_RANGE eValue;

			if( b_vfc_range[vfc_index, vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

				// The default 1 is cast to E_RANGE, so an unsaved pair reads as whichever member
				// has the value 1.
				eValue = (DPI.View.E_RANGE)mSettingsFile.GetSetting("VFC RANGE" + key, 1);

				vfc_range[vfc_index, vfc_contact] = eValue;

				b_vfc_range[vfc_index, vfc_contact] = true;
			}

			eValue = vfc_range[vfc_index, vfc_contact];

			return eValue;
		}
		/// <summary>
		/// Follows the same pattern as SetVfcRange for the task enum, stored as its integer under
		/// "VFC TASK".
		/// </summary>
		public void SetVfcTask(int vfc_index, int vfc_contact, E_INSTRUMENT_TASK eValue)
		{
			if( vfc_task[vfc_index, vfc_contact] != eValue )
			{
				vfc_task[vfc_index, vfc_contact] = eValue;

				VFC_STRUCT vfc;
				vfc.vfc_index = vfc_index;
				vfc.vfc_contact = vfc_contact;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcTask), vfc, eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_vfc_task[vfc_index, vfc_contact] = true;
			}
		}
		private void SaveVfcTask(object object1, object object2)
		{
			VFC_STRUCT vfc = (VFC_STRUCT)object1;
			int vfc_index = vfc.vfc_index;
			int vfc_contact = vfc.vfc_contact;

			string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

			int value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("VFC TASK" + key, value);
		}
		public E_INSTRUMENT_TASK GetVfcTask(int vfc_index, int vfc_contact)
		{
			E_INSTRUMENT_TASK eValue;

			if( b_vfc_task[vfc_index, vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

				// The default 0 is cast to E_INSTRUMENT_TASK. Any integer read from the file is
				// cast without a range check, so a value matching no member is returned as it is.
				eValue = (E_INSTRUMENT_TASK)mSettingsFile.GetSetting("VFC TASK" + key, 0);

				vfc_task[vfc_index, vfc_contact] = eValue;

				b_vfc_task[vfc_index, vfc_contact] = true;
			}

			eValue = vfc_task[vfc_index, vfc_contact];

			return eValue;
		}
		/// <summary>
		/// The percentage condition per pair is stored as a plain int, and no range is enforced
		/// here.
		/// </summary>
		public void SetVfcPercentageCondition(int vfc_index, int vfc_contact, int iValue)
		{
			if( vfc_percentage_condition[vfc_index, vfc_contact] != iValue )
			{
				vfc_percentage_condition[vfc_index, vfc_contact] = iValue;

				VFC_STRUCT vfc;
				vfc.vfc_index = vfc_index;
				vfc.vfc_contact = vfc_contact;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveVfcPercentageCondition), vfc, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_vfc_percentage_condition[vfc_index, vfc_contact] = true;
			}
		}
		private void SaveVfcPercentageCondition(object object1, object object2)
		{
			VFC_STRUCT vfc = (VFC_STRUCT)object1;
			int vfc_index = vfc.vfc_index;
			int vfc_contact = vfc.vfc_contact;

			string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

			int value = Convert.ToInt32(object2);

			mSettingsFile.SaveSetting("VFC PERCENTAGE CONDITION" + key, value);
		}
		public int GetVfcPercentageCondition(int vfc_index, int vfc_contact)
		{
			int value = 0;

			if( b_vfc_percentage_condition[vfc_index, vfc_contact] == false )
			{
				string key = "C" + vfc_contact.ToString() + " D" + vfc_index.ToString();

				// A missing setting reads as 0 for that pair.
				value = (int)mSettingsFile.GetSetting("VFC PERCENTAGE CONDITION" + key, 0);

				vfc_percentage_condition[vfc_index, vfc_contact] = value;

				b_vfc_percentage_condition[vfc_index, vfc_contact] = true;
			}

			value = vfc_percentage_condition[vfc_index, vfc_contact];

			return value;
		}
		/// <summary>
		/// Unlike the other setters, this one writes the file at once, with no change check, queue
		/// or flag, and then sets DkKeyClickOffOn. iValue is passed by ref but is not changed here.
		/// </summary>
		public void SetKeyClickOffOn(ref int iValue)
		{
			mSettingsFile.SaveSetting("AUDIO VOLUME OFF/ON", (int)iValue);

			DkKeyClickOffOn = iValue;
		}
		/// <summary>
		/// Returns nothing. It reads the file on every call, with a default of 1, and leaves the
		/// result in DkKeyClickOffOn for callers to read.
		/// </summary>
		public void GetKeyClickOffOn()
		{
			int iValue;

			iValue = (int)mSettingsFile.GetSetting("AUDIO VOLUME OFF/ON", 1);

			DkKeyClickOffOn = iValue;
		}
		/// <summary>
		/// The new volume is applied through SetVolume straight away; only the file write is
		/// deferred.
		/// </summary>
		public void SetAudioVolume(uint iValue)
		{
			if( audio_volume != iValue )
			{
				audio_volume = iValue;

				SetVolume(iValue);

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveAudioVolume), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_audio_volume = true;
			}
		}
		/// <summary>
		/// The first argument is unused here, and these unindexed settings queue null for it. Only
		/// object2 carries the value.
		/// </summary>
		private void SaveAudioVolume(object sensor, object object2)
		{
			uint value = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("AUDIO VOLUME", (uint)value);
		}
		public uint GetAudioVolume()
		{
			uint value;

			if( b_audio_volume == false )
			{
				// The default is used when no volume is saved. It is cached in audio_volume and
				// returned unchanged by later calls.
				uint defaultValue = 0xEFFFEFFF;
				value = (uint)mSettingsFile.GetSetting("AUDIO VOLUME", defaultValue);

				audio_volume = value;
				
				b_audio_volume = true;
			}

			value = audio_volume;

			return value;
		}
		/// <summary>
		/// The brightness goes to the main view's backlight through SetFull before the save is
		/// queued, so it shows at once.
		/// </summary>
		public void SetBacklightBrightness(uint iValue)
		{
			if( backlight_brightness != iValue )
			{
				backlight_brightness = iValue;

				DPI.Program.mMainView.mBacklight.SetFull(iValue);

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveBacklightBrightness), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_backlight_brightness = true;
			}
		}
		private void SaveBacklightBrightness(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BACKLIGHT BRIGHTNESS", value);
		}
		public uint GetBacklightBrightness()
		{
			uint value;

			if( b_backlight_brightness == false )
			{
				// When nothing is saved, brightness 2 is returned and cached.
				int defaultValue = 2;
				value = (uint)mSettingsFile.GetSetting("BACKLIGHT BRIGHTNESS", (uint)defaultValue);

				backlight_brightness = value;

				b_backlight_brightness = true;
			}

			value = backlight_brightness;

			return value;
		}
		/// <summary>
		/// The interval is converted to its unsigned form once, so the timeout sent to the
		/// backlight and the value saved are the same number.
		/// </summary>
		public void SetBacklightInterval(SYSTEMTIME time)
		{
			if( backlight_interval.Equals(time) == false )
			{
				backlight_interval = time;

				uint tmp = (uint)ConvertTimeToUL(time);

				DPI.Program.mMainView.mBacklight.SetTimeout(tmp);

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveBacklightInterval), null, tmp);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_backlight_interval = true;
			}
		}
		private void SaveBacklightInterval(object sensor, object object2)
		{
			uint value = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("BACKLIGHT INTERVAL", (uint)value);
		}
		public SYSTEMTIME GetBacklightInterval()
		{
			SYSTEMTIME interval;

			if( b_backlight_interval == false )
			{
				// The default 1200 is in the unsigned form that ConvertULToTime expects, not a
				// SYSTEMTIME.
				uint uiSettings = (uint)mSettingsFile.GetSetting("BACKLIGHT INTERVAL", (uint)1200);

				interval = this.ConvertULToTime(uiSettings);

				backlight_interval = interval;

				b_backlight_interval = true;
			}

			interval = backlight_interval;

			return interval;
		}
		/// <summary>
		/// Condition 0 sets the backlight timeout to 0. Any other value sets the timeout from the
		/// backlight interval. For example, condition 1 with no saved interval sends
		/// ConvertTimeToUL of the time loaded from the default 1200.
		/// </summary>
		public void SetBacklightCondition(uint iValue)
		{
			if( backlight_condition != iValue )
			{
				backlight_condition = iValue;

				if( iValue == 0 )
				{
					DPI.Program.mMainView.mBacklight.SetTimeout(0);
				}
				else
				{
					// The interval is read through the getter rather than the field, so an
					// interval not yet loaded comes from the file instead of the field's initial
					// contents.
					uint time = (uint)this.ConvertTimeToUL(GetBacklightInterval());
					DPI.Program.mMainView.mBacklight.SetTimeout(time);
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveBacklightCondition), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_backlight_condition = true;
			}
		}
		private void SaveBacklightCondition(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("BACKLIGHT CONDITION", value);
		}
		public uint GetBacklightCondition()
		{
			uint value = 0;

			if( b_backlight_condition == false )
			{
				uint defaultValue = 0;

				value = (uint)mSettingsFile.GetSetting("BACKLIGHT CONDITION", (uint)defaultValue);

				backlight_condition = value;

				b_backlight_condition = true;
			}

			value = backlight_condition;

			return value;
		}
		/// <summary>
		/// The calibration period has no live effect: it is only cached and queued for saving.
		/// </summary>
		public void SetCalibrationPeriod(uint iValue)
		{
			if( calibration_period != iValue )
			{
				calibration_period = iValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveCalibrationPeriod), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_calibration_period = true;
			}
		}
		private void SaveCalibrationPeriod(object sensor, object object2)
		{
			uint value = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("CALIBRATION PERIOD", (uint)value);
		}
		public uint GetCalibrationPeriod()
		{
			uint value;

			if( b_calibration_period == false )
			{
				// The default is 1 * 365, which is 365.
				value = (uint)mSettingsFile.GetSetting("CALIBRATION PERIOD", (uint)(1 * 365));

				calibration_period = value;

				b_calibration_period = true;
			}

			value = calibration_period;

			return value;
		}
		/// <summary>
		/// The due reminder is also only cached and saved. When nothing is stored, 5 is read back.
		/// </summary>
		public void SetDueReminder(uint iValue)
		{
			if( due_reminder != iValue )
			{
				due_reminder = iValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveDueReminder), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_due_reminder = true;
			}
		}
		private void SaveDueReminder(object sensor, object object2)
		{
			uint value = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("DUE REMINDER", (uint)value);
		}
		public uint GetDueReminder()
		{
			uint value;

			if( b_due_reminder == false )
			{
				value = (uint)mSettingsFile.GetSetting("DUE REMINDER", (uint)5);

				due_reminder = value;

				b_due_reminder = true;
			}

			value = due_reminder;

			return value;
		}
		/// <summary>
		/// The enable value for the due reminder is stored as an int under "DUE REMINDER
		/// DISABLE/ENABLE", and an unsaved value reads as 0.
		/// </summary>
		public void SetDueReminderEnable(int iValue)
		{
			if( due_reminder_enable != iValue )
			{
				due_reminder_enable = iValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveDueReminderEnable), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_due_reminder_enable = true;
			}
		}
		private void SaveDueReminderEnable(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("DUE REMINDER DISABLE/ENABLE", value);
		}
		public int GetDueReminderEnable()
		{
			int value;

			if( b_due_reminder_enable == false )
			{
				value = (int)mSettingsFile.GetSetting("DUE REMINDER DISABLE/ENABLE", 0);

				due_reminder_enable = value;

				b_due_reminder_enable = true;
			}

			value = due_reminder_enable;

			return value;
		}
		/// <summary>
		/// The protocol enum is held as an int in ieee488_protocol. The comparison and the save
		/// both use that int, and GetIEEE488Protocol casts it back to ePROTOCOL.
		/// </summary>
		public void SetIEEE488Protocol(ePROTOCOL value)
		{
			int eValue = (int)value;

			if( ieee488_protocol != eValue )
			{
				ieee488_protocol = eValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveIEEE488Protocol), null, eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_ieee488_protocol = true;
			}
		}
		private void SaveIEEE488Protocol(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("IEEE488 PROTOCOL", value);
		}
		public ePROTOCOL GetIEEE488Protocol()
		{
			// The starting 0 only satisfies definite assignment; the returned value comes from the
			// field.
			int eValue = 0;

			if( b_ieee488_protocol == false )
			{
				eValue = (int)mSettingsFile.GetSetting("IEEE488 PROTOCOL", 0);

				ieee488_protocol = eValue;

				b_ieee488_protocol = true;
			}

			eValue = ieee488_protocol;

			return (ePROTOCOL)eValue;
		}
		/// <summary>
		/// The field is assigned before InitialiseNewAddress runs. The call is skipped while
		/// DPI.Program.mIEEE488 is null, so the address can be changed before that interface
		/// exists, and the save is queued either way.
		/// </summary>
		public void SetIEEE488Address(uint iValue)
		{
			if( ieee488_address != iValue )
			{
				ieee488_address = iValue;

				if( DPI.Program.mIEEE488 != null )
				{
					DPI.Program.mIEEE488.InitialiseNewAddress();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveIEEE488Address), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_ieee488_address = true;
			}
		}
		private void SaveIEEE488Address(object sensor, object object2)
		{
			uint value = Convert.ToUInt32(object2);
			mSettingsFile.SaveSetting("IEEE488 ADDRESS", (uint)value);
		}
		public uint GetIEEE488Address()
		{
			uint value;

			if( b_ieee488_address == false )
			{
				// An unsaved address defaults to 16.
				value = (uint)mSettingsFile.GetSetting("IEEE488 ADDRESS", (uint)16);

				ieee488_address = value;

				b_ieee488_address = true;
			}

			value = ieee488_address;

			return value;
		}
		/// <summary>
		/// A terminator change also re-initialises the IEEE488 interface through
		/// InitialiseNewAddress, as the address does, when that interface exists.
		/// </summary>
		public void SetIEEE488Terminator(int iValue)
		{
			if( ieee488_terminator != iValue )
			{
				ieee488_terminator = iValue;

				if( DPI.Program.mIEEE488 != null )
				{
					DPI.Program.mIEEE488.InitialiseNewAddress();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveIEEE488Terminator), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_ieee488_terminator = true;
			}
		}
		private void SaveIEEE488Terminator(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("IEEE488 TERMINATOR", value);
		}
		public int GetIEEE488Terminator()
		{
			int value;

			if( b_ieee488_terminator == false )
			{
				value = (int)mSettingsFile.GetSetting("IEEE488 TERMINATOR", (int)0);

				ieee488_terminator = value;

				b_ieee488_terminator = true;
			}

			value = ieee488_terminator;

			return value;
		}
		/// <summary>
		/// A checksum change does the same re-initialisation before its save is queued.
		/// </summary>
		public void SetIEEE488Checksum(int iValue)
		{
			if( ieee488_checksum != iValue )
			{
				ieee488_checksum = iValue;

				if( DPI.Program.mIEEE488 != null )
				{
					DPI.Program.mIEEE488.InitialiseNewAddress();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveIEEE488Checksum), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_ieee488_checksum = true;
			}
		}
		private void SaveIEEE488Checksum(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("IEEE488 CHECKSUM", value);
		}
		public int GetIEEE488Checksum()
		{
			int value;

			if( b_ieee488_checksum == false )
			{
				value = (int)mSettingsFile.GetSetting("IEEE488 CHECKSUM", (int)0);

				ieee488_checksum = value;

				b_ieee488_checksum = true;
			}

			value = ieee488_checksum;

			return value;
		}
		/// <summary>
		/// The RS232 setters that follow (protocol, baud rate, parity, data bits, stop bits, flow
		/// control, terminator and checksum) each assign the field and then call mSerial.Initialise
		/// when the serial object exists, so a change to any one of them re-initialises the port.
		/// The protocol is held as an int, like the IEEE488 one.
		/// </summary>
		public void SetRS232Protocol(ePROTOCOL value)
		{
			int eValue = (int)value;

			if( rs232_protocol != eValue )
			{
				rs232_protocol = eValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232Protocol), null, eValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_protocol = true;
			}
		}
		private void SaveRS232Protocol(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 PROTOCOL", value);
		}
		public ePROTOCOL GetRS232Protocol()
		{
			int eValue = 0;

			if( b_rs232_protocol == false )
			{
				eValue = (int)mSettingsFile.GetSetting("RS232 PROTOCOL", 0);

				rs232_protocol = eValue;

				b_rs232_protocol = true;
			}

			eValue = rs232_protocol;

			return (ePROTOCOL)eValue;
		}
		/// <summary>
		/// The baud rate is held as the int passed in and is not converted here. When nothing is
		/// saved, 2 is read back.
		/// </summary>
		public void SetRS232BaudRate(int iValue)
		{
			if( rs232_baud_rate != iValue )
			{
				rs232_baud_rate = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232BaudRate), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_baud_rate = true;
			}
		}
		private void SaveRS232BaudRate(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 BAUD RATE", value);
		}
		public int GetRS232BaudRate()
		{
			int value;

			if( b_rs232_baud_rate == false )
			{
				value = (int)mSettingsFile.GetSetting("RS232 BAUD RATE", (int)2);

				rs232_baud_rate = value;

				b_rs232_baud_rate = true;
			}

			value = rs232_baud_rate;

			return value;
		}
		public void SetRS232Parity(int iValue)
		{
			if( rs232_parity != iValue )
			{
				rs232_parity = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232Parity), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_parity = true;
			}
		}
		private void SaveRS232Parity(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 PARITY", value);
		}
		public int GetRS232Parity()
		{
			int value;

			if( b_rs232_parity == false )
			{
				// Parity defaults to 0 when unsaved.
				value = (int)mSettingsFile.GetSetting("RS232 PARITY", (int)0);

				rs232_parity = value;

				b_rs232_parity = true;
			}

			value = rs232_parity;

			return value;
		}
		public void SetRS232DataBits(int iValue)
		{
			if( rs232_data_bits != iValue )
			{
				rs232_data_bits = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232DataBits), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_data_bits = true;
			}
		}
		private void SaveRS232DataBits(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 DATA BITS", value);
		}
		public int GetRS232DataBits()
		{
			int value;

			if( b_rs232_data_bits == false )
			{
				// Data bits default to 8 when unsaved.
				value = (int)mSettingsFile.GetSetting("RS232 DATA BITS", (int)8);

				rs232_data_bits = value;

				b_rs232_data_bits = true;
			}

			value = rs232_data_bits;

			return value;
		}
		public void SetRS232StopBits(int iValue)
		{
			if( rs232_stop_bits != iValue )
			{
				rs232_stop_bits = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232StopBits), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_stop_bits = true;
			}
		}
		private void SaveRS232StopBits(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 STOP BITS", value);
		}
		public int GetRS232StopBits()
		{
			int value;

			if( b_rs232_stop_bits == false )
			{
				// Stop bits default to 1 when unsaved.
				value = (int)mSettingsFile.GetSetting("RS232 STOP BITS", (int)1);

				rs232_stop_bits = value;

				b_rs232_stop_bits = true;
			}

			value = rs232_stop_bits;

			return value;
		}
		public void SetRS232FlowControl(int iValue)
		{
			if( rs232_flow_control != iValue )
			{
				rs232_flow_control = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232FlowControl), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_flow_control = true;
			}
		}
		private void SaveRS232FlowControl(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 FLOW CONTROL", value);
		}
		public int GetRS232FlowControl()
		{
			int value;

			if( b_rs232_flow_control == false )
			{
				// Flow control defaults to 0 when unsaved.
				value = (int)mSettingsFile.GetSetting("RS232 FLOW CONTROL", (int)0);

				rs232_flow_control = value;

				b_rs232_flow_control = true;
			}

			value = rs232_flow_control;

			return value;
		}
		public void SetRS232Terminator(int iValue)
		{
			if( rs232_terminator != iValue )
			{
				rs232_terminator = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232Terminator), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_terminator = true;
			}
		}
		private void SaveRS232Terminator(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 TERMINATOR", value);
		}
		public int GetRS232Terminator()
		{
			int value;

			if( b_rs232_terminator == false )
			{
				// The RS232 terminator defaults to 2, unlike the IEEE488 terminator, which
				// defaults to 0.
				value = (int)mSettingsFile.GetSetting("RS232 TERMINATOR", (int)2);

				rs232_terminator = value;

				b_rs232_terminator = true;
			}

			value = rs232_terminator;

			return value;
		}
		public void SetRS232Checksum(int iValue)
		{
			if( rs232_checksum != iValue )
			{
				rs232_checksum = iValue;

				if( DPI.Program.mSerial != null )
				{
					DPI.Program.mSerial.Initialise();
				}

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232Checksum), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_checksum = true;
			}
		}
		private void SaveRS232Checksum(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 CHECKSUM", value);
		}
		public int GetRS232Checksum()
		{
			int value;

			if( b_rs232_checksum == false )
			{
				// The RS232 checksum defaults to 0 when unsaved.
				value = (int)mSettingsFile.GetSetting("RS232 CHECKSUM", (int)0);

				rs232_checksum = value;

				b_rs232_checksum = true;
			}

			value = rs232_checksum;


			return value;
		}
		/// <summary>
		/// Unlike the other RS232 settings, the pseudo hash tag does not re-initialise the port.
		/// Instead, after the change is saved and flagged, the task view refreshes its units label.
		/// </summary>
		public void SetRS232PseudoHashTag(int iValue)
		{
			if( rs232_pseudohashtag != iValue )
			{
				rs232_pseudohashtag = iValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveRS232PseudoHashTag), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_rs232_pseudohashtag = true;

				// The refresh comes after the flag is set, so if the task view reads the tag back
				// through GetRS232PseudoHashTag, it gets the new cached value rather than the
				// file's.
				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
			}
		}
		private void SaveRS232PseudoHashTag(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("RS232 PSEUDO HASH TAG", value);
		}
		public int GetRS232PseudoHashTag()
		{
			int value;

			if( b_rs232_pseudohashtag == false )
			{
				value = (int)mSettingsFile.GetSetting("RS232 PSEUDO HASH TAG", (int)0);

				rs232_pseudohashtag = value;

				b_rs232_pseudohashtag = true;
			}

			value = rs232_pseudohashtag;


			return value;
		}
		/// <summary>
		/// Ethernet counterpart of the RS232 tag, with the same label refresh after the flag is
		/// set. It is stored under its own key, so the two tags are independent.
		/// </summary>
		public void SetEthernetPseudoHashTag(int iValue)
		{
			if( ethernet_pseudohashtag != iValue )
			{
				ethernet_pseudohashtag = iValue;

				XML_Write_Args args = new XML_Write_Args(new Delegate_XML_Write(SaveEthernetPseudoHashTag), null, iValue);
				DPI.Program.mXML_Write.Queue_XML_Write_Push(ref args);

				b_ethernet_pseudohashtag = true;

				DPI.Program.mMainView.mTaskView.SetUnitsLabelTag();
			}
		}
		private void SaveEthernetPseudoHashTag(object sensor, object object2)
		{
			int value = Convert.ToInt32(object2);
			mSettingsFile.SaveSetting("ETHERNET PSEUDO HASH TAG", value);
		}
		public int GetEthernetPseudoHashTag()
		{
			int value;

			if( b_ethernet_pseudohashtag == false )
			{
				// An unsaved Ethernet tag reads as 0 and is then cached like the other settings.
				value = (int)mSettingsFile.GetSetting("ETHERNET PSEUDO HASH TAG", (int)0);

				ethernet_pseudohashtag = value;

				b_ethernet_pseudohashtag = true;
			}

			value = ethernet_pseudohashtag;


			return value;
		}
	}
}
