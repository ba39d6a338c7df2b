/*
 * A consumer loop that reassembles framed packets from text chunks in Define.ReceiveDataQue and
 * dispatches them. Frames start with '$' and end with '#', and incomplete text stays in m_sRData
 * until later chunks finish it. Each parsed Packet updates register values, monitoring data or the
 * chip ID, and most are then queued on Define.RpkQue for other readers. DoWork runs until Stop
 * sets the volatile flag, which is checked between chunks.
 */
using System;

using ADLib;

//  Close 버튼 클릭시 반드시 Stop을 해줘야 함
//  사용자에 의해 종료, Stop 호출 필수
namespace UnitedUI
{
    class ReceiveThread
    {
        /// <summary>
        /// Volatile so that a Stop call from another thread is seen by the polling loop.
        /// </summary>
        volatile bool m_bStop;

        volatile string m_sRData    = "";

        public void Stop()
        {
            m_bStop = true;
        }

        public void DoWork()
        {
            while (m_bStop == false)
            {
                // 소비자 처리, 폴링방식 지원

                if (Define.ReceiveDataQue.Count == 0)
                {
                    // Polls with a 1 ms sleep instead of blocking while no chunk is waiting.
                    System.Threading.Thread.Sleep(1);
                    continue;
                }

                m_sRData += Define.ReceiveDataQue.Dequeue();

                while (m_sRData.Length > 0)     //  앞쪽 불필요 문자열 제거
                {
                    int start = m_sRData.IndexOf('$');

                    // Discards anything before the first '$', so "xx$A#" becomes "$A#".
                    if (start > 0)
                    {
                        m_sRData = m_sRData.Substring(start);
                        start = 0;
                    }

                    int stop = m_sRData.IndexOf('#');

                    // No '#' yet, so the partial frame is kept until the next chunk arrives.
                    if (stop == -1)
                    {
                        break;
                    }

                    // A '#' with no '$' anywhere in the buffer is garbage, so everything up to and
                    // including it is dropped.
                    if (start == -1)
                    {
                        m_sRData = m_sRData.Substring(stop + 1);
                        continue;
                    }

                    // start is 0 here, so a length of stop + 1 covers the frame through '#'.
                    string recvData = m_sRData.Substring(start, stop + 1);
                    int temp = recvData.LastIndexOf('$');
                    // If a second '$' appears before '#', as in "$A$B#", only the last start
                    // marker is kept, giving "$B#".
                    if (temp != 0)
                    {
                        recvData = recvData.Substring(temp);
                    }

                    Packet rp = new Packet(recvData);
                    // Relay status packets are not echoed to the debug log.
                    if (rp.Kind != Packet.Kinds.HwReadRelayStatus)
                    {
                        SystemLog.DBGOUT("[RECV][" + recvData + "]");
                    }
                    if (rp.IsPacket)
                    {
                        switch (rp.Kind)
                        {
                            case Packet.Kinds.RegRead:

                                Define.RegControl.SetVals(rp.RCount, rp.RegData);

                                break;

                            case Packet.Kinds.JigReadEeprom:

                                if (rp.RCount > 0)
                                {
                                    Define.RegControl.SetVals(rp.RCount, rp.RegData);
                                }
                                break;

                            case Packet.Kinds.RegMonTouch:

                                Define.MonData.SetTouch(rp.Touch);
                                break;

                            case Packet.Kinds.RegMonPercent:

                                Define.MonData.SetPercent(rp);
                                break;

                            case Packet.Kinds.RegMonPercentOneCh:

                                Define.MonData.SetPercentOneChannel(rp);
                                break;

                            case Packet.Kinds.RegReadChipId:
                            case Packet.Kinds.RegWriteChipId:

                                Define.ChipId = rp.ChipID;
                                break;
                        }

                        // Touch and percent monitoring packets are consumed here only. Every other
                        // valid packet, including one-channel percent, is also passed on through
                        // RpkQue.
                        if (rp.Kind != Packet.Kinds.RegMonTouch && rp.Kind != Packet.Kinds.RegMonPercent )
                        {
                            Define.RpkQue.Enqueue(rp);
                        }
                    }
                    else
                    {
                        SystemLog.ERROUT("[RECV][ERROR PACKET][" + recvData + "]");
                    }

                    // Removes the handled frame, so "$A#$B" continues with "$B" waiting for its
                    // '#'.
                    m_sRData = m_sRData.Substring(stop + 1);
                }
            }
        }
    }
}
