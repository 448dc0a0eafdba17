/*
 * Keeps a list of the instruments found on the CAN bus, each paired with its type, address and
 * serial number, and answers lookups by address, by serial number or by position among the
 * contacts of one type. Each lookup, addition and address change holds the shared
 * Program.LockRxStandard lock while it walks or edits the list. AddContact and RemoveContact keep
 * the analogue-output and volt-free-contact counters in step with the list. Shuffle compares the
 * pair of volt-free contacts and the pair of analogue outputs it finds, and puts the lower serial
 * number first by swapping their list slots and their DeviceIndex values, using FindContact to
 * locate the slots.
 */
using System;
using System.Collections.Generic;
using DPI;
using Instrument;

namespace CAN.Hardware
{
    public class AddressBook
    {
        /// <summary>
        /// A value type, so reading one from mContacts or in a foreach gives a copy; changing a
        /// field only affects the list once the whole struct is written back, as ChangeAddress
        /// does.
        /// </summary>
        public struct Contact
        {
            /// <summary>
            /// Result of IsNewContact: NEW when no contact matched, EXISTING when the match sits at
            /// the same address, MOVED when it sits at a different one.
            /// </summary>
            public enum isNew { NEW, MOVED, EXISTING };

            public E_INSTRUMENT_TYPE Type;
            public uint Serial_Number;
            public Device Instrument;
            public byte Address;

            public Contact(E_INSTRUMENT_TYPE type, Device instrument, byte address, uint serial_number)
            {
                this.Type = type;
                this.Instrument = instrument;
                this.Address = address;
                this.Serial_Number = serial_number;
            }
        };

        // Holds the instruments together with their types, addresses and serial numbers
        private List<Contact> mContacts = new List<Contact>();

        /// <summary>
        /// Changed only through the NumberOfControllers setter; AddContact and RemoveContact leave
        /// it alone.
        /// </summary>
        private int number_of_controllers;

        // Store the number of each instrument type
        private int number_of_analogue_outputs;
        private int number_of_VFCs;

        // voltFreeContact0 should always have the lowest serial number
        private Instrument.VFC voltFreeContact0;
        /// <summary>
        /// Both references are set by Shuffle and stay in these fields after it returns.
        /// </summary>
        private Instrument.VFC voltFreeContact1;

        #region Getters and Setters

        public int NumberOfControllers
        {
            get { return number_of_controllers; }
            set { this.number_of_controllers = value; }
        }

        public int NumberOfAnalogueOutputs
        {
            get { return number_of_analogue_outputs; }
            set { this.number_of_analogue_outputs = value; }
        }

        public int NumberOfVFCs
        {
            get { return number_of_VFCs; }
            set { this.number_of_VFCs = value; }
        }

        #endregion

        /// <summary>
        /// Finds the type of the instrument at the specified address
        /// </summary>
        /// 
        /// <param name="address">
        /// Address of instrument to find
        /// </param>
        /// 
        /// <returns>
        /// Type of the instrument at address
        /// </returns>
        public E_INSTRUMENT_TYPE FindType(byte address)
        {
            // TYPE_NONE comes back when no contact has the address; the loop runs to the end, so
            // if two contacts share an address the later one's type is returned.
            E_INSTRUMENT_TYPE type = E_INSTRUMENT_TYPE.TYPE_NONE;

            // Program.LockRxStandard is a program-wide lock object; holding it keeps the list from
            // being changed by other holders of the same lock while the loop runs.
            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
	            {
                    if (trace.Address == address)
			        {
				        type = trace.Type;			
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Finds the instrument at the specified address
        /// </summary>
        /// 
        /// <param name="address">
        /// Address of instrument to find
        /// </param>
        /// 
        /// <returns>
        /// Device at address
        /// </returns>
        public Device FindInstrument(byte address)
        {
            // Stays null when no contact has the address; a later match overwrites an earlier one.
            Device device = null;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Address == address)
                    {
                        device = trace.Instrument;
                    }
                }
            }
            return device;
        }

        /// <summary>
        /// Finds the instrument based on the serial number
        /// </summary>
        /// 
        /// <param name="type">
        /// Type of instrument
        /// </param>
        /// 
        /// <param name="serial_number">
        /// Serial number of the instrument
        /// </param>
        /// 
        /// <returns>
        /// Device at the specified serial_number
        /// </returns>
        public Device FindInstrument(E_INSTRUMENT_TYPE type, uint serial_number)
        {
            Device device = null;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    // Type and serial must both match; contacts added through the three-argument
                    // AddContact carry serial 0, so a search for 0 finds the last of them of that
                    // type.
                    if (trace.Serial_Number == serial_number && trace.Type == type)
                    {
                        device = trace.Instrument;
                    }
                }
            }
            return device;
        }

        /// <summary>
        /// Finds the Instrument located at the specified address
        /// </summary>
        /// 
        /// <param name="type">
        /// Type of instrument
        /// </param>
        /// 
        /// <param name="address">
        /// CAN address of instrument
        /// </param>
        /// 
        /// <returns>
        /// Device located at address
        /// </returns>
        public Device FindInstrument(E_INSTRUMENT_TYPE type, byte address)
        {
            Device device = null;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Type == type && trace.Address == address)
                    {
                        device = trace.Instrument;
                    }
                }
            }
            return device;
        }

        /// <summary>
        /// An int argument selects this overload and a byte argument the address overload, so the
        /// static type of the argument decides whether the number means a position or a CAN
        /// address.
        /// </summary>
        public Device FindInstrument(E_INSTRUMENT_TYPE type, int index)
        {
            Device device = null;

            int counter = 0;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Type == type)
                    {
                        // index counts only contacts of the given type: with contacts [VFC,
                        // AnalogueOP, VFC], type VFC and index 1 gives the third list entry; an
                        // index past the last one leaves null.
                        if (counter == index)
                        {
                            device = trace.Instrument;
                        }
                        counter++;
                    }
                }
            }
            return device;
        }

        public byte FindAddress(E_INSTRUMENT_TYPE type)
        {
            // Address of the first contact of this type, or 0 when there is none.
            return FindAddress(type, 0);
        }

        public byte FindAddress(E_INSTRUMENT_TYPE type, int index)
        {
            // Returned unchanged when no contact of the type sits at the requested position.
            byte address = 0;
            uint counter = 0;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Type == type)
                    {
                        // uint and int are compared as long here, so a negative index never
                        // matches and 0 is returned.
                        if (counter == index)
                        {
                            address = trace.Address;
                        }
                        counter++;
                    }
                }
            }
            return address;
        }

        public void ChangeAddress(E_INSTRUMENT_TYPE type, int index, byte NewAddress)
        {
            lock (Program.LockRxStandard)
            {
                // index is a position in the whole list, not among contacts of one type; an index
                // outside the list makes the indexer throw ArgumentOutOfRangeException.
                Contact trace = mContacts[index];

                // trace is a copy of the struct; the store back on the next line is what changes
                // the list.
                trace.Address = NewAddress;

                mContacts[index] = trace;
            }
        }

        public void AddContact(E_INSTRUMENT_TYPE type, Device instrument, byte address)
        {
            lock (Program.LockRxStandard)
            {
                // Serial 0 marks a contact added without one; taking the lock again here is
                // harmless because a C# lock is re-entrant on the same thread.
                AddContact(type, instrument, address, 0);
            }
        }

        public void AddContact(E_INSTRUMENT_TYPE type, Device instrument, byte address, uint serial_number)
        {
            lock (Program.LockRxStandard)
            {
                Contact trace = new Contact(type, instrument, address, serial_number);
                // No duplicate check: adding the same device twice makes two entries and counts it
                // twice.
                mContacts.Add(trace);

                if (type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
                {
                    NumberOfAnalogueOutputs++;
                }

                if (type == E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT)
                {
                    NumberOfVFCs++;
                }
            }
        }

        public void RemoveContact(E_INSTRUMENT_TYPE type, Device instrument, byte address)
        {
            // List.Remove compares structs field by field, including Serial_Number, so a contact
            // stored with a non-zero serial is never removed here; the counters follow only a removal.
            Contact trace = new Contact(type, instrument, address, 0);

            // Remove drops only the first equal entry and returns false when none is equal, in
            // which case the counters stay as they are.
            if (!mContacts.Remove(trace))
                return;

            if (type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
            {
                NumberOfAnalogueOutputs--;
            }

            if (type == E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT)
            {
                NumberOfVFCs--;
            }
        }

        public int FindContact(E_INSTRUMENT_TYPE type, Device instrument, byte address)
        {
            int index;

            lock (Program.LockRxStandard)
            {
                Contact trace = new Contact(type, instrument, address, 0);

                // Matches on type, device reference and address, ignoring the serial; when nothing
                // matches, the loop ends with index equal to mContacts.Count, which is not a valid
                // list index.
                for (index = 0; index < mContacts.Count; index++)
                {
                    if (mContacts[index].Type == type &&
                        mContacts[index].Instrument == instrument &&
                        mContacts[index].Address == address)
                    {
                        break;
                    }
                }
            }

            return index;
        }

        public Contact.isNew IsNewContact(ref int iCount, byte address, E_INSTRUMENT_TYPE type, uint serial_number)
        {
            int counter = 0;

            Contact.isNew result = Contact.isNew.NEW;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    // Here only addresses are compared and result is set on every pass, so the
                    // last contact in the list decides between EXISTING and MOVED; an empty list
                    // leaves NEW.
                    if (type == E_INSTRUMENT_TYPE.TYPE_NONE || serial_number == 0)
                    {
                        if (trace.Address == address)
                        {
                            result = Contact.isNew.EXISTING;
                        }
                        else
                        {
                            result = Contact.isNew.MOVED;
                        }
                    }
                    else
                    {
                        if (trace.Type == type && trace.Serial_Number == serial_number)
                        {
                            // iCount gets the position in the whole list, counting contacts of
                            // every type; it is left untouched when nothing matches, which is
                            // exactly when NEW is returned.
                            iCount = counter;
                            if (trace.Address == address)
                            {
                                result = Contact.isNew.EXISTING;
                            }
                            else
                            {
                                result = Contact.isNew.MOVED;
                            }
                        }
                    }
                    counter++;
                }
            }
            return result;
        }

        public bool IsNewContact(byte address)
        {
            Contact.isNew result = Contact.isNew.NEW;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Address == address)
                    { result = Contact.isNew.EXISTING; }
                }
            }
            // true when no contact has the address, including when the list is empty.
            return ((result == Contact.isNew.NEW) ? true : false);
        }

        public int FindIndex(E_INSTRUMENT_TYPE type)
        {
            // The count equals the position that the next contact of this type will have for
            // FindInstrument(type, int) and FindAddress(type, index), since AddContact appends to
            // the end.
            int index = 0;

            lock (Program.LockRxStandard)
            {
                foreach (Contact trace in mContacts)
                {
                    if (trace.Type == type)
                    {
                        index++;
                    }
                }
            }
            return index;
        }

        public void Shuffle()
        {
            bool bSwitch = false;

            // temp1 and temp2 keep copies of the volt-free contacts and temp3 and temp4 of the
            // analogue outputs, so that their list slots can be swapped afterwards.
            Contact temp1 = new Contact();
            Contact temp2 = new Contact();
            Contact temp3 = new Contact();
            Contact temp4 = new Contact();

            AnalogueOP analogueOP0 = null;
            AnalogueOP analogueOP1 = null;

            lock (Program.LockRxStandard)
            {
                // Order the volt free contacts based on serial number
                foreach (Contact trace in mContacts)
                {
                    if (trace.Type == E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT)
	                {
                        // First volt free contact (can have any address
                        // so its the first one to be found)
                        if (voltFreeContact0 == null)
                        {
                            temp1 = trace;
			                voltFreeContact0 = (Instrument.VFC)trace.Instrument;
                            // Copies the contact's serial into the device, where the comparison
                            // below reads it.
                            voltFreeContact0.SerialNumber = trace.Serial_Number;
                        }
                        else
                        {
                            // A third or later volt-free contact replaces the second one, so with
                            // more than two only the first and the last found are compared.
                            temp2 = trace;
			                voltFreeContact1 = (Instrument.VFC)trace.Instrument;
                            voltFreeContact1.SerialNumber = trace.Serial_Number;
                        }
        	        }

                    // Order the analogue outputs based on serial number
		            if (trace.Type == E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT)
		            {
                        // Analogue output 0 is the first analogue output found in the list
                        if (analogueOP0 == null)
                        {
                            temp3 = trace;
                            analogueOP0 = (Instrument.AnalogueOP)trace.Instrument;
                        }
                        else
                        {
                            temp4 = trace;
                            // As with the volt-free contacts, a third or later analogue output
                            // replaces the second one; their SerialNumber values are compared as
                            // the devices already hold them.
                            analogueOP1 = (Instrument.AnalogueOP)trace.Instrument;
                        }
                    }
                }

                if ((voltFreeContact0 != null) && (voltFreeContact1 != null))
                {
                    bSwitch = false;

                    // Lets examine the volt free contact with the lowest serial number
                    if (voltFreeContact0.SerialNumber > voltFreeContact1.SerialNumber)
                    {
                        bSwitch = true;
                    }

                    if (bSwitch)
                    {
                        // FindContact finds each slot by device reference and CANAddress, so
                        // CANAddress must equal the address stored in the contact; its inner lock
                        // is re-entrant. Example: serials 900 in slot 2 and 400 in slot 5 give
                        // val1 2 and val2 5, and slot 2 then holds the 400 contact.
                        int val1 = FindContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, voltFreeContact0, voltFreeContact0.CANAddress);
                        int val2 = FindContact(E_INSTRUMENT_TYPE.TYPE_VOLT_FREE_CONTACT, voltFreeContact1, voltFreeContact1.CANAddress);

                        mContacts[val1] = temp2;
                        mContacts[val2] = temp1;

                        // DeviceIndex values are swapped as well, so each device's index follows
                        // its new place in the order.
                        int index = voltFreeContact0.DeviceIndex;
                        voltFreeContact0.DeviceIndex = voltFreeContact1.DeviceIndex;
                        voltFreeContact1.DeviceIndex = index;
                    }
                }

                if ((analogueOP0 != null) && (analogueOP1 != null))
                {
                    bSwitch = false;

                    // Analogue output 0 should always have the lowest serial number
                    if (analogueOP0.SerialNumber > analogueOP1.SerialNumber)
                    {
                        bSwitch = true;
                    }

                    if (bSwitch)
                    {
                        int val1 = FindContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, analogueOP0, analogueOP0.CANAddress);
                        int val2 = FindContact(E_INSTRUMENT_TYPE.TYPE_ANALOGUE_OUTPUT, analogueOP1, analogueOP1.CANAddress);

                        // Same swap as for the volt-free contacts: the slot of the higher serial
                        // receives the lower one's contact, and the other way round.
                        mContacts[val1] = temp4;
                        mContacts[val2] = temp3;

                        int index = analogueOP0.DeviceIndex;
                        analogueOP0.DeviceIndex = analogueOP1.DeviceIndex;
                        analogueOP1.DeviceIndex = index;
                    }
                }
            }
        }
    }
}
