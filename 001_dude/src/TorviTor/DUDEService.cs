/*
 * Keeps one shared CFD_DUDE driver object and the chosen serial or TCP settings in static fields,
 * so every caller works with the same device session. Callers set a port and speed or an address
 * and port, then open through InitSybedorFiscal or an Open*Connection method, which first creates
 * the object with StartCOMServer and then sets up the transport. Scripts, reports and ANAF
 * downloads then run on a thread-pool thread while inCommand is true. StopCOMServer waits for that
 * flag to clear, then closes the link and releases the object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dude;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;

namespace TorviTor
{
    public static class DUDEService
    {
        /// <summary>
        /// Replaced by each StartCOMServer call and set to null by StopCOMServer; every other
        /// method uses it without a null check, so a connection must be opened first.
        /// </summary>
        private static CFD_DUDE serv;
        /// <summary>
        /// The scan in OpenCOMConnection tries these speeds in list order, fastest first.
        /// </summary>
        private static List<int> BaudRates = new List<int>() { 115200, 57600, 56000, 38400, 28800, 19200, 14400, 9600 };
        /// <summary>
        /// Filled by COMPortsExists with the numbers parsed from the system port names.
        /// </summary>
        private static List<int> COMPorts = new List<int>();
        /// <summary>
        /// Zero means no port or speed chosen; a successful scan stores the working pair here, and
        /// CloseCOMPort and GetCOMConfig reset both to zero.
        /// </summary>
        private static int SelectedCOMPort = 0;
        private static int SelectedBaudRate = 0;
        private static string SelectedLANAddress = "";
        private static int SelectedLANPort = 0;
        /// <summary>
        /// Return code of the latest driver call, where 0 means success; finally blocks and the
        /// download thread read it to decide whether to show lastError_Message.
        /// </summary>
        private static int error_Code;
        /// <summary>
        /// True while a script or download runs on a pool thread; new jobs are refused and
        /// StopCOMServer waits until it is false.
        /// </summary>
        private static bool inCommand = false;

        #region Connection Management
        public static void SetCOMPort(int COMPort)
        {
            SelectedCOMPort = COMPort;
        }

        public static void SetBaudRate(int BaudRate)
        {
            SelectedBaudRate = BaudRate;
        }

        public static void SetLANAddress(String LANAddress)
        {
            SelectedLANAddress = LANAddress;
        }

        public static void SetLANPort(int LANPort)
        {
            SelectedLANPort = LANPort;
        }

        public static bool IsInCommand()
        {
            return inCommand;
        }

        public static bool COMPortsExists()
        {
            var ports = System.IO.Ports.SerialPort.GetPortNames();

            foreach (var port in ports)
            {
                // Strips "COM" and parses the rest, so "COM3" gives 3; a name that does not parse
                // gives 0 and is skipped.
                int portNo; int.TryParse(port.Replace("COM", ""), out portNo);
                if (portNo > 0)
                {
                    COMPorts.Add(portNo);
                }
            }

            return COMPorts.Count > 0;
        }

        /// <summary>
        /// Returns "port:speed", for example "3:115200", from a stored or scanned connection, or ""
        /// if none opens. It then clears the selection and always stops the server, so the link is
        /// closed afterwards.
        /// </summary>
        public static string GetCOMConfig()
        {

            var result = "";
            if (OpenCOMConnection())
            {
                if (SelectedCOMPort != 0 && SelectedBaudRate != 0)
                {
                    result = SelectedCOMPort.ToString() + ":" + SelectedBaudRate.ToString();
                    SelectedCOMPort = 0; SelectedBaudRate = 0;
                }
            }

            StopCOMServer();
            return result;
            
        }

        /// <summary>
        /// Works in three stages: it returns true at once if the fresh object is already connected
        /// with a stored pair. Otherwise it tries the stored pair once, or, with no stored pair,
        /// scans every speed and port. It returns false when no serial port exists.
        /// </summary>
        public static bool OpenCOMConnection()
        {
            if (COMPortsExists())
            {
                StartCOMServer();
                if (serv.connected_ToDevice && SelectedCOMPort > 0 && SelectedBaudRate > 0)
                {
                    return true;
                }

                if (SelectedCOMPort > 0 && SelectedBaudRate > 0)
                {
                    // Counts failing steps; all three steps run even after one fails, and only the
                    // last code stays in error_Code.
                    int errorNo = 0;
                    try
                    {
                        error_Code = serv.set_TransportType(TTransportProtocol.ctc_RS232);
                        if (error_Code != 0) errorNo++;
                        error_Code = serv.set_RS232(SelectedCOMPort, SelectedBaudRate);
                        if (error_Code != 0) errorNo++;
                        error_Code = serv.open_Connection();
                        if (error_Code != 0) errorNo++;
                        if (errorNo == 0) return true;
                        return false;
                    }
                    catch (Exception exc)
                    {
                        System.Windows.Forms.MessageBox.Show("Operation failed: " + exc.Message);
                        return false;
                    }
                    finally
                    {
                        // Runs after the return value is chosen, so a failed final step shows the
                        // driver's message before the caller sees false.
                        if (error_Code != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(serv.lastError_Message);
                        }
                    }
                }

                // Speed is the outer loop and port the inner loop, highest port number first: with
                // ports 3 and 5, the order is 5 at 115200, 3 at 115200, 5 at 57600, and so on. The
                // first pair that opens is stored.
                foreach (var baud in BaudRates)
                {
                    foreach (var com in COMPorts.OrderByDescending(c => c).ToList())
                    {
                        int errorNo = 0;
                        try
                        {
                            error_Code = serv.set_TransportType(TTransportProtocol.ctc_RS232);
                            if (error_Code != 0) errorNo++;
                            error_Code = serv.set_RS232(com, baud);
                            if (error_Code != 0) errorNo++;
                            error_Code = serv.open_Connection();
                            if (error_Code != 0) errorNo++;
                            if (errorNo == 0)
                            {
                                SelectedCOMPort = com; SelectedBaudRate = baud; return true;
                            }
                            continue;
                        }
                        catch (Exception exc)
                        {
                            // An exception ends the whole scan with false instead of trying the
                            // remaining pairs.
                            System.Windows.Forms.MessageBox.Show("Operation failed: " + exc.Message);
                            return false;
                        }
                    }
                }

                // Only the last attempt's final code is checked here, so the message shown is the
                // driver's last error.
                if (error_Code != 0)
                {
                    System.Windows.Forms.MessageBox.Show(serv.lastError_Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the COM path, this stops at the first failing step. SelectedLANPort is cast to
        /// ushort, so in an unchecked context a value above 65535 keeps only its low 16 bits.
        /// </summary>
        public static bool OpenLANConnection()
        {
            StartCOMServer();
            if (serv.connected_ToDevice && SelectedLANAddress != "" && SelectedLANPort > 0)
            {
                return true;
            }
            try
            {
                error_Code = serv.set_TransportType(TTransportProtocol.ctc_TCPIP);
                if (error_Code != 0) return false;
                error_Code = serv.set_TCPIP(SelectedLANAddress, (ushort)SelectedLANPort);
                if (error_Code != 0) return false;
                error_Code = serv.open_Connection();
                if (error_Code != 0) return false;
                return true;
            }
            catch (Exception exc)
            {
                // Exceptions are swallowed and reported as false; the finally block still shows
                // lastError_Message when error_Code is non-zero.
                var x = exc.GetBaseException();
                return false;
            }
            finally
            {
                if (error_Code != 0)
                {
                    System.Windows.Forms.MessageBox.Show(serv.lastError_Message);
                }
            }
            
        }

        /// <summary>
        /// On .NET, where Mono.Runtime is absent, the object is built from the registered COM
        /// class. On Mono, CFD_DUDE's assembly is searched for the type with that GUID. A failure
        /// is swallowed and serv keeps its previous value.
        /// </summary>
        public static void StartCOMServer()
        {
            try
            {
                // Unde lipseste COM (Mono), CLSID-ul duce la clasa gestionata cu acelasi [Guid] (inlocuitorul din stubs/).
                var clsid = new Guid("A5A6DCE0-449A-43FC-B31C-3CE5442B1CCF");
                serv = (CFD_DUDE)Activator.CreateInstance(Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromCLSID(clsid) : typeof(CFD_DUDE).Assembly.GetTypes().First(t => t.GUID == clsid));
            }
            catch (Exception e)
            {
                var x = e.GetBaseException();
            }
        }

        /// <summary>
        /// While a background job runs, this polls inCommand every 100 ms and then calls itself
        /// again. When it is free, it closes an open link and drops the wrapper's reference count
        /// to zero. It then clears serv and forces a collection so the COM object is freed.
        /// </summary>
        public static void StopCOMServer()
        {
            if (!inCommand)
            {
                try
                {
                    if (serv.connected_ToDevice)
                    {
                        CloseCOMPort();
                    }
                }
                catch (Exception exc)
                {
                    var x = exc.GetBaseException();
                }
                finally
                {
                    try
                    {
                        while (System.Runtime.InteropServices.Marshal.ReleaseComObject(serv) > 0) { };
                        while (System.Runtime.InteropServices.Marshal.FinalReleaseComObject(serv) > 0) { }
                        serv = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        serv = null;
                    }
                    catch (Exception exc)
                    {
                        var x = exc.GetBaseException();
                    }
                }
            }
            else
            {
                while (inCommand) Thread.Sleep(100);
                StopCOMServer();
            }
        }

        /// <summary>
        /// Clears all four selections after a successful close, so the next COM open scans again
        /// and a LAN open needs new settings.
        /// </summary>
        private static void CloseCOMPort()
        {
            try
            {
                serv.close_Connection();
                SelectedCOMPort = 0; SelectedBaudRate = 0; SelectedLANAddress = ""; SelectedLANPort = 0;
            }
            catch (Exception exc)
            {
                var x = exc.GetBaseException();
            }
        }
        #endregion

        #region Fiscal Operations
        /// <summary>
        /// Only the exact strings "COM" and "LAN" open a connection; any other value returns false
        /// without touching the driver.
        /// </summary>
        public static bool InitSybedorFiscal(string ConnectionType)
        {
            switch (ConnectionType)
            {
                case "COM":
                    // A stored port and speed are opened directly; otherwise the ports are scanned.
                    if (SelectedCOMPort <= 0 || SelectedBaudRate <= 0)
                    {
                        return OpenCOMConnection();
                    }
                    else
                    {
                        return OpenCOMConnection();
                    }
                case "LAN":
                    if (SelectedLANAddress != "" && SelectedLANPort > 0)
                    {
                        return OpenLANConnection();
                    }
                    else
                    {
                        return OpenLANConnection();
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns false at once if a job is running; otherwise it queues the DS script and returns
        /// before the script runs. True therefore means queued, not executed. inCommand is set
        /// before queuing so a second call cannot slip in.
        /// </summary>
        public static bool ExecuteScript(string cmdScript)
        {
            bool hasError = false;

            if (inCommand) return false;

            inCommand = true;
            ThreadPool.QueueUserWorkItem(delegate(Object state)
            {
                try
                {
                    serv.execute_Script_V1(TScriptType.DS, cmdScript);                    
                }
                catch (Exception exc)
                {
                    var x = exc.GetBaseException();
                    hasError = true;
                }
                finally
                {
                    inCommand = false;
                }
            });
            if (hasError) return false;
            return true;
        }

        /// <summary>
        /// Reads the whole file; a missing or unreadable path throws to the caller.
        /// </summary>
        public static string GetFileAsText(string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(File.ReadAllText(path));
            return sb.ToString();
        }

        public static bool PrintBonFile(string path)
        {

            string scriptToExecute = GetFileAsText(path);

            // An empty file returns false without running anything.
            if (scriptToExecute != "")
            {
                return ExecuteScript(scriptToExecute);
            }
            return false;
        }

        public static void RaportX()
        {
            // The ExecuteScript result is ignored, so while the device is busy the request is
            // skipped without notice.
            ExecuteScript("69,X[\t]");
        }

        public static void RaportZ()
        {
            ExecuteScript("69,Z[\t]");
        }

        /// <summary>
        /// Shows a message and returns if a job is running. It saves the five event flags, formats
        /// both dates as dd-MM-yy HH:mm:ss with a two-digit year, and fills either a date range or
        /// a Z-number range. It then downloads on a pool thread and restores the flags when done.
        /// With an empty Path nothing is downloaded and no message is shown.
        /// </summary>
        private static void DownloadANAFFiles(string type, DateTime StartDateTime, DateTime EndDateTime, bool DayLightSaveTime, string ZStart, string ZEnd, string Path, bool OpenFileAfterDownload)
        {
            if (inCommand)
            {
                System.Windows.Forms.MessageBox.Show("Casa de marcat efectueaza o alta operatiune. Verifica starea ei.");
                return;
            }
            var Old_Active_OnSendCommand = serv.active_OnSendCommand;
            var Old_Active_OnReceiveAnswer = serv.active_OnReceiveAnswer;
            var Old_Active_OnWait = serv.active_OnWait;
            var Old_Active_OnStatusChange = serv.active_OnStatusChange;
            var Old_Active_OnError = serv.active_OnError;
            
            var chosenDirectory = "";

            var dt1 = StartDateTime.ToString("dd-MM-yy");
            var dt2 = StartDateTime.ToString("HH:mm:ss");
            var dt3 = EndDateTime.ToString("dd-MM-yy");
            var dt4 = EndDateTime.ToString("HH:mm:ss");

            var StartDate = dt1 + " " + dt2;
            var EndDate = dt3 + " " + dt4;

            chosenDirectory = serv.download_Path;
            
            if (Path != "")
            {
                chosenDirectory = Path;
                error_Code = serv.set_Download_Path(chosenDirectory);
                if (error_Code != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Eroare: " + serv.lastError_Message);
                    return;
                }
                // complete filling in ranges
                int method = type == "Z" ? 1 : 0;  //else DateRange is "D"
                switch (method)
                {
                    case 0:
                        // The same flag adds " DST" to both ends of the range.
                        if (DayLightSaveTime)
                        {
                            StartDate += " DST";
                        }
                        if (DayLightSaveTime)
                        {
                            EndDate += " DST";
                        }
                        serv.DateRange_StartValue = StartDate;
                        serv.DateRange_EndValue = EndDate;
                        break;
                    case 1:
                        // int.Parse throws on non-numeric text; values from DownloadANAFFilesByZ
                        // come from ints, so they always parse.
                        serv.zRange_StartValue = int.Parse(ZStart);
                        serv.zRange_EndValue = int.Parse(ZEnd);
                        break;
                    default:
                        break;
                }
                
                // Captured on the calling thread before queuing, so the result message later
                // returns to that thread's dispatcher.
                var uiDispatcher = Dispatcher.CurrentDispatcher;
                inCommand = true;
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object state)
                {
                    try
                    { 
                        // By the argument order used when restoring below, only the fifth flag,
                        // the one taken from active_OnError, is on during the download.
                        serv.set_CommunicationEvents(false, false, false, false, true, false); // RESET state
                        
                        if (method == 0)
                        {
                            error_Code = serv.download_ANAF_DTRange();
                        }
                        else
                        {
                            error_Code = serv.download_ANAF_ZRange();
                        }
                        
                    }
                    catch (Exception exc)
                    {
                        var x = exc.GetBaseException();
                        // An exception is turned into -1 so the UI step below shows
                        // lastError_Message.
                        error_Code = -1;
                    }
                    finally
                    {
                        // Cleared before the UI callback is queued, so a new job can start before
                        // the message appears.
                        inCommand = false;
                        // Message boxes and opening the folder run through the UI dispatcher, not
                        // the pool thread.
                        // Mono nu are BeginInvoke(Delegate) (NotImplementedException); cu prioritatea Normal, ca implicit.
                        uiDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                            if (error_Code != 0)
                            {
                                System.Windows.Forms.MessageBox.Show(serv.lastError_Message);
                            }
                            else
                            {
                                if (OpenFileAfterDownload)
                                {
                                    // Passing a directory to Process.Start opens it in the system
                                    // shell.
                                    Process.Start(chosenDirectory);
                                }
                            } }));
                        // Runs on the pool thread right after the UI callback is queued, possibly
                        // before that callback runs.
                        serv.set_CommunicationEvents(Old_Active_OnSendCommand, Old_Active_OnWait, Old_Active_OnReceiveAnswer, Old_Active_OnStatusChange, Old_Active_OnError, false);
                    }
                }), DispatcherPriority.Send);
            }
        }

        public static void DownloadANAFFilesByZ(int ZStart, int ZEnd, string Path, bool OpenDirAfterDownload)
        {
            // Dates are left at their defaults and DST off, since only the Z range is used.
            DownloadANAFFiles("Z", default(DateTime), default(DateTime), false, ZStart.ToString(), ZEnd.ToString(), Path, OpenDirAfterDownload);
        }

        /// <summary>
        /// A string that does not match dd-MM-yyyy HH:mm:ss leaves DateTime.MinValue, and the
        /// download still runs with it without any error shown.
        /// </summary>
        public static void DownloadANAFFilesByDate(String StartDateTime, String EndDateTime, bool DayLightSaveTime, string Path, bool OpenDirAfterDownload)
        {
            DateTime parsedStartDate, parsedEndDate;
            DateTime.TryParseExact(StartDateTime, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedStartDate);
            DateTime.TryParseExact(EndDateTime, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedEndDate);
            DownloadANAFFiles("D", parsedStartDate, parsedEndDate, DayLightSaveTime, "", "", Path, OpenDirAfterDownload);
        }

        #endregion
    }


}
