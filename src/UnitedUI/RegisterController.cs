/*
 * Builds the register map for one device model: each entry pairs a two-character hexadecimal key
 * with a SingleRegister that holds eight bit names, and every entry goes into m_dicReg, which
 * comes from RegisterBase. The constructor runs RegistRegisters, which fills the map, then calls
 * SetBitEnabled and stores the entry count in m_iTotalRegCnt. SetBitEnabled acts only when the
 * logged-in role is not Admin, replacing the BitEnabled arrays of eight registers. The keys skip
 * ranges such as 02–04 and 2D–33, so the map is sparse rather than a full 00–7F range.
 */
using ADLib;

namespace UnitedUI
{
    /// <summary>
    /// Concrete register table: RegisterBase supplies m_dicReg and m_iTotalRegCnt, and this class
    /// overrides the two hooks that fill the map and mask its bits.
    /// </summary>
    class RegisterController : RegisterBase
    {
        /// <summary>
        /// The table is built here, so a new instance already has its full map and role-based mask.
        /// The role is read only during this call, so a later change to Define.LoginId leaves the
        /// mask as it was until SetBitEnabled or RegistRegisters runs again.
        /// </summary>
        public RegisterController()
        {
            RegistRegisters();
        }

        /// <summary>
        /// Entries are written in ascending key order, and the key passed to each constructor
        /// matches the key it is stored under. Where names carry a numeric suffix, each array runs
        /// from the highest suffix to the lowest, so index 0 holds the name ending in _7 and index
        /// 7 the one ending in _0. An empty string marks a position with no name. The second
        /// constructor argument is true for some keys and false for others, the third is always
        /// false, and the fourth is always an empty string.
        /// </summary>
        public override void RegistRegisters()
        {
            // Key 00 passes false as the second argument, as do 01, 06, 34, 36 through 46, 4F, 5F
            // through 62, 6F and 7F; every other key passes true.
            m_dicReg["00"] = new SingleRegister("00", false, false, "", new string[]
            {
                "EEPROM_SET1_7", "EEPROM_SET1_6", "EEPROM_SET1_5", "EEPROM_SET1_4", "EEPROM_SET1_3", "EEPROM_SET1_2", "EEPROM_SET1_1", "EEPROM_SET1_0"
            });
            // The channel names run from CH8_EN at index 0 down to CH1_EN at index 7, so channel n
            // sits at index 8 − n; for example, CH3_EN is at index 5.
            m_dicReg["01"] = new SingleRegister("01", false, false, "", new string[]
            {
                "CH8_EN", "CH7_EN", "CH6_EN", "CH5_EN", "CH4_EN", "CH3_EN", "CH2_EN", "CH1_EN"
            });
            // No name in key 05 carries a bit-number suffix except MFM_2ND_OPT_1 and _0, which sit
            // together at indices 5 and 6; each other position has its own name.
            m_dicReg["05"] = new SingleRegister("05", true, false, "", new string[]
            {
                "DC_DIFF", "SEN_TUNE_EN", "tCLOCK_SEL", "tCLOCK_OUT_EN", "MICOM_SLEEP", "MFM_2ND_OPT_1", "MFM_2ND_OPT_0", "TRI_SAW_SEL"
            });
            // WR_BIT takes index 7, so the seven I2C_ID names fill only indices 0–6.
            m_dicReg["06"] = new SingleRegister("06", false, false, "", new string[]
            {
                "I2C_ID_6", "I2C_ID_5", "I2C_ID_4", "I2C_ID_3", "I2C_ID_2", "I2C_ID_1", "I2C_ID_0", "WR_BIT"
            });
            // Keys 08 through 0D each hold two four-name groups, with the higher-numbered pair in
            // indices 0–3 and the lower pair in 4–7; in 08, for example, MFM_03_04 sits above
            // MFM_01_02. The pair numbers climb by two per group across the keys and reach
            // MFM_23_24 in 0D.
            m_dicReg["08"] = new SingleRegister("08", true, false, "", new string[]
            {
                "MFM_03_04_3", "MFM_03_04_2", "MFM_03_04_1", "MFM_03_04_0", "MFM_01_02_3", "MFM_01_02_2", "MFM_01_02_1", "MFM_01_02_0"
            });
            m_dicReg["09"] = new SingleRegister("09", true, false, "", new string[]
            {
                "MFM_07_08_3", "MFM_07_08_2", "MFM_07_08_1", "MFM_07_08_0", "MFM_05_06_3", "MFM_05_06_2", "MFM_05_06_1", "MFM_05_06_0"
            });
            m_dicReg["0A"] = new SingleRegister("0A", true, false, "", new string[]
            {
                "MFM_11_12_3", "MFM_11_12_2", "MFM_11_12_1", "MFM_11_12_0", "MFM_09_10_3", "MFM_09_10_2", "MFM_09_10_1", "MFM_09_10_0"
            });
            m_dicReg["0B"] = new SingleRegister("0B", true, false, "", new string[]
            {
                "MFM_15_16_3", "MFM_15_16_2", "MFM_15_16_1", "MFM_15_16_0", "MFM_13_14_3", "MFM_13_14_2", "MFM_13_14_1", "MFM_13_14_0"
            });
            m_dicReg["0C"] = new SingleRegister("0C", true, false, "", new string[]
            {
                "MFM_19_20_3", "MFM_19_20_2", "MFM_19_20_1", "MFM_19_20_0", "MFM_17_18_3", "MFM_17_18_2", "MFM_17_18_1", "MFM_17_18_0"
            });
            m_dicReg["0D"] = new SingleRegister("0D", true, false, "", new string[]
            {
                "MFM_23_24_3", "MFM_23_24_2", "MFM_23_24_1", "MFM_23_24_0", "MFM_21_22_3", "MFM_21_22_2", "MFM_21_22_1", "MFM_21_22_0"
            });
            // Key 0E continues the sequence with MFM_25_26 in indices 4–7 but puts a separate
            // FDUTY group in indices 0–3.
            m_dicReg["0E"] = new SingleRegister("0E", true, false, "", new string[]
            {
                "FDUTY_3", "FDUTY_2", "FDUTY_1", "FDUTY_0", "MFM_25_26_3", "MFM_25_26_2", "MFM_25_26_1", "MFM_25_26_0"
            });
            // Keys 0F, 10 and 11 each use all eight positions for a single run of names from _7 to
            // _0.
            m_dicReg["0F"] = new SingleRegister("0F", true, false, "", new string[]
            {
                "LERR_PER_7", "LERR_PER_6", "LERR_PER_5", "LERR_PER_4", "LERR_PER_3", "LERR_PER_2", "LERR_PER_1", "LERR_PER_0"
            });
            m_dicReg["10"] = new SingleRegister("10", true, false, "", new string[]
            {
                "CUT_PER_7", "CUT_PER_6", "CUT_PER_5", "CUT_PER_4", "CUT_PER_3", "CUT_PER_2", "CUT_PER_1", "CUT_PER_0"
            });
            m_dicReg["11"] = new SingleRegister("11", true, false, "", new string[]
            {
                "HERR_PER_7", "HERR_PER_6", "HERR_PER_5", "HERR_PER_4", "HERR_PER_3", "HERR_PER_2", "HERR_PER_1", "HERR_PER_0"
            });
            // Keys 12 through 15, 17 and 18 split into two four-name groups, while 16 uses all
            // eight positions for one UP_HOLD_CNT run.
            m_dicReg["12"] = new SingleRegister("12", true, false, "", new string[]
            {
                "HERR_CNT_3", "HERR_CNT_2", "HERR_CNT_1", "HERR_CNT_0", "LERR_CNT_3", "LERR_CNT_2", "LERR_CNT_1", "LERR_CNT_0"
            });
            m_dicReg["13"] = new SingleRegister("13", true, false, "", new string[]
            {
                "LOW_FILTER_3", "LOW_FILTER_2", "LOW_FILTER_1", "LOW_FILTER_0", "TOUCH_CNT_3", "TOUCH_CNT_2", "TOUCH_CNT_1", "TOUCH_CNT_0"
            });
            m_dicReg["14"] = new SingleRegister("14", true, false, "", new string[]
            {
                "CUT_CNT_3", "CUT_CNT_2", "CUT_CNT_1", "CUT_CNT_0", "CUT_CH_CNT_3", "CUT_CH_CNT_2", "CUT_CH_CNT_1", "CUT_CH_CNT_0"
            });
            m_dicReg["15"] = new SingleRegister("15", true, false, "", new string[]
            {
                "MFM_UP_CNT_3", "MFM_UP_CNT_2", "MFM_UP_CNT_1", "MFM_UP_CNT_0", "MFM_UP_CH_CNT_3", "MFM_UP_CH_CNT_2", "MFM_UP_CH_CNT_1", "MFM_UP_CH_CNT_0"
            });
            m_dicReg["16"] = new SingleRegister("16", true, false, "", new string[]
            {
                "UP_HOLD_CNT_7", "UP_HOLD_CNT_6", "UP_HOLD_CNT_5", "UP_HOLD_CNT_4", "UP_HOLD_CNT_3", "UP_HOLD_CNT_2", "UP_HOLD_CNT_1", "UP_HOLD_CNT_0"
            });
            m_dicReg["17"] = new SingleRegister("17", true, false, "", new string[]
            {
                "DOWN_CNT_3", "DOWN_CNT_2", "DOWN_CNT_1", "DOWN_CNT_0", "DOWN_CH_CNT_3", "DOWN_CH_CNT_2", "DOWN_CH_CNT_1", "DOWN_CH_CNT_0"
            });
            m_dicReg["18"] = new SingleRegister("18", true, false, "", new string[]
            {
                "CS_FILTER_3", "CS_FILTER_2", "CS_FILTER_1", "CS_FILTER_0", "CS_TOUCH_CNT_3", "CS_TOUCH_CNT_2", "CS_TOUCH_CNT_1", "CS_TOUCH_CNT_0"
            });
            // Keys 19, 1A and 1C mix positions that have a single name with one multi-name run in
            // the lower part of the array. In 1C, for example, D2_CURR_CTRL covers indices 1–5 and
            // D2_CAP_CTRL covers indices 6–7.
            m_dicReg["19"] = new SingleRegister("19", true, false, "", new string[]
            {
                "D2_DC_DIFF", "D2_TCAL_HOLD", "RF_EXP_TIME_FAST", "CS_FILTER_EN", "CUT_CAL_HTIME_3", "CUT_CAL_HTIME_2", "CUT_CAL_HTIME_1", "CUT_CAL_HTIME_0"
            });
            m_dicReg["1A"] = new SingleRegister("1A", true, false, "", new string[]
            {
                "D2_COMP_OPT", "DUMMY2_EN", "MAX_PER_EN", "INIT_BF_CAL_DIS", "INI_BF_CAL_SPD_3", "INI_BF_CAL_SPD_2", "INI_BF_CAL_SPD_1", "INI_BF_CAL_SPD_0"
            });
            m_dicReg["1B"] = new SingleRegister("1B", true, false, "", new string[]
            {
                "MAX_PERCENT_7", "MAX_PERCENT_6", "MAX_PERCENT_5", "MAX_PERCENT_4", "MAX_PERCENT_3", "MAX_PERCENT_2", "MAX_PERCENT_1", "MAX_PERCENT_0"
            });
            m_dicReg["1C"] = new SingleRegister("1C", true, false, "", new string[]
            {
                "D2_ERR_DISPLAY", "D2_CURR_CTRL_4", "D2_CURR_CTRL_3", "D2_CURR_CTRL_2", "D2_CURR_CTRL_1", "D2_CURR_CTRL_0", "D2_CAP_CTRL_1", "D2_CAP_CTRL_0"
            });
            // D2_CH7_SEL is at index 0 and D2_CH0_SEL at index 7, so these channel names count
            // from zero while key 01 counts from one.
            m_dicReg["1D"] = new SingleRegister("1D", true, false, "", new string[]
            {
                "D2_CH7_SEL", "D2_CH6_SEL", "D2_CH5_SEL", "D2_CH4_SEL", "D2_CH3_SEL", "D2_CH2_SEL", "D2_CH1_SEL", "D2_CH0_SEL"
            });
            m_dicReg["1E"] = new SingleRegister("1E", true, false, "", new string[]
            {
                "D2_PERCENT_7", "D2_PERCENT_6", "D2_PERCENT_5", "D2_PERCENT_4", "D2_PERCENT_3", "D2_PERCENT_2", "D2_PERCENT_1", "D2_PERCENT_0"
            });
            
            m_dicReg["1F"] = new SingleRegister("1F", true, false, "", new string[]
            {
                "D2_CAL_HTIME_3", "D2_CAL_HTIME_2", "D2_CAL_HTIME_1", "D2_CAL_HTIME_0", "D2_MFM_CNT_OPT3", "D2_MFM_CNT_OPT2", "D2_MFM_CNT_OPT1", "D2_MFM_CNT_OPT0"
            });
            // D2_EXP_TIME_FAST takes index 0, so the D2_EXP_TIME run here has only seven names, _6
            // down to _0.
            m_dicReg["20"] = new SingleRegister("20", true, false, "", new string[]
            {
                "D2_EXP_TIME_FAST", "D2_EXP_TIME_6", "D2_EXP_TIME_5", "D2_EXP_TIME_4", "D2_EXP_TIME_3", "D2_EXP_TIME_2", "D2_EXP_TIME_1", "D2_EXP_TIME_0"
            });
            m_dicReg["21"] = new SingleRegister("21", true, false, "", new string[]
            {
                "DUMMY_FDUTY_3", "DUMMY_FDUTY_2", "DUMMY_FDUTY_1", "DUMMY_FDUTY_0", "SENSE_FDUTY_3", "SENSE_FDUTY_2", "SENSE_FDUTY_1", "SENSE_FDUTY_0"
            });
            // Index 2 is an empty string, and it is the only index that SetBitEnabled turns off
            // here for non-admin users. SCALE_LLEVEL_9 and _8 continue under key 26 with _7 to _0,
            // and SCALE_LMFM_SEL12 to SEL8 continue under key 23 with SEL7 to SEL0, so these runs
            // span two keys and total ten and thirteen names.
            m_dicReg["22"] = new SingleRegister("22", true, false, "", new string[]
            {
                "SCALE_LLEVEL_9", "SCALE_LLEVEL_8", "", "SCALE_LMFM_SEL12", "SCALE_LMFM_SEL11", "SCALE_LMFM_SEL10", "SCALE_LMFM_SEL9", "SCALE_LMFM_SEL8"
            });
            m_dicReg["23"] = new SingleRegister("23", true, false, "", new string[]
            {
                "SCALE_LMFM_SEL7","SCALE_LMFM_SEL6","SCALE_LMFM_SEL5","SCALE_LMFM_SEL4","SCALE_LMFM_SEL3","SCALE_LMFM_SEL2","SCALE_LMFM_SEL1","SCALE_LMFM_SEL0"
            });
            // Key 24 mirrors key 22, with H in place of L: its empty index 2 is masked the same
            // way, SCALE_HMFM_SEL continues under key 25 and SCALE_HLEVEL under key 27.
            m_dicReg["24"] = new SingleRegister("24", true, false, "", new string[]
            {
                "SCALE_HLEVEL_9","SCALE_HLEVEL_8","","SCALE_HMFM_SEL12","SCALE_HMFM_SEL11","SCALE_HMFM_SEL10","SCALE_HMFM_SEL9","SCALE_HMFM_SEL8"
            });
            m_dicReg["25"] = new SingleRegister("25", true, false, "", new string[]
            {
                "SCALE_HMFM_SEL7","SCALE_HMFM_SEL6","SCALE_HMFM_SEL5","SCALE_HMFM_SEL4","SCALE_HMFM_SEL3","SCALE_HMFM_SEL2","SCALE_HMFM_SEL1","SCALE_HMFM_SEL0"
            });
            m_dicReg["26"] = new SingleRegister("26", true, false, "", new string[]
            {
                "SCALE_LLEVEL_7","SCALE_LLEVEL_6","SCALE_LLEVEL_5","SCALE_LLEVEL_4","SCALE_LLEVEL_3","SCALE_LLEVEL_2","SCALE_LLEVEL_1","SCALE_LLEVEL_0"
            });
            m_dicReg["27"] = new SingleRegister("27", true, false, "", new string[]
            {
                "SCALE_HLEVEL_7","SCALE_HLEVEL_6","SCALE_HLEVEL_5","SCALE_HLEVEL_4","SCALE_HLEVEL_3","SCALE_HLEVEL_2","SCALE_HLEVEL_1","SCALE_HLEVEL_0"
            });
            // Keys 28 and 29 each carry one full eight-name run.
            m_dicReg["28"] = new SingleRegister("28", true, false, "", new string[]
            {
                "SCALED_LSENS_7","SCALED_LSENS_6","SCALED_LSENS_5","SCALED_LSENS_4","SCALED_LSENS_3","SCALED_LSENS_2","SCALED_LSENS_1","SCALED_LSENS_0"
            });
            m_dicReg["29"] = new SingleRegister("29", true, false, "", new string[]
            {
                "SCALED_HSENS_7","SCALED_HSENS_6","SCALED_HSENS_5","SCALED_HSENS_4","SCALED_HSENS_3","SCALED_HSENS_2","SCALED_HSENS_1","SCALED_HSENS_0"
            });
            // Keys 2B and 2C list channels from 8 down to 1, so channel n is at index 8 − n, the
            // same layout as key 01.
            m_dicReg["2B"] = new SingleRegister("2B", true, false, "", new string[]
            {
                "SCALE_LEN_CH8","SCALE_LEN_CH7","SCALE_LEN_CH6","SCALE_LEN_CH5","SCALE_LEN_CH4","SCALE_LEN_CH3","SCALE_LEN_CH2","SCALE_LEN_CH1"
            });
            m_dicReg["2C"] = new SingleRegister("2C", true, false, "", new string[]
            {
                "SCALE_HEN_CH8","SCALE_HEN_CH7","SCALE_HEN_CH6","SCALE_HEN_CH5","SCALE_HEN_CH4","SCALE_HEN_CH3","SCALE_HEN_CH2","SCALE_HEN_CH1"
            });
            // Key 34 starts a block of entries that pass false as the second argument; apart from
            // key 35, the block runs through key 46.
            m_dicReg["34"] = new SingleRegister("34", false, false, "", new string[]
            {
                "INIT_CAL_OPT_2", "INIT_CAL_OPT_1", "INIT_CAL_OPT_0", "STS_CLR_EN", "CLK_SEL_1", "CLK_SEL_0", "RB_SEL_1", "RB_SEL_0"
            });
            m_dicReg["35"] = new SingleRegister("35", true, false, "", new string[]
            {
                "SEN_FAST_OPT", "RF_EXP_TIME_6", "RF_EXP_TIME_5", "RF_EXP_TIME_4", "RF_EXP_TIME_3", "RF_EXP_TIME_2", "RF_EXP_TIME_1", "RF_EXP_TIME_0"
            });
            m_dicReg["36"] = new SingleRegister("36", false, false, "", new string[]
            {
                "RESP_OFF_CTRL_2", "RESP_OFF_CTRL_1", "RESP_OFF_CTRL_0", "RESP_CTRL_2", "RESP_CTRL_1", "RESP_CTRL_0", "BF_MODE", "SOFT_RST"
            });
            m_dicReg["37"] = new SingleRegister("37", false, false, "", new string[]
            {
                "STATE_CNT_2", "STATE_CNT_1", "STATE_CNT_0", "CAL_PRE_SCALER_4", "CAL_PRE_SCALER_3", "CAL_PRE_SCALER_2", "CAL_PRE_SCALER_1", "CAL_PRE_SCALER_0"
            });
            m_dicReg["38"] = new SingleRegister("38", false, false, "", new string[]
            {
                "IMP_SEL", "SIN_MULTI_MODE", "CAL_HOLD_TIME_3", "CAL_HOLD_TIME_2", "CAL_HOLD_TIME_1", "CAL_HOLD_TIME_0", "PRESCALE_CLR", "CLK_OFF"
            });
            // Keys 39 through 40 hold eight per-channel runs, SENSITIVITY01 under 39 up to
            // SENSITIVITY08 under 40, so channel n sits under key 0x38 + n; for example, channel 5
            // is key 3D.
            m_dicReg["39"] = new SingleRegister("39", false, false, "", new string[]
            {
                "SENSITIVITY01_7", "SENSITIVITY01_6", "SENSITIVITY01_5", "SENSITIVITY01_4", "SENSITIVITY01_3", "SENSITIVITY01_2", "SENSITIVITY01_1", "SENSITIVITY01_0"
            });
            m_dicReg["3A"] = new SingleRegister("3A", false, false, "", new string[]
            {
                "SENSITIVITY02_7", "SENSITIVITY02_6", "SENSITIVITY02_5", "SENSITIVITY02_4", "SENSITIVITY02_3", "SENSITIVITY02_2", "SENSITIVITY02_1", "SENSITIVITY02_0"
            });
            m_dicReg["3B"] = new SingleRegister("3B", false, false, "", new string[]
            {
                "SENSITIVITY03_7", "SENSITIVITY03_6", "SENSITIVITY03_5", "SENSITIVITY03_4", "SENSITIVITY03_3", "SENSITIVITY03_2", "SENSITIVITY03_1", "SENSITIVITY03_0"
            });
            m_dicReg["3C"] = new SingleRegister("3C", false, false, "", new string[]
            {
                "SENSITIVITY04_7", "SENSITIVITY04_6", "SENSITIVITY04_5", "SENSITIVITY04_4", "SENSITIVITY04_3", "SENSITIVITY04_2", "SENSITIVITY04_1", "SENSITIVITY04_0"
            });
            m_dicReg["3D"] = new SingleRegister("3D", false, false, "", new string[]
            {
                "SENSITIVITY05_7", "SENSITIVITY05_6", "SENSITIVITY05_5", "SENSITIVITY05_4", "SENSITIVITY05_3", "SENSITIVITY05_2", "SENSITIVITY05_1", "SENSITIVITY05_0"
            });
            m_dicReg["3E"] = new SingleRegister("3E", false, false, "", new string[]
            {
                "SENSITIVITY06_7", "SENSITIVITY06_6", "SENSITIVITY06_5", "SENSITIVITY06_4", "SENSITIVITY06_3", "SENSITIVITY06_2", "SENSITIVITY06_1", "SENSITIVITY06_0"
            });
            m_dicReg["3F"] = new SingleRegister("3F", false, false, "", new string[]
            {
                "SENSITIVITY07_7", "SENSITIVITY07_6", "SENSITIVITY07_5", "SENSITIVITY07_4", "SENSITIVITY07_3", "SENSITIVITY07_2", "SENSITIVITY07_1", "SENSITIVITY07_0"
            });
            m_dicReg["40"] = new SingleRegister("40", false, false, "", new string[]
            {
                "SENSITIVITY08_7", "SENSITIVITY08_6", "SENSITIVITY08_5", "SENSITIVITY08_4", "SENSITIVITY08_3", "SENSITIVITY08_2", "SENSITIVITY08_1", "SENSITIVITY08_0"
            });
            // Keys 41 and 42 each pack four two-name groups: the two RND groups in indices 0–3 and
            // the two SEN groups in 4–7.
            m_dicReg["41"] = new SingleRegister("41", false, false, "", new string[]
            {
                "RND_BF_UP_1", "RND_BF_UP_0", "RND_BF_DOWN_1", "RND_BF_DOWN_0", "SEN_BF_UP_1", "SEN_BF_UP_0", "SEN_BF_DOWN_1", "SEN_BF_DOWN_0"
            });
            m_dicReg["42"] = new SingleRegister("42", false, false, "", new string[]
            {
                "RND_BS_UP_1", "RND_BS_UP_0", "RND_BS_DOWN_1", "RND_BS_DOWN_0", "SEN_BS_UP_1", "SEN_BS_UP_0", "SEN_BS_DOWN_1", "SEN_BS_DOWN_0"
            });
            // Keys 43 to 46 each hold two four-name PWN groups, with the higher-numbered D in
            // indices 0–3. Dk is under key 0x43 + k/2 with integer division: D5 falls under 45, at
            // indices 0–3 because 5 is odd.
            m_dicReg["43"] = new SingleRegister("43", false, false, "", new string[]
            {
                "PWN_D1_3", "PWN_D1_2", "PWN_D1_1", "PWN_D1_0", "PWN_D0_3", "PWN_D0_2", "PWN_D0_1", "PWN_D0_0"
            });
            m_dicReg["44"] = new SingleRegister("44", false, false, "", new string[]
            {
                "PWN_D3_3", "PWN_D3_2", "PWN_D3_1", "PWN_D3_0", "PWN_D2_3", "PWN_D2_2", "PWN_D2_1", "PWN_D2_0"
            });
            m_dicReg["45"] = new SingleRegister("45", false, false, "", new string[]
            {
                "PWN_D5_3", "PWN_D5_2", "PWN_D5_1", "PWN_D5_0", "PWN_D4_3", "PWN_D4_2", "PWN_D4_1", "PWN_D4_0"
            });
            m_dicReg["46"] = new SingleRegister("46", false, false, "", new string[]
            {
                "PWN_D7_3", "PWN_D7_2", "PWN_D7_1", "PWN_D7_0", "PWN_D6_3", "PWN_D6_2", "PWN_D6_1", "PWN_D6_0"
            });
            // Keys 47 and 48 switch back to true for the second argument; in 48, TUNE_SIGN takes
            // index 0, so the TUNED_SENS run has only seven names.
            m_dicReg["47"] = new SingleRegister("47", true, false, "", new string[]
            {
                "SENS_LOOP_7", "SENS_LOOP_6", "SENS_LOOP_5", "SENS_LOOP_4", "SENS_LOOP_3", "SENS_LOOP_2", "SENS_LOOP_1", "SENS_LOOP_0"
            });
            m_dicReg["48"] = new SingleRegister("48", true, false, "", new string[]
            {
                "TUNE_SIGN", "TUNED_SENS_6", "TUNED_SENS_5", "TUNED_SENS_4", "TUNED_SENS_3", "TUNED_SENS_2", "TUNED_SENS_1", "TUNED_SENS_0"
            });
            // Indices 0–3 are empty strings and are masked for non-admin users, which leaves only
            // the four LDO_CAP_CTRL positions.
            m_dicReg["4A"] = new SingleRegister("4A", true, false, "", new string[]
            {
                "", "", "", "", "LDO_CAP_CTRL3", "LDO_CAP_CTRL2", "LDO_CAP_CTRL1", "LDO_CAP_CTRL0"
            });
            // Empty strings at indices 0 and 4 split this key into two three-name groups, and
            // SetBitEnabled turns off both empty indices for non-admin users.
            m_dicReg["4B"] = new SingleRegister("4B", true, false, "", new string[]
            {
                "", "INIT_CAL_D2_UP_2", "INIT_CAL_D2_UP_1", "INIT_CAL_D2_UP_0", "", "INIT_CAL_D2_DN_2", "INIT_CAL_D2_DN_1", "INIT_CAL_D2_DN_0"
            });
            // Key 4C uses the same four two-name layout as keys 41 and 42, with the names under a
            // D2 prefix.
            m_dicReg["4C"] = new SingleRegister("4C", true, false, "", new string[]
            {
                "D2_BF_UP_1", "D2_BF_UP_0", "D2_BF_DOWN_1", "D2_BF_DOWN_0", "D2_BS_UP_1", "D2_BS_UP_0", "D2_BS_DOWN_1", "D2_BS_DOWN_0"
            });
            // Key 4F passes false as the second argument and uses all eight positions for a single
            // PORT_MODE run.
            m_dicReg["4F"] = new SingleRegister("4F", false, false, "", new string[]
            {
                "PORT_MODE_7", "PORT_MODE_6", "PORT_MODE_5", "PORT_MODE_4", "PORT_MODE_3", "PORT_MODE_2", "PORT_MODE_1", "PORT_MODE_0"
            });
            // Indices 0–3 are empty strings and are masked for non-admin users; the four named
            // positions are in indices 4–7.
            m_dicReg["58"] = new SingleRegister("58", true, false, "", new string[]
            {
                "", "", "", "", "ETEST_RESULT", "ETEST_END", "EVERIFY_MODE", "ETEST_START"
            });
            // Empty strings at indices 0, 4 and 5 are exactly the positions that SetBitEnabled
            // turns off here.
            m_dicReg["59"] = new SingleRegister("59", true, false, "", new string[]
            {
                "", "UP_TEST_STS", "DOWN_TEST_STS", "S_BS_TEST", "", "", "RAM_CHK_END", "RAM_CHK_START"
            }); 
            m_dicReg["5A"] = new SingleRegister("5A", true, false, "", new string[]
            {
                "RAM_CHK_DATA_7", "RAM_CHK_DATA_6", "RAM_CHK_DATA_5", "RAM_CHK_DATA_4", "RAM_CHK_DATA_3", "RAM_CHK_DATA_2", "RAM_CHK_DATA_1", "RAM_CHK_DATA_0"
            });
            // An empty index 0, masked for non-admin users, is followed by seven EEPROM_ADDR
            // names, _6 to _0.
            m_dicReg["5F"] = new SingleRegister("5F", false, false, "", new string[]
            {
                "", "EEPROM_ADDR_6", "EEPROM_ADDR_5", "EEPROM_ADDR_4", "EEPROM_ADDR_3", "EEPROM_ADDR_2", "EEPROM_ADDR_1", "EEPROM_ADDR_0"
            });
            // Key 60 holds write-data names and key 61 holds read-data names; key 61 is the only
            // entry whose eight names are all non-empty yet all masked for non-admin users.
            m_dicReg["60"] = new SingleRegister("60", false, false, "", new string[]
            {
                "EEPROM_WR_DATA_7", "EEPROM_WR_DATA_6", "EEPROM_WR_DATA_5", "EEPROM_WR_DATA_4", "EEPROM_WR_DATA_3", "EEPROM_WR_DATA_2", "EEPROM_WR_DATA_1", "EEPROM_WR_DATA_0"
            });
            m_dicReg["61"] = new SingleRegister("61", false, false, "", new string[]
            {
                "EEPROM_RD_DATA_7", "EEPROM_RD_DATA_6", "EEPROM_RD_DATA_5", "EEPROM_RD_DATA_4", "EEPROM_RD_DATA_3", "EEPROM_RD_DATA_2", "EEPROM_RD_DATA_1", "EEPROM_RD_DATA_0"
            });
            // Key 62 packs three groups: PER_RD_1CH at index 0, four CH_SEL names at 1–4 and three
            // POR names at 5–7.
            m_dicReg["62"] = new SingleRegister("62", false, false, "", new string[]
            {
                "PER_RD_1CH", "CH_SEL_3", "CH_SEL_2", "CH_SEL_1", "CH_SEL_0", "POR_2", "POR_1", "POR_0"
            });
            // Keys 6F through 7E hold the sixteen USR_SPEC_EROM runs, with number k under key 0x6E
            // + k. Key 6F passes false as the second argument, and 70 through 7E pass true.
            m_dicReg["6F"] = new SingleRegister("6F", false, false, "", new string[]
            {
                "USR_SPEC_EROM1_7", "USR_SPEC_EROM1_6", "USR_SPEC_EROM1_5", "USR_SPEC_EROM1_4", "USR_SPEC_EROM1_3", "USR_SPEC_EROM1_2", "USR_SPEC_EROM1_1", "USR_SPEC_EROM1_0"
            });
            m_dicReg["70"] = new SingleRegister("70", true, false, "", new string[]
            {
                "USR_SPEC_EROM2_7", "USR_SPEC_EROM2_6", "USR_SPEC_EROM2_5", "USR_SPEC_EROM2_4", "USR_SPEC_EROM2_3", "USR_SPEC_EROM2_2", "USR_SPEC_EROM2_1", "USR_SPEC_EROM2_0"
            });
            m_dicReg["71"] = new SingleRegister("71", true, false, "", new string[]
            {
                "USR_SPEC_EROM3_7", "USR_SPEC_EROM3_6", "USR_SPEC_EROM3_5", "USR_SPEC_EROM3_4", "USR_SPEC_EROM3_3", "USR_SPEC_EROM3_2", "USR_SPEC_EROM3_1", "USR_SPEC_EROM3_0"
            });
            m_dicReg["72"] = new SingleRegister("72", true, false, "", new string[]
            {
                "USR_SPEC_EROM4_7", "USR_SPEC_EROM4_6", "USR_SPEC_EROM4_5", "USR_SPEC_EROM4_4", "USR_SPEC_EROM4_3", "USR_SPEC_EROM4_2", "USR_SPEC_EROM4_1", "USR_SPEC_EROM4_0"
            });
            m_dicReg["73"] = new SingleRegister("73", true, false, "", new string[]
            {
                "USR_SPEC_EROM5_7", "USR_SPEC_EROM5_6", "USR_SPEC_EROM5_5", "USR_SPEC_EROM5_4", "USR_SPEC_EROM5_3", "USR_SPEC_EROM5_2", "USR_SPEC_EROM5_1", "USR_SPEC_EROM5_0"
            });
            m_dicReg["74"] = new SingleRegister("74", true, false, "", new string[]
            {
                "USR_SPEC_EROM6_7", "USR_SPEC_EROM6_6", "USR_SPEC_EROM6_5", "USR_SPEC_EROM6_4", "USR_SPEC_EROM6_3", "USR_SPEC_EROM6_2", "USR_SPEC_EROM6_1", "USR_SPEC_EROM6_0"
            });
            m_dicReg["75"] = new SingleRegister("75", true, false, "", new string[]
            {
                "USR_SPEC_EROM7_7", "USR_SPEC_EROM7_6", "USR_SPEC_EROM7_5", "USR_SPEC_EROM7_4", "USR_SPEC_EROM7_3", "USR_SPEC_EROM7_2", "USR_SPEC_EROM7_1", "USR_SPEC_EROM7_0"
            });
            m_dicReg["76"] = new SingleRegister("76", true, false, "", new string[]
            {
                "USR_SPEC_EROM8_7", "USR_SPEC_EROM8_6", "USR_SPEC_EROM8_5", "USR_SPEC_EROM8_4", "USR_SPEC_EROM8_3", "USR_SPEC_EROM8_2", "USR_SPEC_EROM8_1", "USR_SPEC_EROM8_0"
            });
            m_dicReg["77"] = new SingleRegister("77", true, false, "", new string[]
            {
                "USR_SPEC_EROM9_7", "USR_SPEC_EROM9_6", "USR_SPEC_EROM9_5", "USR_SPEC_EROM9_4", "USR_SPEC_EROM9_3", "USR_SPEC_EROM9_2", "USR_SPEC_EROM9_1", "USR_SPEC_EROM9_0"
            });
            m_dicReg["78"] = new SingleRegister("78", true, false, "", new string[]
            {
                "USR_SPEC_EROM10_7", "USR_SPEC_EROM10_6", "USR_SPEC_EROM10_5", "USR_SPEC_EROM10_4", "USR_SPEC_EROM10_3", "USR_SPEC_EROM10_2", "USR_SPEC_EROM10_1", "USR_SPEC_EROM10_0"
            });
            m_dicReg["79"] = new SingleRegister("79", true, false, "", new string[]
            {
                "USR_SPEC_EROM11_7", "USR_SPEC_EROM11_6", "USR_SPEC_EROM11_5", "USR_SPEC_EROM11_4", "USR_SPEC_EROM11_3", "USR_SPEC_EROM11_2", "USR_SPEC_EROM11_1", "USR_SPEC_EROM11_0"
            });
            m_dicReg["7A"] = new SingleRegister("7A", true, false, "", new string[]
            {
                "USR_SPEC_EROM12_7", "USR_SPEC_EROM12_6", "USR_SPEC_EROM12_5", "USR_SPEC_EROM12_4", "USR_SPEC_EROM12_3", "USR_SPEC_EROM12_2", "USR_SPEC_EROM12_1", "USR_SPEC_EROM12_0"
            });
            m_dicReg["7B"] = new SingleRegister("7B", true, false, "", new string[]
            {
                "USR_SPEC_EROM13_7", "USR_SPEC_EROM13_6", "USR_SPEC_EROM13_5", "USR_SPEC_EROM13_4", "USR_SPEC_EROM13_3", "USR_SPEC_EROM13_2", "USR_SPEC_EROM13_1", "USR_SPEC_EROM13_0"
            });
            m_dicReg["7C"] = new SingleRegister("7C", true, false, "", new string[]
            {
                "USR_SPEC_EROM14_7", "USR_SPEC_EROM14_6", "USR_SPEC_EROM14_5", "USR_SPEC_EROM14_4", "USR_SPEC_EROM14_3", "USR_SPEC_EROM14_2", "USR_SPEC_EROM14_1", "USR_SPEC_EROM14_0"
            });
            m_dicReg["7D"] = new SingleRegister("7D", true, false, "", new string[]
            {
                "USR_SPEC_EROM15_7", "USR_SPEC_EROM15_6", "USR_SPEC_EROM15_5", "USR_SPEC_EROM15_4", "USR_SPEC_EROM15_3", "USR_SPEC_EROM15_2", "USR_SPEC_EROM15_1", "USR_SPEC_EROM15_0"
            });
            m_dicReg["7E"] = new SingleRegister("7E", true, false, "", new string[]
            {
                "USR_SPEC_EROM16_7", "USR_SPEC_EROM16_6", "USR_SPEC_EROM16_5", "USR_SPEC_EROM16_4", "USR_SPEC_EROM16_3", "USR_SPEC_EROM16_2", "USR_SPEC_EROM16_1", "USR_SPEC_EROM16_0"
            });
            // This is the last entry; its EEPROM_SET2 names match the EEPROM_SET1 run under key
            // 00, and both keys pass false.
            m_dicReg["7F"] = new SingleRegister("7F", false, false, "", new string[]
            {
                "EEPROM_SET2_7", "EEPROM_SET2_6", "EEPROM_SET2_5", "EEPROM_SET2_4", "EEPROM_SET2_3", "EEPROM_SET2_2", "EEPROM_SET2_1", "EEPROM_SET2_0"
            });

            // The mask must be applied after every entry is stored, because SetBitEnabled looks up
            // keys 22, 24, 4A, 4B, 58, 59, 5F and 61 by index and needs them present.
            SetBitEnabled();
            // The count is taken last, so it covers everything in m_dicReg at this point; the
            // entries above alone give 89 distinct keys.
            m_iTotalRegCnt = m_dicReg.Count;
        }

        /// <summary>
        /// Applies a role-based mask. For non-admin users, eight registers get new BitEnabled
        /// arrays that are indexed like the name arrays, so index 0 matches the first name. For
        /// Admin nothing is assigned here, and BitEnabled keeps whatever value it held before.
        /// </summary>
        public override void SetBitEnabled()
        {
            // Every role other than Admin takes this branch.
            if (Define.LoginId != Define.LoginIds.Admin)
            {
                // Each array has eight values, and in keys 22 through 5F false appears exactly
                // where the registered name is an empty string. Key 22, for example, has one empty
                // name at index 2, and its array is false only at index 2.
                m_dicReg["22"].BitEnabled = new bool[] { true, true, false, true, true, true, true, true };
                m_dicReg["24"].BitEnabled = new bool[] { true, true, false, true, true, true, true, true };
                m_dicReg["4A"].BitEnabled = new bool[] { false, false, false, false, true, true, true, true };
                m_dicReg["4B"].BitEnabled = new bool[] { false, true, true, true, false, true, true, true };
                m_dicReg["58"].BitEnabled = new bool[] { false, false, false, false, true, true, true, true };
                // Key 59 has empty names at indices 0, 4 and 5, and those three are its only false
                // values.
                m_dicReg["59"].BitEnabled = new bool[] { false, true, true, true, false, false, true, true };
                m_dicReg["5F"].BitEnabled = new bool[] { false, true, true, true, true, true, true, true };
                // Unlike the other seven, key 61 has a name at every index, yet every value is
                // false, so all eight of its bits are turned off.
                m_dicReg["61"].BitEnabled = new bool[] { false, false, false, false, false, false, false, false };
            }
        }
    }
}
