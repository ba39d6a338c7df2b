namespace ADLib
{
    /// <summary>
    /// One chip register: its address, the names of its eight bits (most significant first), the
    /// flags that say which bits may be edited, and its last read value.
    /// </summary>
    class SingleRegister
    {
        string      m_sAddress;
        bool        m_bOption1;
        bool        m_bOption2;
        string      m_sOption;
        string[]    m_saBitNames;

        bool[]      m_baBitEnabled  = new bool[] { true, true, true, true, true, true, true, true };
        int         m_iValue;

        public SingleRegister(string address, bool option1, bool option2, string option, string[] bitNames)
        {
            m_sAddress      = address;
            m_bOption1      = option1;
            m_bOption2      = option2;
            m_sOption       = option;
            m_saBitNames    = bitNames;
        }

        public bool[] BitEnabled
        {
            get { return m_baBitEnabled; }
            set { m_baBitEnabled = value; }
        }

        public int Value
        {
            get { return m_iValue; }
            set { m_iValue = value; }
        }
    }
}
