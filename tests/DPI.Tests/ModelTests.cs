/*
 * Checks that instrument settings come back from the settings files after SettingsFileInitialise
 * drops the cached values, that an unreadable settings file is answered from the last-settings
 * backup, and that a set clock survives a reload while an impossible date is ignored; each test
 * restores what it changes.
 */
using System;
using System.IO;
using DPI.View;
using Instrument;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// Settings of the running program's instrument, read back from its files after SettingsFileInitialise drops the
    /// cached values (as a recalled setup is read).
    /// </summary>
    [Collection("program")]
    public class ModelTests
    {
        static DInstrument Instrument { get { return Program.MyInstrument; } }

        [Fact]
        public void SettingWrittenIsReadBackFromTheFiles()
        {
            uint before = Instrument.GetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2);
            string name = Instrument.GetTestProgramFilename();
            // Adding 15 makes the value differ from anything already stored, so reading it back
            // proves a write.
            Instrument.SetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2, before + 15);
            Instrument.SetTestProgramFilename("LEAK CHECK");

            Instrument.SettingsFileInitialise();
            Assert.Equal(before + 15, Instrument.GetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2));
            // SPI1 is expected at 10, unchanged by the SPI2 write.
            Assert.Equal(10u, Instrument.GetDividerNumberOfDivisions(E_RANGE.RANGE_SPI1));
            Assert.Equal("LEAK CHECK", Instrument.GetTestProgramFilename());
            Instrument.SetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2, before);
            Instrument.SetTestProgramFilename(name);
        }

        [Fact]
        public void CorruptSettingsFileIsReplacedByTheLastSettingsWhichAreRead()
        {
            const string scratch = "Intel/DPI/Settings/Scratch.xml", backup = "Intel/DPI/Settings/Last Settings.xml";
            string kept = File.Exists(backup) ? File.ReadAllText(backup) : null;
            File.WriteAllText(backup, "<DocumentElement><Settings><Key>RANGE</Key><Value>3</Value></Settings></DocumentElement>");
            // The scratch file is cut off mid-element, so it cannot be parsed, while the backup
            // holds RANGE 3.
            File.WriteAllText(scratch, "<DocumentElement><Settings><Key>RANGE");
            try
            {
                // The default 0 would be returned if the backup were not read; the folder is given
                // with backslashes.
                Assert.Equal(3, new DPI.Classes.FileData("Intel\\DPI\\Settings", "Scratch", "Settings").GetSetting("RANGE", 0));
            }
            finally
            {
                File.Delete(scratch);
                // The backup is put back as it was, or removed if it did not exist before.
                if (kept == null) File.Delete(backup); else File.WriteAllText(backup, kept);
            }
        }

        [Fact]
        public void ClockIsTheHostClockPlusAStoredOffset()
        {
            DateTime set = new DateTime(2031, 7, 15, 10, 20, 30);
            SYSTEMTIME t = new SYSTEMTIME { wYear = 2031, wMonth = 7, wDay = 15, wHour = 10, wMinute = 20, wSecond = 30 };
            Instrument.SetTimeAndDate(ref t);
            try
            {
                Instrument.SettingsFileInitialise();
                // The clock keeps the set time across the reload, allowing 5 s of test run time.
                Assert.InRange((Instrument.GetNow() - set).TotalSeconds, 0, 5);

                // A day that does not exist leaves the clock alone.
                SYSTEMTIME bad = new SYSTEMTIME { wYear = 2031, wMonth = 2, wDay = 30 };
                Instrument.SetTimeAndDate(ref bad);
                Assert.InRange((Instrument.GetNow() - set).TotalSeconds, 0, 5);
            }
            finally
            {
                DateTime now = DateTime.Now;
                t = new SYSTEMTIME { wYear = (ushort)now.Year, wMonth = (ushort)now.Month, wDay = (ushort)now.Day, wHour = (ushort)now.Hour, wMinute = (ushort)now.Minute, wSecond = (ushort)now.Second };
                // The host's current time puts the instrument clock back.
                Instrument.SetTimeAndDate(ref t);
            }
        }
    }
}
