using System;
using System.ComponentModel;
using System.IO;

namespace ThermoLogger
{
    static class Thermologger
    {
        /// <returns>If the function succeeds, the return value is the module handle.
        /// It is the base address of the loaded module and also used as the start address of the virtual address space for the process. 
        /// If the function fails, the return value is NULL. To get extended error information, call GetLastError. 
        /// </returns>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/ms684175.aspx
        /// </remarks>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(String path);

        /// <summary>
        /// Load a unmanaged DLL from a dynamically linked library for the x86 or x64 architecture.
        /// Note: When the method SetDllDirectory is used with the path C:\windows\system32\ 
        ///       the dll would always load from this directory. This is a patch for this special situation.
        /// </summary>
        public static void LoadUnmanagedDll()
        {
            String path;
            // Pointer size picks the matching DLL build: 4 bytes means a 32-bit process, 8 means
            // 64-bit.
            if (IntPtr.Size == 4)
            {
                path = Path.Combine(System.Windows.Forms.Application.StartupPath, @"USB\x86\AHid.dll");
            }
            else if (IntPtr.Size == 8)
            {
                path = Path.Combine(System.Windows.Forms.Application.StartupPath, @"USB\x64\AHid.dll");
            }
            else
            {
                path = Path.Combine(System.Windows.Forms.Application.StartupPath, @"USB\x64\AHid.dll");
            }

            // Loaded by full path from the startup folder before any P/Invoke needs it, so later
            // calls by plain name bind to this copy and not to one found on the search path.
            IntPtr ip = LoadLibrary(path);
            // Win32Exception with no arguments takes the last error recorded through SetLastError
            // = true.
            if (ip == IntPtr.Zero)
                throw new Win32Exception();
        }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run first: the HID layer imports the same DLL, and a failure here ends startup
            // before any window opens.
            LoadUnmanagedDll();
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            ApplicationContextService.Create();
            System.Windows.Forms.Application.Run(new frmZaldavikMain());
        }
    }
}
