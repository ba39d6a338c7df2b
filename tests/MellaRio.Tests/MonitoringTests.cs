/*
 * xUnit tests of ChannelData's averaging and signed 24-bit decoding, of MfmData's decoding, of how
 * MonitoringData routes packets to channels and sets channel enables, and of the log files it
 * writes. Tests that change the statics Define.AverageCnt, Define.LoginId or
 * Define.GV.gMonLogEnabled restore the defaults in finally blocks, so other tests see 4, User and
 * logging off. Log tests first delete today's file through TestLog.Fresh, so that the header and
 * line counts come from a new file.
 */
using System;
using System.IO;
using System.Linq;

using UnitedUI;
using Xunit;

namespace MellaRio.Tests
{
    public class MonitoringTests
    {
        [Fact]
        public void ChannelData_averages_AverageCnt_samples()
        {
            ChannelData channel = new ChannelData(0);

            for (int i = 0; i < 3; i++)
            {
                // With the default AverageCnt of 4, three samples are not yet enough and the
                // average is expected to stay 0.0.
                channel.SetPercent("0003E8");
            }
            Assert.Equal(0.0, channel.DAvgPercent);

            // The fourth sample completes the window. 0x3E8 is 1000, and the expected percent is
            // 1000 / 100 = 10.0.
            channel.SetPercent("0003E8");
            Assert.Equal(10.0, channel.DAvgPercent, 6);
        }

        [Theory]
        [InlineData("FFFFFE", -0.02)]
        [InlineData("800000", -83886.08)]
        public void ChannelData_reads_24_bit_twos_complement(string sample, double percent)
        {
            ChannelData channel = new ChannelData(0);
            // The one-channel path is expected to give the sample without averaging. 0xFFFFFE is
            // -2 in 24-bit two's complement, so -0.02. 0x800000 is -8388608, so -83886.08.
            channel.SetPercentOneChannel(sample);
            Assert.Equal(percent, channel.DAvgPercent, 6);

            // With a window of one, each SetPercent is expected to average only its own sample.
            // The zero sample goes in first, and the second sample alone is expected to decide the
            // result.
            Define.AverageCnt = 1;
            try
            {
                channel.SetPercent("000000");
                channel.SetPercent(sample);
            }
            finally
            {
                Define.AverageCnt = 4;
            }
            Assert.Equal(percent, channel.DAvgPercent, 6);
        }

        [Theory]
        [InlineData("0000FF", 2.55)]
        [InlineData("FFFFF0", -0.16)]
        [InlineData("FFFFE0", -0.32)]
        [InlineData("12FF34", 10.0)]
        public void ChannelData_FF_filter_drops_samples_with_an_FF_byte(string sample, double percent)
        {
            ChannelData channel = new ChannelData(0);
            // This first sample sets 10.0, so a dropped sample shows up as 10.0 remaining.
            channel.SetPercentOneChannel("0003E8");
            channel.SetPercentOneChannel(sample);
            // 0x0000FF (255), 0xFFFFF0 (-16) and 0xFFFFE0 (-32) are expected to be taken despite
            // their FF bytes. Only "12FF34", with FF as its middle byte, is expected to be
            // dropped.
            Assert.Equal(percent, channel.DAvgPercent, 6);
        }

        [Fact]
        public void MfmData_decodes_sense_and_signed_reference()
        {
            MfmData mfm = new MfmData();
            // The test pins the decoded values for this input: sense 515, reference 4100 and float
            // reference 102.5.
            mfm.Set("01020304");
            Assert.Equal(515, mfm.Sense);
            Assert.Equal(4100, mfm.Reference);
            Assert.Equal(102.5f, mfm.fReference);

            // This second input is expected to give a negative reference.
            mfm.Set("C0C00520");
            Assert.Equal(5, mfm.Sense);
            Assert.Equal(-31997, mfm.Reference);

            // Index 8 is the channel that the enable test keeps on as DM1. For it, the raw
            // reference is expected to be read, but the float reference is expected to stay 0.
            ChannelData dm1 = new ChannelData(8);
            dm1.SetMfm(0, "01020304");
            Assert.Equal(4100, dm1.MFMData[0].Reference);
            Assert.Equal(0f, dm1.MFMData[0].fReference);
        }

        /// <summary>
        /// Each case gives an optional enable field, the four-digit channel field of an MO frame,
        /// and the index of the one channel expected to hold 10.0, or -1 when no channel should.
        /// </summary>
        [Theory]
        [InlineData(null, "0400", 0)]
        [InlineData(null, "0300", -1)]
        [InlineData("0301", "1000", 0)]
        [InlineData(null, "0100", 9)]
        [InlineData(null, "0200", 8)]
        [InlineData("00FF", "0100", 7)]
        public void MonitoringData_sends_a_packet_to_its_channel(string enable, string field, int expected)
        {
            MonitoringData data = new MonitoringData();
            if (enable != null)
            {
                data.SetChEnable(enable);
            }

            // The data is the channel field plus "0003E8", which makes the ten digits that the
            // one-channel kind requires.
            data.SetPercentOneChannel(new Packet("$MO" + field + "0003E8#"));

            for (int i = 0; i < 10; i++)
            {
                // All ten channels are checked, so a packet that went to the wrong channel also
                // fails the test.
                Assert.Equal(i == expected ? 10.0 : 0.0, data.GetData(i).DAvgPercent, 6);
            }
        }

        [Fact]
        public void MonitoringData_channel_enables_keep_DM1_and_read_DM2_from_bit_6()
        {
            MonitoringData data = new MonitoringData();

            // Even with every enable bit clear, index 8 is expected to stay enabled.
            data.SetChEnable("0000");
            Assert.Equal(new[] { false, false, false, false, false, false, false, false, true, false }, data.ChannelEnable);

            // "0081" is expected to enable indexes 0 and 7, and bit 6 of the DM2 byte 0x40 to
            // enable index 9.
            data.SetChEnable("0081");
            data.SetChEnableDM2("40");
            Assert.Equal(new[] { true, false, false, false, false, false, false, true, true, true }, data.ChannelEnable);

            // 0xBF has every bit except bit 6 set, so index 9 is expected to switch off.
            data.SetChEnableDM2("BF");
            Assert.False(data.ChannelEnable[9]);
        }

        [Fact]
        public void MonitoringData_writes_touch_and_percent_logs_with_their_headers()
        {
            string touchLog = TestLog.Fresh("touch", "TOUCH_OUTPUT");
            string percentLog = TestLog.Fresh("percent", "PERCENT_CH_2");
            MonitoringData data = new MonitoringData();

            Define.GV.gMonLogEnabled = true;
            try
            {
                // 0x85 has bits 0, 2 and 7 set, which matches the expected "1 0 1 0 0 0 0 1" taken
                // bit 0 first.
                data.SetTouch("0085");
                // The field "0800" is expected to route to the second channel, whose log is
                // PERCENT_CH_2. Two packets give a header plus two lines. With a window of four,
                // the average on the last line is still 0.000.
                data.SetPercent(new Packet("$MP08000003E8#"));
                data.SetPercent(new Packet("$MP08000003E8#"));
            }
            finally
            {
                Define.GV.gMonLogEnabled = false;
            }

            string[] touch = File.ReadAllLines(touchLog);
            Assert.Equal("TIME CH_1 CH_2 CH_3 CH_4 CH_5 CH_6 CH_7 CH_8", touch[0]);
            Assert.EndsWith(" 1 0 1 0 0 0 0 1", touch[1]);
            Assert.Equal(2, touch.Length);

            string[] percent = File.ReadAllLines(percentLog);
            Assert.Equal("TIME PERCENT(%)", percent[0]);
            Assert.Equal(3, percent.Length);
            Assert.Equal("0.000", percent[2].Split(' ')[1]);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 13)]
        public void MonitoringData_writes_an_MFM_line_when_index_12_arrives(bool admin, int columns)
        {
            string mfmLog = TestLog.Fresh("mfm", "MFM_DATA_CH_3");
            Define.LoginId = admin ? Define.LoginIds.Admin : Define.LoginIds.User;
            Define.GV.gMonLogEnabled = true;
            try
            {
                MonitoringData data = new MonitoringData();
                // MFM indexes 0 to 11 are expected to write nothing.
                for (int mfm = 0; mfm < 12; mfm++)
                {
                    data.SetMfmData(2, mfm, "01020304");
                }
                Assert.False(File.Exists(mfmLog));

                // Index 12 is expected to write the file's header and one line.
                data.SetMfmData(2, 12, "01020304");
            }
            finally
            {
                Define.LoginId = Define.LoginIds.User;
                Define.GV.gMonLogEnabled = false;
            }

            string[] lines = File.ReadAllLines(mfmLog);
            Assert.Equal(2, lines.Length);
            // The header is expected to hold TIME plus two fields per column: one column for a
            // user, 13 for an admin.
            Assert.Equal(1 + 2 * columns, lines[0].Split(' ').Length);
            // After the time, taking every columns-th field picks the first sense and
            // float-reference values, 515 and 102.500.
            Assert.Equal(new[] { "515", "102.500" }, lines[1].Split(' ').Skip(1).Where((s, i) => i % columns == 0));
        }
    }
}
