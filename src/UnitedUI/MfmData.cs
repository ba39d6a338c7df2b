/*
 * Decodes one 4-byte MFM sample, given as 8 hex characters, into a 14-bit sense value and a signed
 * reference. It also scales the reference by 0.025 unless DMFlag is set.
 */
using System;

using ADLib;

namespace UnitedUI
{
    class MfmData
    {
        public const float REF_PER_UNIT = 0.025f;

        bool    m_bDMFlag;
        int     m_iSense;
        int     m_iReference;
        float   m_fReference;

        public bool DMFlag
        {
            get { return m_bDMFlag; }
            set { m_bDMFlag = value; }
        }

        public int Sense
        {
            get { return m_iSense; }
        }
        public int Reference
        {
            get { return m_iReference; }
        }
        public float fReference
        {
            get { return m_fReference; }
        }

        public MfmData()
        {
            Clear();
        }

        public void Clear()
        {
            m_bDMFlag       = false;
            m_iSense        = 0;
            m_iReference    = 0;
            m_fReference    = 0;
        }

        public void Set(string data)
        {
            try
            {
                int[] bits = new int[4];

                // All four bytes are parsed before any field is written, so text that is too short
                // or not hex leaves the previous sample intact and is only logged.
                for (int i = 0; i < 4; i++)
                {
                    // Example: "01C00200" gives bytes 0x01, 0xC0, 0x02 and 0x00. Sense is ((0xC0 &
                    // 0x3F) << 8) + 2 = 2, and Reference is 0 + (1 << 2) + 3 = 7, which scales to
                    // 0.175.
                    bits[i] = Convert.ToInt16(data.Substring(i * 2, 2), 16);
                }

                m_iSense = ((bits[1] & 0x3F) << 8) + bits[2];
                m_iReference = (bits[3] << 10) +
                               (bits[0] << 2) +
                               ((bits[1] & 0xC0) >> 6);


                // Values from 32768 up are taken as 16-bit two's complement, so 65535 becomes -1.
                if (m_iReference >= Math.Pow(2, 15))
                {
                    m_iReference -= (int)Math.Pow(2, 16);
                }
                // With DMFlag set, fReference keeps its previous value, which is 0 after Clear.
                if (!m_bDMFlag)
                {
                    m_fReference = m_iReference * REF_PER_UNIT;
                }
            }
            catch (Exception e)
            { SystemLog.ExceptionLog(e); }
        }
    }
}
