using System;
using System.Collections.Generic;

namespace ADLib
{
    /// <summary>
    /// The register map, keyed by the two-digit uppercase hex address, and the decoding of read
    /// register values into it.
    /// </summary>
    abstract class RegisterBase
    {
        protected Dictionary<string, SingleRegister> m_dicReg = new Dictionary<string, SingleRegister>();

        protected int m_iTotalRegCnt;

        public int TotalRegCnt
        {
            get { return m_iTotalRegCnt; }
        }

        public abstract void RegistRegisters();

        public abstract void SetBitEnabled();

        public SingleRegister GetRegister(string address)
        {
            return m_dicReg[address];
        }

        /// <summary>
        /// data holds, for each of the count registers, two hex digits of address and two of
        /// value. An address the map does not hold is skipped; bad text is logged.
        /// </summary>
        public void SetVals(int count, string data)
        {
            for (int i = 0; i < count; i++)
            {
                try
                {
                    string address = data.Substring(i * 4, 2).ToUpperInvariant();
                    int value = Convert.ToByte(data.Substring(i * 4 + 2, 2), 16);

                    if (m_dicReg.ContainsKey(address))
                    {
                        m_dicReg[address].Value = value;
                    }
                }
                catch (Exception e)
                {
                    SystemLog.ExceptionLog(e);
                }
            }
        }
    }
}
