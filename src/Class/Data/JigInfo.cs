/*
 * Holds the identity and settings a jig reports: firmware and library version and build-date text,
 * target IC text, chip ID, monitor data upload speed, I2C speed and a new-jig flag. The Set*
 * string methods either slice fixed-width text fields or parse hex strings. Clear resets the whole
 * state and Set(JigInfo) copies it. The copy constructor is the only constructor that skips Clear.
 */
using System;

namespace Class.Data
{
    class JigInfo
    {
        /// <summary>
        /// Firmware info layout: characters 0-4 are the version, 5-12 are the make date, and
        /// everything from 13 on is the target IC.
        /// </summary>
        const int C_OFFSET_FW_VER       = 0;
        const int C_OFFSET_FW_MKDATE    = 5;
        const int C_OFFSET_FW_TARGETIC  = 13;

        const int C_SZ_FW_VER       = 5;
        const int C_SZ_FW_MKDATE    = 8;

        /// <summary>
        /// The library info string uses the same layout of five characters and then eight, and
        /// nothing after the date is read.
        /// </summary>
        const int C_OFFSET_FWLIB_VER    = 0;
        const int C_OFFSET_FWLIB_MKDATE = 5;

        const int C_SZ_FWLIB_VER    = 5;
        const int C_SZ_FWLIB_MKDATE = 8;

        string  m_sFWVer        = "";
        string  m_sMakeDate     = "";
        string  m_sFWTargetIC   = "";

        string  m_sFWLibVer     = "";
        string  m_sFWLibMakeDate= "";


        byte    m_iChipID;
        int     m_iMonDataUpSpeed;
        bool    m_bNewJig;
        int     m_iJigI2CSpd;

        public string Version
        {
            get { return m_sFWVer; }
            set { m_sFWVer = value; }
        }

        public string MakeDate
        {
            get { return m_sMakeDate;}
            set { m_sMakeDate = value;}
        }

        public string TargetIC
        {
            get { return m_sFWTargetIC; }
            set { m_sFWTargetIC = value; }
        }

        public byte ChipID
        {
            get { return m_iChipID; }
            set { m_iChipID = value; }
        }

        public int MonDataUpSpeed
        {
            get { return m_iMonDataUpSpeed; }
            set { m_iMonDataUpSpeed = value; }
        }

        public bool IsNewJig
        {
            get { return m_bNewJig; }
            set { m_bNewJig = value; }
        }

        public string LibVersion
        {
            get { return m_sFWLibVer; }
            set { m_sFWLibVer = value; }
        }

        public string LibMakeDate
        {
            get { return m_sFWLibMakeDate; }
            set { m_sFWLibMakeDate = value; }
        }

        public int JigI2CSpd
        {
            get { return m_iJigI2CSpd; }
            set { m_iJigI2CSpd = value; }
        }


        public JigInfo()
        {
            this.Clear();
        }

        public JigInfo(JigInfo ji)
        {
            this.Set(ji);
        }

        public void Clear()
        {
            m_sFWVer    = "";
            m_sMakeDate = "";
            m_sFWTargetIC = "";
            // Chip ID resets to 88, not 0, and keeps that value until SetJigChipID parses a valid
            // one.
            m_iChipID   = 88;
            m_iMonDataUpSpeed = 0;
            m_bNewJig   = false;
            m_sFWLibVer = "";
            m_sFWLibMakeDate = "";
            m_iJigI2CSpd    = 0;
        }

        /// <summary>
        /// Copies every field one by one. A null argument throws before any field changes.
        /// </summary>
        public void Set(JigInfo ji)
        {
            this.m_sFWVer    = ji.m_sFWVer;
            this.m_sMakeDate = ji.m_sMakeDate;
            this.m_sFWTargetIC = ji.m_sFWTargetIC;
            this.m_iChipID      = ji.m_iChipID;
            this.m_iMonDataUpSpeed = ji.m_iMonDataUpSpeed;
            this.m_bNewJig       = ji.m_bNewJig;
            this.m_sFWLibVer     = ji.m_sFWLibVer;
            this.m_sFWLibMakeDate= ji.m_sFWLibMakeDate;
            this.m_iJigI2CSpd = ji.m_iJigI2CSpd;
        }

        public void SetFWInfo(string data)
        {
            // There is no try block here, so text shorter than 13 characters throws
            // ArgumentOutOfRangeException to the caller, and earlier fields may already be stored.
            // Exactly 13 characters leaves TargetIC empty.
            this.m_sFWVer    = data.Substring(C_OFFSET_FW_VER, C_SZ_FW_VER);
            this.m_sMakeDate = data.Substring(C_OFFSET_FW_MKDATE, C_SZ_FW_MKDATE);
            this.m_sFWTargetIC = data.Substring(C_OFFSET_FW_TARGETIC);
        }

        public void SetFWLibInfo(string data)
        {
            this.m_sFWLibVer    = data.Substring(C_OFFSET_FWLIB_VER, C_SZ_FWLIB_VER);
            this.m_sFWLibMakeDate = data.Substring(C_OFFSET_FWLIB_MKDATE, C_SZ_FWLIB_MKDATE);
        }

        public void SetJigChipID(string data)
        {
            try
            {
                // Parses hex, so "1A" gives 26. Non-hex text or a value above FF is logged, and
                // the previous chip ID is kept.
                this.m_iChipID = Convert.ToByte(data, 16);
            }
            catch (Exception e)
            {
                ADLib.SystemLog.ExceptionLog(e);
            }
        }

        public void SetJigI2cSpeed(string data)
        {
            try
            {
                // Parsed as a 16-bit hex value, so "0064" gives 100 and "FFFF" wraps to -1. Bad
                // text is logged and the old speed is kept.
                this.m_iJigI2CSpd = Convert.ToInt16(data, 16);
            }
            catch (Exception e)
            {
                ADLib.SystemLog.ExceptionLog(e);
            }
        }

        public void SetMonDataUpSpeed(string data)
        {
            try
            {
                // Parsed the same way as the I2C speed: hex text of up to four digits, with
                // failures logged and the current value left in place.
                this.m_iMonDataUpSpeed = Convert.ToInt16(data, 16);
            }
            catch (Exception e)
            {
                ADLib.SystemLog.ExceptionLog(e);
            }
        }
    }
}
