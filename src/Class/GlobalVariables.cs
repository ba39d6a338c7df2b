/*
 * Shared application state: one JigRelay and one JigInfo instance, callback slots for showing
 * speed, chip ID and monitor interval, and the monitoring-log switch that MonitoringData reads
 * through Define.GV.
 */
using System;

using Class.Data;

namespace Class
{
    class GlobalVariables
    {
        public JigRelay Relay       = new JigRelay();
        public JigInfo  JI          = new JigInfo();


        #region Delegate Variable

        public delegate void DelDisplaySpeed        ( ushort    speed   );   

        public DelDisplaySpeed      delDisplaySpeed;

        public delegate void DelDisplayChipId       ( string    chipId  );   

        public DelDisplayChipId     delDisplayChipId;

        public delegate void DelDisplayMonInterval  ( ushort    speed   );

        public DelDisplayMonInterval    delDisplayMonInterval;

        public bool                 gMonLogEnabled  = false;
         

        #endregion
    }
}
