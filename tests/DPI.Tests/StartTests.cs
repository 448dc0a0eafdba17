/*
 * Starts the program as its own process through stubs/run under setsid, reads the main pressure
 * over TCP port 5025, adds 100 to sensor 1's value in the simulation file and waits for the
 * reading to follow. The file is then restored and the whole process group is terminated.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace DPI.Tests
{
    /// <summary>
    /// The program started by the README's start command, stubs/run, in its own process group (it runs before the
    /// "program" collection, which needs the same TCP port).
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Five directory levels above the test assembly's folder.
        /// </summary>
        static readonly string Top = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(StartTests).Assembly.Location), "../../../../.."));

        /// <summary>
        /// Up to 120 tries 500 ms apart, about a minute; link is passed by ref so a working
        /// connection is kept for later calls, and it is reset after any failure.
        /// </summary>
        static double MainReading(ref NetworkStream link)
        {
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
            {
                try
                {
                    if (link == null)
                        link = new TcpClient("127.0.0.1", 5025).GetStream();
                    // Sets the unit to mbar and asks for the pressure in one message, so the reply
                    // is a number in mbar.
                    byte[] ask = System.Text.Encoding.ASCII.GetBytes(":UNIT:PRES MBAR;:MEAS:PRES?\n");
                    link.Write(ask, 0, ask.Length);
                    return double.Parse(RunningProgram.ReadLine(link), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // Until the start-up has enabled the Ethernet option the program closes each connection.
                    link = null;
                }
            }
            throw new TimeoutException("no reading from the started program");
        }

        [Fact]
        public void ReadmeStartShowsTheAppliedPressureAndFollowsItsChange()
        {
            var start = new ProcessStartInfo("setsid", Path.Combine(Top, "stubs", "run")) { UseShellExecute = false };
            // Removed so the started process does not inherit the test process's values for these
            // variables.
            start.EnvironmentVariables.Remove("LD_PRELOAD");
            start.EnvironmentVariables.Remove("MONO_REGISTRY_PATH");
            string simulation = Path.Combine(Top, "src/bin/Debug/net48/Intel/DPI/Simulation.txt");
            string applied = File.ReadAllText(simulation);
            System.Diagnostics.Process run = System.Diagnostics.Process.Start(start);
            NetworkStream link = null;
            try
            {
                double before = MainReading(ref link);
                // Adds 100 to the last number on the "sensor 1" line, keeping the rest; for
                // example, 1000 becomes 1100.
                File.WriteAllText(simulation, Regex.Replace(applied, @"^(sensor 1 .* )([-0-9.]+)$", m => m.Groups[1].Value + (double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) + 100.0).ToString(CultureInfo.InvariantCulture), RegexOptions.Multiline));
                double after = before;
                // Up to 20 further readings 500 ms apart, stopping once the change reaches 100.
                for (int i = 0; i < 20 && Math.Abs(after - before - 100.0) > 0.01; i++, Thread.Sleep(500))
                    after = MainReading(ref link);
                Assert.Equal(before + 100.0, after, 2);
            }
            finally
            {
                File.WriteAllText(simulation, applied);
                // A negative id sends SIGTERM to the whole group; setsid makes the started process
                // the group's leader, so the group id is run.Id.
                System.Diagnostics.Process.Start("bash", "-c \"kill -TERM -- -" + run.Id + "\"").WaitForExit();
                run.WaitForExit(10000);
            }
        }
    }
}
