using System;
using System.IO;
using DPI.View;
using Instrument;
using Xunit;

namespace DPI.Tests
{
    // The settings files are relative to the current directory, so each test runs in a new one.
    public class ModelTests : IDisposable
    {
        readonly string sOldDir = Environment.CurrentDirectory;
        readonly string sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ModelTests()
        {
            Directory.CreateDirectory(Path.Combine(sDir, "Intel", "DPI", "Settings"));
            Environment.CurrentDirectory = sDir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = sOldDir;
            Directory.Delete(sDir, true);
        }

        static DInstrument NewInstrument()
        {
            // Without the CE path shim Mono writes "Intel\DPI\Settings\x.xml" as one file name in
            // the current directory but reads XML back through a URI, which turns '\' into '/'.
            // Copying gives both names the same content, as on the instrument.
            if (Path.DirectorySeparatorChar == '/')
            {
                foreach (string s in Directory.GetFiles("."))
                {
                    if (s.Contains("\\"))
                    {
                        File.Copy(s, s.Replace('\\', '/'), true);
                    }
                }
            }
            DInstrument instrument = new DInstrument();
            instrument.SettingsFileInitialise();
            return instrument;
        }

        [Fact]
        public void SettingWrittenByOneInstrumentIsReadBackByTheNext()
        {
            DInstrument writer = NewInstrument();
            writer.SetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2, 25);
            writer.SetTestProgramFilename("LEAK CHECK");

            DInstrument reader = NewInstrument();
            Assert.Equal(25u, reader.GetDividerNumberOfDivisions(E_RANGE.RANGE_SPI2));
            Assert.Equal(10u, reader.GetDividerNumberOfDivisions(E_RANGE.RANGE_SPI1));
            Assert.Equal("LEAK CHECK", reader.GetTestProgramFilename());
        }

        [Fact]
        public void ClockIsTheHostClockPlusAStoredOffset()
        {
            DateTime set = new DateTime(2031, 7, 15, 10, 20, 30);
            SYSTEMTIME t = new SYSTEMTIME { wYear = 2031, wMonth = 7, wDay = 15, wHour = 10, wMinute = 20, wSecond = 30 };
            NewInstrument().SetTimeAndDate(ref t);

            DInstrument later = NewInstrument();
            Assert.InRange((later.GetNow() - set).TotalSeconds, 0, 5);

            // A day that does not exist leaves the clock alone.
            SYSTEMTIME bad = new SYSTEMTIME { wYear = 2031, wMonth = 2, wDay = 30 };
            later.SetTimeAndDate(ref bad);
            Assert.InRange((later.GetNow() - set).TotalSeconds, 0, 5);
        }
    }
}
