/*
 * Reports whether the machine has a modem or LAN connection by calling WinINet's
 * InternetGetConnectedState. It can also start a background thread that repeats this check every
 * ten seconds for as long as the process runs.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace WelriVex
{
    class LocalNetworkStatus
    {
        #region API使用

        //使用API判断网络状态
        private const int INTERNET_CONNECTION_MODEM = 1; //通过调制解调器连接时 
        private const int INTERNET_CONNECTION_LAN = 2;  //通过局域网连接时


        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(
            ref int dwFlag, int dwReserved
            );

        #endregion

        public LocalNetworkStatus() { }

        //判断是否有网络连接
        public static bool IsConnection()
        {
            bool myState = false;
            try
            {
                int flags = new int();
                // A false return means there is no connection, and the flags are not read.
                if (InternetGetConnectedState(ref flags, 0) == false)
                    myState = false; //未连接网络
                else
                {
                    // Either bit is enough: flags of 2 set only the LAN bit and give true, while
                    // flags with neither bit 1 nor bit 2 set leave the result false.
                    if ((flags & INTERNET_CONNECTION_MODEM) != 0)
                        myState = true; //通过调制解调器连接网络

                    if ((flags & INTERNET_CONNECTION_LAN) != 0)
                        myState = true; //通过局域网连接网络
                }
            }
            catch (Exception ex) { }
            return myState;
        }

        //开始判断网络状态
        public void JudgeConnection()
        {
            try
            {
                Thread thread = new Thread(new ThreadStart(NetStatus));
                // A background thread does not keep the process alive once the foreground threads
                // end.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex) { }
        }

        //判断网络状态
        public void NetStatus()
        {
            try
            {
                // Only an exception ends this loop, and since the catch swallows it, the thread
                // then stops without any notice.
                while (true)
                {
                    if (IsConnection())
                    {
                    }
                    else
                    {
                    }
                    //每隔10秒检测一次
                    Thread.Sleep(10000);
                }
            }
            catch (Exception ex) { }
        }
    }
}
