/*
 * xUnit tests of the register map, of JigInfo's text and hex parsing, of JigRelay's byte decoding,
 * and of the bitmap resources. RegisterController reads the static Define.LoginId while it is
 * being built. The test that changes LoginId therefore restores User in a finally block, so that
 * later tests build with the default.
 */
using System.Linq;

using Class.Data;
using UnitedUI;
using Xunit;

namespace MellaRio.Tests
{
    public class DataTests
    {
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void RegisterController_locks_bits_for_an_ordinary_user_only(bool admin, bool enabled)
        {
            // LoginId has to be set before the constructor runs, because the bit locks are decided
            // at construction.
            Define.LoginId = admin ? Define.LoginIds.Admin : Define.LoginIds.User;
            RegisterController registers;
            try
            {
                registers = new RegisterController();
            }
            finally
            {
                Define.LoginId = Define.LoginIds.User;
            }

            // Whatever the login, the map is expected to hold 89 registers.
            Assert.Equal(89, registers.TotalRegCnt);
            // For an ordinary user, every bit of register 61 is expected to be locked and so is
            // bit 2 of register 22. Bit 1 of register 22 stays editable either way.
            Assert.All(registers.GetRegister("61").BitEnabled, bit => Assert.Equal(enabled, bit));
            Assert.Equal(enabled, registers.GetRegister("22").BitEnabled[2]);
            Assert.True(registers.GetRegister("22").BitEnabled[1]);
        }

        [Fact]
        public void SetVals_skips_unknown_addresses_and_bad_hex()
        {
            RegisterController registers = new RegisterController();

            // Each register takes four characters. "06ZZ" makes Convert.ToByte throw; SetVals logs
            // that and moves on because the try sits inside the loop, so register 06 keeps 0.
            // "7f33" is upper-cased to the key "7F".
            registers.SetVals(4, "0511" + "0222" + "06ZZ" + "7f33");

            Assert.Equal(0x11, registers.GetRegister("05").Value);
            Assert.Equal(0, registers.GetRegister("06").Value);
            Assert.Equal(0x33, registers.GetRegister("7F").Value);
        }

        [Fact]
        public void JigInfo_reads_text_layouts_and_hex_fields()
        {
            JigInfo info = new JigInfo();

            // The expected values split these strings at fixed widths: a five-character version,
            // then an eight-digit date, then the rest as the target IC.
            info.SetFWInfo("1.2.320261213MR100");
            info.SetFWLibInfo("0.9.120260101");
            Assert.Equal(new[] { "1.2.3", "20261213", "MR100", "0.9.1", "20260101" },
                new[] { info.Version, info.MakeDate, info.TargetIC, info.LibVersion, info.LibMakeDate });

            info.SetJigChipID("1A");
            info.SetJigI2cSpeed("0064");
            info.SetMonDataUpSpeed("00C8");
            // Hex fields: "1A" = 26, "0064" = 100 and "00C8" = 200.
            Assert.Equal(new[] { 26, 100, 200 }, new[] { (int)info.ChipID, info.JigI2CSpd, info.MonDataUpSpeed });

            // Text that is not hex is expected to leave the previous values unchanged.
            info.SetJigChipID("ZZ");
            info.SetJigI2cSpeed("G1");
            info.SetMonDataUpSpeed("XYZ");
            Assert.Equal(new[] { 26, 100, 200 }, new[] { (int)info.ChipID, info.JigI2CSpd, info.MonDataUpSpeed });
        }

        [Fact]
        public void JigRelay_decodes_and_encodes_the_relay_byte()
        {
            JigRelay relay = new JigRelay();

            // 0x8B is binary 1000 1011. The expected flags match its bits 0, 1, 2, 3 and 7, in
            // that order.
            relay.Set("8B");
            Assert.Equal(new[] { true, true, false, true, true },
                new[] { relay.HW12V, relay.HW5V, relay.HWI2C, relay.HWReset, relay.NewJig });

            relay.Set("85");
            // "85" is expected to come back as "05", that is 0x85 with its top bit left out.
            Assert.Equal("05", relay.GetHWStr());
        }

        [Fact]
        public void Resources_hold_the_seven_bitmaps()
        {
            var bitmaps = new[]
            {
                Properties.Resources.ClearIcEep, Properties.Resources.ReadJigEep, Properties.Resources.refresh2,
                Properties.Resources.settings, Properties.Resources.VerifyIcEep, Properties.Resources.WriteIcEep,
                Properties.Resources.WriteJigEep
            };

            // Each of the seven bitmaps is expected to be 16 pixels wide.
            Assert.All(bitmaps, bitmap => Assert.Equal(16, bitmap.Width));
        }
    }
}
