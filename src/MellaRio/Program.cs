using System;
using System.IO.Ports;
using System.Threading;

using UnitedUI;

namespace MellaRio
{
    /// <summary>
    /// The start: reads the jig's serial port into Define.ReceiveDataQue, runs ReceiveThread on it
    /// with the monitoring logs on, and stops both on Enter.
    /// </summary>
    static class Program
    {
        static volatile bool m_bStop;

        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: MellaRio.exe PORT");
                return;
            }

            SerialPort port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One);
            port.Open();

            Thread reader = new Thread(() =>
            {
                // Mono never raises DataReceived, so the port is polled.
                while (m_bStop == false)
                {
                    if (port.BytesToRead == 0)
                    {
                        Thread.Sleep(1);
                        continue;
                    }
                    Define.ReceiveDataQue.Enqueue(port.ReadExisting());
                }
            });

            ReceiveThread receive = new ReceiveThread();
            Thread worker = new Thread(receive.DoWork);

            Define.GV.gMonLogEnabled = true;
            reader.Start();
            worker.Start();

            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();

            m_bStop = true;
            receive.Stop();
            reader.Join();
            worker.Join();
            port.Close();
        }
    }
}
