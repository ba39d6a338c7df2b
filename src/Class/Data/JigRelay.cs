/*
 * Mirrors the jig's relay state as flags for the 12V, 5V, I2C and reset lines plus a new-jig
 * marker, and translates them to and from a hex bitmask. Set(string) decodes a status value from
 * the jig, and GetHWStr encodes the four relay flags back into two hex digits. IsRelay changes
 * only through its property, Clear or a copy.
 */
using System;

namespace Class.Data
{
    class JigRelay
    {
        //예비제작 지그와 양산지그 구분 -20151104
        const int ALL_RELAY_OFF = 0;        

        /// <summary>
        /// Bit masks are 0x01 for 12V, 0x02 for 5V, 0x04 for I2C and 0x08 for reset. Bit 0x80 is
        /// decoded by Set(string) but never written by GetHWStr.
        /// </summary>
        const int C_12V_VAL     = 0x01;
        const int C_5V_VAL      = 0x02;
        const int C_I2C_VAL     = 0x04;
        const int C_RST_VAL     = 0x08;

        const int C_IS_NEW_JIG  = 0x80;

        bool m_b12V;
        bool m_b5V;
        bool m_bI2C;
        bool m_bReset;
        bool m_bRelay;
        bool m_bNewJig;


        public bool HW12V
        {
            get { return m_b12V; }
            set { m_b12V = value; }
        }

        public bool HW5V
        {
            get { return m_b5V; }
            set { m_b5V = value; }
        }

        public bool HWI2C
        {
            get { return m_bI2C; }
            set { m_bI2C = value; }
        }

        public bool HWReset
        {
            get { return m_bReset; }
            set { m_bReset = value; }
        }

        public bool IsRelay
        {
            get { return m_bRelay; }
            set { m_bRelay = value; }
        }

        public bool NewJig
        {
            get { return m_bNewJig; }
            set { m_bNewJig = value; }
        }

        public JigRelay()
        {
            this.Clear();
        }

        public JigRelay(JigRelay hwinfo)
        {
            this.Set(hwinfo);
        }

        public void Clear()
        {
            m_b12V = false;
            m_b5V = false;
            m_bI2C = false;
            m_bReset = false;
            m_bRelay = false;
            m_bNewJig = false;
        }

        public void Set(JigRelay hwinfo)
        {
            this.m_b12V = hwinfo.m_b12V;
            this.m_b5V = hwinfo.m_b5V;
            this.m_bI2C = hwinfo.m_bI2C;
            this.m_bReset = hwinfo.m_bReset;
            this.m_bRelay = hwinfo.m_bRelay;
            this.m_bNewJig = hwinfo.m_bNewJig;
        }

        public void Set(string data)
        {
            // Example: "8B" is 0x8B, so 12V, 5V and reset are on, I2C is off and NewJig becomes
            // true. Text that is not valid hex for Int16 throws to the caller, because there is no
            // try block.
            int val = Convert.ToInt16(data, 16);

            m_b12V      = (val & C_12V_VAL) == C_12V_VAL;
            m_b5V       = (val & C_5V_VAL)  == C_5V_VAL;
            m_bI2C      = (val & C_I2C_VAL) == C_I2C_VAL;
            m_bReset    = (val & C_RST_VAL) == C_RST_VAL;
            m_bNewJig   = (val & C_IS_NEW_JIG)  == C_IS_NEW_JIG;
        }

        public string GetHWStr()
        {
            // Starts from all-off and ORs in each enabled relay. The state from the "8B" example
            // encodes back as "0B", because the new-jig bit is left out.
            int val = ALL_RELAY_OFF;
            val |= m_b12V   ? C_12V_VAL     : 0;
            val |= m_b5V    ? C_5V_VAL      : 0;
            val |= m_bI2C   ? C_I2C_VAL     : 0;
            val |= m_bReset ? C_RST_VAL     : 0;

            return val.ToString("X2");
        }
    }
}
