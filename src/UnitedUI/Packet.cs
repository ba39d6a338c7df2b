/*
 * Parses one jig frame into a kind and the fields that kind carries. The constructor checks the
 * frame's shape, looks up the two letters after '$' in a static table, checks that every data
 * character is a hex digit, and then checks the data length for that kind and slices out its
 * fields. Any failed check returns early, so IsPacket stays false and unset fields keep their
 * defaults: empty strings and a zero count. Nothing changes a Packet after construction, so
 * callers only read its getters.
 */
using System;
using System.Collections.Generic;

namespace UnitedUI
{
    /// <summary>
    /// One jig frame: "$", a two-letter command, hex data, "#". IsPacket is true only when the
    /// command is known and the data is exactly what that command takes.
    /// </summary>
    class Packet
    {
        /// <summary>
        /// None is the Kind left when the frame's shape is wrong or its command is not in the
        /// table, because TryGetValue writes the default on a miss.
        /// </summary>
        public enum Kinds
        {
            None,
            RegRead,
            JigReadEeprom,
            RegReadChipId,
            RegWriteChipId,
            RegMonTouch,
            RegMonPercent,
            RegMonPercentOneCh,
            HwReadRelayStatus
        }

        /// <summary>
        /// Lookup is case-sensitive, so "rr" is not a known command.
        /// </summary>
        static Dictionary<string, Kinds> m_dicKinds = new Dictionary<string, Kinds>()
        {
            { "RR", Kinds.RegRead }, { "JE", Kinds.JigReadEeprom },
            { "RI", Kinds.RegReadChipId }, { "WI", Kinds.RegWriteChipId },
            { "MT", Kinds.RegMonTouch }, { "MP", Kinds.RegMonPercent },
            { "MO", Kinds.RegMonPercentOneCh }, { "HR", Kinds.HwReadRelayStatus }
        };

        Kinds   m_eKind;
        /// <summary>
        /// Stays false until the length check for the kind succeeds.
        /// </summary>
        bool    m_bPacket;

        int     m_iRCount;
        string  m_sRegData  = "";
        string  m_sChipID   = "";
        string  m_sTouch    = "";
        string  m_sChannel  = "";
        string  m_sPercent  = "";

        public Kinds Kind
        {
            get { return m_eKind; }
        }

        public bool IsPacket
        {
            get { return m_bPacket; }
        }

        public int RCount
        {
            get { return m_iRCount; }
        }

        public string RegData
        {
            get { return m_sRegData; }
        }

        public string ChipID
        {
            get { return m_sChipID; }
        }

        public string Touch
        {
            get { return m_sTouch; }
        }

        public string Channel
        {
            get { return m_sChannel; }
        }

        public string Percent
        {
            get { return m_sPercent; }
        }

        public Packet(string frame)
        {
            // The length test comes first so that the indexing and Substring(1, 2) cannot throw.
            // At least four characters are needed for '$', two letters and '#'. For example, "$#"
            // has length 2 and is rejected here.
            if (frame.Length < 4 || frame[0] != '$' || frame[frame.Length - 1] != '#'
                || m_dicKinds.TryGetValue(frame.Substring(1, 2), out m_eKind) == false)
            {
                return;
            }

            // The data is everything between the command letters and the closing '#'. For example,
            // "$RI1A#" has length 6, which gives the 2 characters "1A".
            string data = frame.Substring(3, frame.Length - 4);

            // This check guarantees that the later hex conversion cannot throw. "$RI1G#" fails
            // here, but its Kind stays RegReadChipId.
            foreach (char c in data)
            {
                if (Uri.IsHexDigit(c) == false)
                {
                    return;
                }
            }

            switch (m_eKind)
            {
                case Kinds.RegRead:
                case Kinds.JigReadEeprom:

                    // Without this guard, a frame with fewer than two data digits would make
                    // Substring throw. Such a frame keeps IsPacket false.
                    if (data.Length >= 2)
                    {
                        m_iRCount = Convert.ToInt32(data.Substring(0, 2), 16);
                        m_sRegData = data.Substring(2);
                        // For example, "$RR020564067F#" gives a count of 2 and the register data
                        // "0564067F", which is 8 = 2 × 4 digits, so it is valid. A count of zero
                        // is valid only for JigReadEeprom, so "$JE00#" passes and "$RR00#" does
                        // not.
                        m_bPacket = m_sRegData.Length == m_iRCount * 4 && (m_iRCount > 0 || m_eKind == Kinds.JigReadEeprom);
                    }
                    break;

                case Kinds.RegReadChipId:
                case Kinds.RegWriteChipId:

                    // ChipID is kept even when the length check fails.
                    m_sChipID = data;
                    m_bPacket = data.Length == 2;
                    break;

                case Kinds.RegMonTouch:

                    m_sTouch = data;
                    m_bPacket = data.Length == 4;
                    break;

                case Kinds.RegMonPercent:
                case Kinds.RegMonPercentOneCh:

                    // Ten digits are needed: a four-digit channel field and a six-digit sample.
                    // For example, "$MP04000003E8#" gives Channel "0400" and Percent "0003E8".
                    m_bPacket = data.Length == 10;
                    if (m_bPacket)
                    {
                        m_sChannel = data.Substring(0, 4);
                        m_sPercent = data.Substring(4);
                    }
                    break;

                case Kinds.HwReadRelayStatus:

                    // The two relay digits are checked here but are not stored in any field.
                    m_bPacket = data.Length == 2;
                    break;
            }
        }
    }
}
