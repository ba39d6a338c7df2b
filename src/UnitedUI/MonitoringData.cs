/*
 * Routes decoded monitoring packets to ten ChannelData objects and optionally writes them to
 * per-channel log files. A channel code from the packet is mapped to an index, and if that channel
 * is disabled, getChannel walks downward to the next enabled one. Indices 8 and 9 are the two DM
 * channels and are swapped on the way in and out. Enable flags come from hex bitmasks through
 * SetChEnable and SetChEnableDM2, touch states come from SetTouch, and every log write is gated by
 * Define.GV.gMonLogEnabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ADLib;

namespace UnitedUI
{
    class MonitoringData
    {
        /// <summary>
        /// Maps a packet's channel code text to a starting index. Codes not listed here make
        /// getChannel return -1, and the packet is ignored.
        /// </summary>
        static Dictionary<string, int> m_dicChIdx = new Dictionary<string, int>()
        {
            { "0100", 8 }, { "0200", 9 }, //  Enable Channel 9, 10
            { "0400", 0 }, { "0800", 1 }, { "1000", 2 }, { "2000", 3 },
            { "4000", 4 }, { "8000", 5 }, { "0001", 6 }, { "0002", 7 }
        };

        /// <summary>
        /// All ten channels start enabled, and index 8 is forced back to true by both Clear and
        /// SetChEnable.
        /// </summary>
        bool[] m_baChEnable = new bool[10];

        public bool[] ChannelEnable
        {
            get { return m_baChEnable; }
        }

        List<ChannelData> m_listChannelData = new List<ChannelData>();

        MonitoringLog[] m_mfmLog = new MonitoringLog[10];
        MonitoringLog[] m_percentLog = new MonitoringLog[10];
        MonitoringLog m_touchLog = new MonitoringLog();

        public MonitoringData()
        {
            // Touch logging uses one shared file, while the MFM and percent logs get one file per
            // channel, each kind in its own folder.
            m_touchLog.Path = Application.StartupPath + @"\log\touch\";
            m_touchLog.PrefixFileName = "TOUCH_OUTPUT";

            for (int i = 0; i < 10; i++)
            {
                m_listChannelData.Add(new ChannelData(i));
                m_baChEnable[i] = true;
                m_mfmLog[i] = new MonitoringLog();
                m_percentLog[i] = new MonitoringLog();
                m_percentLog[i].HeaderText += " PERCENT(%)";
                m_mfmLog[i].Path = Application.StartupPath + @"\log\mfm\";
                m_percentLog[i].Path = Application.StartupPath + @"\log\percent\";

                if (i == 8)
                {
                    m_mfmLog[i].PrefixFileName = "MFM_DATA_CH_DM1";
                    m_percentLog[i].PrefixFileName = "PERCENT_CH_DM1";
                }
                else if (i == 9)
                {
                    m_mfmLog[i].PrefixFileName = "MFM_DATA_CH_DM2";
                    m_percentLog[i].PrefixFileName = "PERCENT_CH_DM2";
                }
                else
                {
                    // Only channels 0-7 add a touch header column, matching the eight touch flags
                    // that SetTouch handles.
                    m_touchLog.HeaderText += string.Format(" CH_{0}", i + 1);
                    m_mfmLog[i].PrefixFileName = string.Format("MFM_DATA_CH_{0}", i + 1);
                    m_percentLog[i].PrefixFileName = string.Format("PERCENT_CH_{0}", i + 1);
                }

                // The header width follows the login at construction time: admin gets SEN_MFM0-12
                // and REF_MFM0-12, and other logins get only MFM0.
                int dataCnt = Define.LoginId == Define.LoginIds.Admin ? 12 : 0;

                for (int j = 0; j <= dataCnt; j++)
                {
                    m_mfmLog[i].HeaderText += string.Format(" SEN_MFM{0}", j);
                }
                for (int j = 0; j <= dataCnt; j++)
                {
                    m_mfmLog[i].HeaderText += string.Format(" REF_MFM{0}", j);    //.LoginId에 따라 유동적으로 바뀔 수 있게 함
                }
            }
        }

        /// <summary>
        /// Resets the percent and touch state of all ten channels. It leaves the MFM samples alone,
        /// and of the enable flags it changes only index 8.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < 10; i++)
            {
                m_listChannelData[i].Clear();
            }
            
            //  DM1 enable by default
            m_baChEnable[8] = true;
        }

        public void ClearTouch()
        {
            for (int i = 0; i < 10; i++)
            {
                m_listChannelData[i].ClearTouch();
            }
        }

        public void ClearPercent()
        {
            for (int i = 0; i < 10; i++)
            {
                m_listChannelData[i].ClearPercent();
            }
        }

        public void SetPercent ( Packet rp )
        {
            // An unknown channel code drops the packet without logging.
            int ch = getChannel(rp.Channel);

            if (ch == -1)
            {
                return;
            }

            this.m_listChannelData[ch].SetPercent(rp.Percent);

            if (Define.GV.gMonLogEnabled)
            {
                // Logs the current average, which changes only when a window completes, so
                // consecutive lines can repeat the same value.
                this.m_percentLog[ch].Print(" " + this.m_listChannelData[ch].Percent);
            }
        }

        public void SetPercentOneChannel(Packet rp)
        {
            int ch = getChannel(rp.Channel);

            if (ch == -1)
            {
                return;
            }

            this.m_listChannelData[ch].SetPercentOneChannel(rp.Percent);
        }

        public ChannelData GetData(int channel)
        {
            return this.m_listChannelData[channel];
        }
        public void SetTouch(string touchStr)
        {
            try
            {
                bool[] touchArr = new bool[8];

                // The eight flags go to channels 0-7; the DM channels never receive touch state.
                Function.IntToBinArr(Convert.ToInt16(touchStr, 16), touchArr);

                for (int i = 0; i < 8; ++i)
                {
                    this.m_listChannelData[i].Touch = touchArr[i];
                }

                if (Define.GV.gMonLogEnabled)
                {
                    string val = "";

                    for (int i = 0; i < 8; ++i)
                    {
                        val += this.m_listChannelData[i].Touch ? " 1" : " 0";
                    }
                    this.m_touchLog.Print(val);
                }
            }
            catch (Exception e)
            {
                SystemLog.ExceptionLog(e);
            }
        }

        public void SetChEnable(string Val)
        {
            try
            {
                // Overwrites the enable flags from the bitmask, then re-enables index 8 whatever
                // the mask says.
                Function.IntToBinArr(Convert.ToInt16(Val, 16), m_baChEnable);
                
                //  DM1 Channel always enabled
                m_baChEnable[8] = true;
            }
            catch (Exception e)
            {
                SystemLog.ExceptionLog(e);
            }
        }

        public void SetChEnableDM2(string Val)
        {
            try
            {
                bool[] chEnableDM = new bool[8];

                Function.IntToBinArr(Convert.ToInt16(Val, 16), chEnableDM);

                // Only flag 6 of this mask is used, and it sets the enable state of index 9.
                m_baChEnable[9] = chEnableDM[6];
                
            }
            catch (Exception e)
            {
                SystemLog.ExceptionLog(e);
            }
        }

        int getChannel(string chStr)
        {
            if (m_dicChIdx.Keys.Contains(chStr) == false )
            {
                return -1;
            }

            // The walk starts at the mapped index and steps down, wrapping from 0 to 9, until it
            // finds an enabled slot. If it gets back to the start, the start index is used anyway.
            // Chk_ChEnable_getChannelUse reads 8 and 9 swapped, and the switch below swaps the
            // result back.
            int temp    = m_dicChIdx[chStr];
            int origin  = temp;

            //  약간 복잡해지는 군! 
            while (Chk_ChEnable_getChannelUse(temp) == false)
            {
                temp--;

                if (temp == -1)
                {
                    temp = 9;
                }

                if (temp == origin)
                {
                    break;
                }
            }

            // Example: code "0100" maps to 8, which checks m_baChEnable[9]. If that is set, 8 is
            // swapped and the packet goes to index 9. If it is clear, the walk reaches 7, and an
            // enabled channel 7 receives the packet.
            switch ( temp )
            {
                case 8: temp = 9; break;
                case 9: temp = 8; break;
            }

            return temp;
        }

        bool Chk_ChEnable_getChannelUse(int idx)
        {
            // This swapped lookup makes the walk in getChannel treat 8 and 9 in reversed order.
            if (idx == 8)   return this.m_baChEnable[9];
            if (idx == 9)   return this.m_baChEnable[8];

            return this.m_baChEnable[idx];
        }

        public void SetMfmData(int ch, int mfm, string Val)
        {
            this.m_listChannelData[ch].SetMfm(mfm, Val);

            // Writes one log line per sample set, when entry 12 arrives. For non-admin logins the
            // line still holds only entry 0.
            if (Define.GV.gMonLogEnabled && mfm == 12)
            {
                m_mfmLog[ch].Print(m_listChannelData[ch].GetMfmDataString());
            }
        }
    }
}
