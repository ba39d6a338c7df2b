/*
 * xUnit tests of the receive path and the program start. ReceiveThread.DoWork takes queued text,
 * cuts it into frames, and hands them to the register map, the monitoring data, ChipId and RpkQue.
 * Packet's validity rules are tested one frame at a time. The built program is run under mono, fed
 * from a script with a frames file, and the test presses Enter once the expected output appears.
 * The Define queues, map and monitoring data are statics that outlive each test, so they are
 * cleared first. Console.Error is captured because the error-packet line is written there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

using UnitedUI;
using Xunit;

namespace MellaRio.Tests
{
    public class ReceiveTests
    {
        [Fact]
        public void DoWork_cuts_frames_and_hands_them_on()
        {
            Define.RpkQue.Clear();
            Define.MonData.Clear();
            Define.ChipId = "";
            StringWriter errors = new StringWriter();
            TextWriter stderr = Console.Error;
            // SystemLog.ERROUT writes to Console.Error, so the error line lands in this writer.
            Console.SetError(errors);

            ReceiveThread receive = new ReceiveThread();
            Thread worker = new Thread(receive.DoWork);
            worker.Start();
            try
            {
                // "junk#xx" comes before the first '$' and is expected to be ignored.
                Define.ReceiveDataQue.Enqueue("junk#xx$RR020564067F#$MT0001#$MP0400");
                // "$MP0400" from the previous chunk and "0003E8#" here form one frame, so frames
                // must be joined across chunks. Four MP frames fill the default window for channel
                // 0.
                Define.ReceiveDataQue.Enqueue("0003E8#$MP04000003E8#$MP04000003E8#$MP04000003E8#$MO0800FFFFFE#");
                // "$ZZ12#" is unknown and is expected to produce the error line.
                Define.ReceiveDataQue.Enqueue("$RI1A#$WI2B#$JE00#$HR8B#$ZZ12#");

                // Waits up to 500 × 10 ms, until six packets have been handed on and some error
                // text has appeared.
                for (int i = 0; i < 500 && (Define.RpkQue.Count < 6 || errors.ToString() == ""); i++)
                {
                    Thread.Sleep(10);
                }
            }
            finally
            {
                // The worker is stopped and stderr is restored even when the wait fails, so later
                // tests are not left with a running thread or a captured stream.
                receive.Stop();
                worker.Join();
                Console.SetError(stderr);
            }

            // "$RR020564067F#" sets register 05 to 0x64 and register 06 to 0x7F.
            Assert.Equal(0x64, Define.RegControl.GetRegister("05").Value);
            Assert.Equal(0x7F, Define.RegControl.GetRegister("06").Value);
            Assert.True(Define.MonData.GetData(0).Touch);
            Assert.False(Define.MonData.GetData(1).Touch);
            Assert.Equal(10.0, Define.MonData.GetData(0).DAvgPercent, 6);
            Assert.Equal(-0.02, Define.MonData.GetData(1).DAvgPercent, 6);
            // RI gives "1A" and then WI gives "2B", and the later value is expected to remain.
            Assert.Equal("2B", Define.ChipId);
            Assert.Contains("[ERROR PACKET][$ZZ12#]", errors.ToString());
            // Only these six kinds are expected in RpkQue, in arrival order. The MT, MP and
            // unknown frames are not.
            Assert.Equal("RegRead RegMonPercentOneCh RegReadChipId RegWriteChipId JigReadEeprom HwReadRelayStatus",
                string.Join(" ", Define.RpkQue.ToArray().Cast<Packet>().Select(p => p.Kind)));
        }

        [Theory]
        [InlineData("$RR020564067F#", true)]
        [InlineData("$RR0205640#", false)]
        [InlineData("$RR00#", false)]
        [InlineData("$JE00#", true)]
        [InlineData("$RI1A#", true)]
        [InlineData("$RI1A2#", false)]
        [InlineData("$MT0001#", true)]
        [InlineData("$MT001#", false)]
        [InlineData("$MP04000003E8#", true)]
        [InlineData("$MO04000003E#", false)]
        [InlineData("$HR8B#", true)]
        [InlineData("$ZZ12#", false)]
        [InlineData("$RI1G#", false)]
        [InlineData("$#", false)]
        public void IsPacket_follows_the_frame_rules(string frame, bool isPacket)
        {
            Assert.Equal(isPacket, new Packet(frame).IsPacket);
        }

        [Fact]
        public void The_start_runs_on_the_jig_stand_in_and_stops_on_Enter()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binary's folder to the first folder that contains "stubs", and
            // uses it as the root.
            while (Directory.Exists(Path.Combine(root, "stubs")) == false)
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string exeDir = Path.Combine(root, "src", "bin", "Debug", "net48");
            string touchLog = TestLog.Fresh(exeDir, "touch", "TOUCH_OUTPUT");
            string percentLog = TestLog.Fresh(exeDir, "percent", "PERCENT_CH_1");
            string frames = Path.GetTempFileName();
            // One frame each of touch, percent, register read and an unknown command.
            File.WriteAllText(frames, "$MT0001#\n$MP04000003E8#\n$RR0105AA#\n$ZZ12#\n");

            // With no port argument, the program prints its usage and returns at once. A null
            // waitFor presses Enter straight away.
            Assert.Contains("usage", Run("mono", "\"" + Path.Combine(exeDir, "MellaRio.exe") + "\"", null));
            // Waits until the unknown frame's error line shows, because it is the last frame, and
            // only then presses Enter.
            string output = Run("bash", "stubs/jig.sh " + frames, "$ZZ12#", root);

            Assert.Contains("[RECV][$RR0105AA#]", output);
            Assert.Contains("[ERROR PACKET][$ZZ12#]", output);
            Assert.Equal("TIME CH_1 CH_2 CH_3 CH_4 CH_5 CH_6 CH_7 CH_8", File.ReadAllLines(touchLog)[0]);
            // One MP frame gives a header plus one line.
            Assert.Equal(2, File.ReadAllLines(percentLog).Length);
        }

        /// <summary>
        /// Runs a command; where waitFor is given, presses Enter once the output holds it.
        /// </summary>
        static string Run(string command, string arguments, string waitFor, string dir = null)
        {
            // All three streams are redirected so that Enter can be written and both outputs
            // collected.
            ProcessStartInfo info = new ProcessStartInfo(command, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = dir ?? Environment.CurrentDirectory
            };
            StringBuilder output = new StringBuilder();
            using (Process process = Process.Start(info))
            {
                // The handlers run on other threads, hence the lock. At the end of a stream they
                // get null data, and AppendLine(null) adds just a line break.
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // Polls for at most 300 × 100 ms. Enter is sent whether or not waitFor was found.
                for (int i = 0; waitFor != null && i < 300; i++)
                {
                    lock (output)
                    {
                        if (output.ToString().Contains(waitFor))
                        {
                            break;
                        }
                    }
                    Thread.Sleep(100);
                }
                process.StandardInput.WriteLine();
                // The timed wait bounds a hung process. The untimed call that follows lets the
                // asynchronous output handlers finish, so the returned text is complete.
                Assert.True(process.WaitForExit(30000));
                process.WaitForExit();
                // The program is expected to exit with code 0 after Enter.
                Assert.Equal(0, process.ExitCode);
            }
            lock (output)
            {
                return output.ToString();
            }
        }
    }
}
