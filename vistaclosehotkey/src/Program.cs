/*
 * Closes the first window of class CabinetWClass, deletes three subkeys under the current user's
 * Software\hotkey key, then kills every running process named brightness, running each step
 * whatever the previous one's outcome.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace vistaclosehotkey
{
    static class Program
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(String lpClassName, String lpWindowName);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_CLOSE = 0xF060;

        [STAThread]
        static void Main()
        {
            // Only the first window of this class is closed, and 0 means none was found.
            int iHandle = FindWindow("CabinetWClass", null);
            if (iHandle != 0)
            {
                // SC_CLOSE acts as if Close were chosen from the window's system menu.
                SendMessage(iHandle, WM_SYSCOMMAND, SC_CLOSE, 0);
            }
            try
            {
                // Passing false makes a missing subkey no error; any other failure skips the
                // remaining deletions, since all three share one try.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\hotkey\\ControlCenter", false);
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\hotkey\\LEDKB", false);
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\hotkey\\EnergyStar", false);
            }
            catch
            {
            }
            System.Diagnostics.Process[] myProcesses;
            // GetProcessesByName takes the name without the ".exe" extension.
            string processname = "brightness";
            myProcesses = System.Diagnostics.Process.GetProcessesByName(processname);
            foreach (System.Diagnostics.Process myProcess in myProcesses)
            {
                // Each kill has its own try, so one failure does not stop the loop.
                try
                {
                    myProcess.Kill();
                }
                catch
                {
                }
            }
        }
    }
}
