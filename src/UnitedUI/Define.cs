using System.Collections;

using Class;

namespace UnitedUI
{
    /// <summary>
    /// State shared by the receive thread and the rest of the program: the login, the averaging
    /// settings, the register map, the monitoring data and the queues between the threads.
    /// </summary>
    static class Define
    {
        public enum LoginIds
        {
            User,
            Admin
        }

        public static LoginIds LoginId = LoginIds.User;

        public static int   AverageCnt      = 4;
        public static int   SenseLoop       = 10;
        public static bool  PercentFilter   = true;

        // RegisterController and MonitoringData read LoginId as they are built, so they come after it.
        public static GlobalVariables       GV          = new GlobalVariables();
        public static RegisterController    RegControl  = new RegisterController();
        public static MonitoringData        MonData     = new MonitoringData();

        /// <summary>
        /// Raw text from the jig, filled by the port reader and emptied by ReceiveThread.
        /// </summary>
        public static Queue ReceiveDataQue  = Queue.Synchronized(new Queue());

        /// <summary>
        /// Packets that ReceiveThread hands to the rest of the program.
        /// </summary>
        public static Queue RpkQue          = Queue.Synchronized(new Queue());

        public static string ChipId         = "";
    }
}
