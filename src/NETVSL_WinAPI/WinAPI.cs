/*
 * Declares a P/Invoke binding to user32 SetWindowLong, which sets one window attribute by index.
 */
namespace NETVSL_WinAPI {
    using System;
    using System.Runtime.InteropServices;

    class WinAPI {

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);


    }//WinAPI

}//NETVSL_WinAPI
