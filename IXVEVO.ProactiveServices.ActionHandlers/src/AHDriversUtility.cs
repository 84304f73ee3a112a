using System;

using System.Runtime.InteropServices;
using System.ServiceProcess;

using IXVEVO.ProactiveServices.ActionHandlers.Exceptions;

namespace IXVEVO.ProactiveServices.ActionHandlers
{
    ///<summary>
    /// Provides utility functions to apply drivers.
    /// <para/>
    /// This class is only for solution engine.
    /// Internal use only.
    /// </summary>
    internal class AHDriversUtility
    {
        /// <summary>
        /// Flag for ShowWindow funtion.
        /// </summary>
	    private const int SW_SHOW = 5;
        /// <summary>
        /// DLL file name.
        /// </summary>
	    private const string dllName = "printui.dll";
        /// <summary>
        /// Service name "Spooler".
        /// </summary>
        private const string serviceName = "Spooler";
        /// <summary>
        /// Handle field.
        /// </summary>
	    IntPtr moduleHandle;
        /// <summary>
        /// Load a DLL.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
	    public static extern IntPtr LoadLibrary(string lpFileName) ;
        /// <summary>
        /// Unload a DLL.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
	    public static extern bool FreeLibrary (IntPtr dllInstance) ;
        /// <summary>
        /// Provides functions to adds, deletes, and manages ports, printers, print drivers, print monitors, print processors, and print providers. 
        /// It also provides functions for displaying and modifying printer and document properties, control document printing, and manages monitors.
        /// </summary>
        [DllImport("printui", CharSet=CharSet.Unicode)]
	    public static extern int PrintUIEntryW (IntPtr hinstance,IntPtr hPrevInstance, string cmdline,int nShowCmd) ;
        /// <summary>
        /// Retrieves a handle to the Desktop window. The Desktop window covers the entire screen. 
        /// The Desktop window is the area on top of which other windows are painted.
        /// </summary>
        [DllImport("user32", CharSet=CharSet.Unicode)]
	    public static extern IntPtr GetDesktopWindow() ;
        /// <summary>
        /// Handle property.
        /// </summary>
	    public IntPtr ModuleHandle{
		    get{
			    return moduleHandle;
		    }
		    set{
			    moduleHandle =value;
		    }
	    }
        /// <summary>
        /// Load dll.
        /// </summary>
        /// <returns>true if loaded</returns>
	    private bool Init(){
		    bool result=false;
		    // The library handle is kept in ModuleHandle, and every call loads the library again.
		    ModuleHandle = LoadLibrary(dllName);
            if (ModuleHandle != IntPtr.Zero)
            {
		        result=true;
		    }
            return result;
	    }
        /// <summary>
        /// Call printui.dll 's entry function passing specific parameter.
        /// </summary>
        /// <param name="CmdLine">parameter</param>
        /// <returns></returns>
	    internal int CallEntryWithCommandLine(string CmdLine){
		    // 1 is returned when printui.dll cannot be loaded, so callers see a non-zero result
		    // without any call being made.
		    int result=1;
		    if(Init()==true)
            {
			    IntPtr PrevInst=(IntPtr)0;
			    IntPtr DesktopWindow=GetDesktopWindow();
                // The desktop window is passed as the owner window, and no previous instance is
                // given.
                result = PrintUIEntryW(DesktopWindow, PrevInst, CmdLine, SW_SHOW);
		    }
            return result;
	    }
        /// <summary>
        /// Removes quotes so a value cannot break out of its quoted argument.
        /// </summary>
        /// <param name="value">Argument value.</param>
        /// <returns>The value without quotes.</returns>
        private static string EscapeArgument(string value)
        {
            // Quotes are stripped because each value is wrapped in double quotes on the printui
            // command line.
            return value == null ? value : value.Replace("\"", string.Empty);
        }
        /// <summary>
        /// Install printer driver with an inf file.
        /// </summary>
        /// <param name="printerModel">Printer Model.</param>
        /// <param name="infFile">Inf File Path.</param>
        /// <returns></returns>
	    internal int InstallInfDriver(string printerModel, string infFile){
		    // /ia installs a driver for the model named by /m from the inf file given by /f.
		    string CmdLine = @" /ia /m """ + EscapeArgument(printerModel) + @""" /f """ + EscapeArgument(infFile) + @"""";
		    return CallEntryWithCommandLine(CmdLine);
	    }
        /// <summary>
        /// Remove printer driver.
        /// </summary>
        /// <param name="printerModel">Printer model.</param>
        /// <returns></returns>
        internal int RemoveDriver(string printerModel)
        {
            // /dd deletes the driver for the model given by /m, and /q keeps it quiet.
            string CmdLine = @" /q /dd /m """ + EscapeArgument(printerModel) + @"""";
            try
            {
                // On Windows 2000 the architecture and version are added; if the OS version cannot
                // be determined, the plain command is used.
                if (IXVEVO.ProactiveServices.Ccl.MiscellaneousFunctions.GetOSVersion() == "Windows 2000")
                    CmdLine += @" /h ""Intel"" /v ""Windows 2000"" ";
            }
            catch (NotImplementedException)
            {
            }
            catch (NotSupportedException)
            {
            }

            
            return CallEntryWithCommandLine(CmdLine);
        }
        /// <summary>
        /// Swap the driver.
        /// </summary>
        /// <param name="printerModel">printer model.</param>
        /// <param name="newDriverName">driver name.</param>
        /// <returns></returns>
	    internal int SwapPrinterDriver(string printerModel, string newDriverName)
        {
		    // /Xs sets the printer's DriverName attribute for the printer named by /n.
		    string CmdLine = @" /q /Xs /n """+EscapeArgument(printerModel)+@""" DriverName """+ EscapeArgument(newDriverName) +@"""";
		    return CallEntryWithCommandLine(CmdLine);
	    }


        /// <summary>
        /// Valiate whether the service is running.
        /// </summary>
        /// <returns>true if spooler is running otherwise false.</returns>
        internal static bool IsSpoolerRunning()
        {
            bool result = false;
            // Only a status of exactly Running counts; a spooler that is starting or paused
            // returns false.
            ServiceController srvCtl = new ServiceController(serviceName);
            if (srvCtl.Status == ServiceControllerStatus.Running)
            {
                result = true;

            }
            return result;
        }

    }
}
