/*
 * Accumulates the percent readings and MFM samples of one monitoring channel. SetPercent takes
 * 24-bit hex readings, optionally drops any with an FF byte, and after Define.AverageCnt samples
 * turns their sum into m_dAvgPercent. SetPercentOneChannel converts a single reading straight into
 * that value. Each channel owns 13 MfmData entries, indexed 0-12, which are filled through SetMfm
 * and rendered for logging by GetMfmDataString. On channel index 8, DMFlag is set on every MFM
 * entry, both at construction and after ClearMfm.
 */
using System;
using System.Collections.Generic;

using ADLib;

namespace UnitedUI
{
    class ChannelData
    {
        /// <summary>
        /// Scale from averaged raw counts to percent: after dividing by Define.SenseLoop, each
        /// count is worth 0.1.
        /// </summary>
        public const double    BIT_UNIT_VAL    = 0.1;

        int     m_iChannel;

        /// <summary>
        /// m_iDCnt and m_dSumPercent hold the running averaging window, and both reset each time an
        /// average is published.
        /// </summary>
        int     m_iDCnt;
        double  m_dSumPercent;
        double  m_dAvgPercent;

        bool    m_bTouch;

        public double DAvgPercent
        {
            get { return m_dAvgPercent; }
        }

        public string Percent
        {
            get { return m_dAvgPercent.ToString("F3"); }
        }

        public bool Touch
        {
            get { return m_bTouch; }
            set { m_bTouch = value; }
        }

        public List<MfmData> MFMData
        {
            get { return m_MfmData; }
        }

        List<MfmData> m_MfmData = new List<MfmData>();

        public ChannelData(int ch)
        {
            m_iChannel = ch;

            // Clear runs before the MFM list is filled, and it touches only the percent and touch
            // state, not the list.
            Clear();
            for(int i = 0; i<13; i++)
            {
                this.m_MfmData.Add(new MfmData());
                //  DM1, DM2  == Channel 9, 10 인 경우 str 이 무조건 DM1, DM2만 넘어 오게함
                if (this.m_iChannel == 8) { this.m_MfmData[i].DMFlag = true; } 
            }
        }

        public void Clear()
        {
            ClearPercent();
            ClearTouch();
        }

        public void ClearTouch()
        {
            m_bTouch = false;
        }

        public void ClearPercent()
        {
            m_iDCnt = 0;
            m_dSumPercent = 0.0;
            m_dAvgPercent = 0.0;
        }

        /// <summary>
        /// Unlike Clear, this also wipes all 13 MFM entries. That turns DMFlag off, so channel 8
        /// sets it again right after.
        /// </summary>
        public void ClearMfm()
        {
            m_iDCnt = 0;
            m_dSumPercent = 0.0;
            m_dAvgPercent = 0.0;

            for (int i = 0; i < 13; i++)
            {
                this.m_MfmData[i].Clear();
                if (this.m_iChannel == 8) { this.m_MfmData[i].DMFlag = true; } //  DM1, DM2  == Channel 9, 10 인 경우 str 이 무조건 DM1, DM2만 넘어 오게함
            }
        }

        public void SetPercent(string Val)
        {
            // Dropped readings are only written to the debug log and add nothing to the sum or the
            // count.
            if (CheckByteFF(Val))
            {
                SystemLog.DBGOUT("[CH:" + m_iChannel.ToString("D2") + "][DATA DEL][" + Val + "]");
                return;
            }

            try
            {
                // The value is 24-bit two's complement: 0xFFFFFE is 16777214, which becomes -2,
                // and 0x800000 is the most negative value, -8388608.
                double val = Convert.ToInt32(Val, 16);

                if (val >= Math.Pow(2.0, 23.0))
                {
                    val = -(Math.Pow(2.0, 24.0) - val);
                }

                #region Average Calculator

                m_dSumPercent += val;
                m_iDCnt++;

                // Example: with AverageCnt 4, SenseLoop 10 and four samples of 100, the fourth
                // call publishes 400/4/10*0.1 = 1.0 and restarts the window.
                if (m_iDCnt == Define.AverageCnt)
                {
                    Average();
                }
                else if (m_iDCnt > Define.AverageCnt )
                {
                    // Covers a count that is already past AverageCnt by dividing by the real count
                    // instead.
                    AverageOver();
                }

                #endregion
            }
            catch (Exception e)
            {
                SystemLog.ExceptionLog(e);
            }
        }


        public void SetPercentOneChannel ( string Val )
        {
            try
            {
                // Here the hex conversion comes before the FF filter, so unparsable text goes to
                // the catch block even if the filter would otherwise drop it.
                double val = Convert.ToInt32(Val, 16);


                //  0000FF : pass, 나머지만 필터링
                if (CheckByteFF(Val))
                {
                    SystemLog.DBGOUT("[CH:" + m_iChannel.ToString("D2") + "][DATA DEL][" + Val + "]");
                    return;
                }

                if (val >= Math.Pow(2.0, 23.0))
                {
                    val = -(Math.Pow(2.0, 24.0) - val);
                }

                // There is no averaging window here: one sign-extended reading is divided by
                // SenseLoop and scaled. For example, 0x000064 (100) with SenseLoop 10 gives 1.0.
                val = val / Define.SenseLoop;
                m_dAvgPercent = val * BIT_UNIT_VAL;
            }
            catch (Exception e)
            {
                SystemLog.ExceptionLog(e);
            }
        }

        void Average()
        {
            double temp = m_dSumPercent;

            temp /= Define.AverageCnt;
            temp /= Define.SenseLoop;
            temp *= BIT_UNIT_VAL;

            m_dAvgPercent = temp;
            m_iDCnt = 0;
            m_dSumPercent = 0.0;
        }

        void AverageOver()
        {
            double temp = m_dSumPercent;

            temp /= m_iDCnt;
            temp /= Define.SenseLoop;
            temp *= BIT_UNIT_VAL;

            m_dAvgPercent = temp;
            m_iDCnt = 0;
            m_dSumPercent = 0.0;
        }

        /// <summary>
        /// byte FF 가 있으면 드러들낸다
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        bool CheckByteFF ( string Val )
        {
            // Returns true, meaning the reading is dropped, only while Define.PercentFilter is on.
            if ( Define.PercentFilter    == false) { return false; }

            //  received from target percent is 0
            if ( Val == "0000FF" )                 { return false; }
            // The prefixes FFFFF and FFFFE cover the 24-bit values -32 to -1. These small
            // negatives are kept even though they contain FF bytes.
            if ( Val.Substring(0, 5) == "FFFFF")   { return false; }
            if ( Val.Substring(0, 5) == "FFFFE")   { return false; }

            // Checks the three byte pairs at offsets 0, 2 and 4, so "12FF34" is dropped and
            // "123456" passes.
            for ( int i = 0; i<6; i = i+2 )
            {
                if (Val.Substring(i, 2) == "FF")
                {
                    return true;       // Drop it
                }
            }
            
            return false;   //    Not Drop it.
        }

        public void SetMfm(int mfm, string val)
        {
            // mfm must be 0-12, the indices created in the constructor; any other value throws
            // ArgumentOutOfRangeException from the list.
            this.m_MfmData[mfm].Set(val);
        }
        
        public string GetMfmDataString()
        {
            string data = "";

            // An admin login renders all 13 entries and any other login renders only entry 0.
            // MonitoringData builds its MFM log header with the same rule.
            int dataCnt = Define.LoginId == Define.LoginIds.Admin ? 12 : 0;

            // All sense values come first and then all references, each one preceded by a space.
            for(int i = 0; i <= dataCnt; ++i)
            {
                data += string.Format(" {0}", m_MfmData[i].Sense);
            }

            for (int i = 0; i <= dataCnt; ++i)
            {
                // Channel index 8 has DMFlag set on its entries, so MfmData.Set never updates
                // their fReference, and the integer Reference is printed instead. Other channels
                // print the scaled value with three decimals.
                if (this.m_iChannel == 8)
                {
                    data += string.Format(" {0}", m_MfmData[i].Reference);
                }
                else
                {
                    data += string.Format(" {0:F3}", m_MfmData[i].fReference);
                }
            }

            return data;
        }
    }
}
