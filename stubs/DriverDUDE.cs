// Inlocuitor al driverului DUDE (Datecs) al imprimantelor fiscale, pentru unde lipseste COM (Mono):
// legatura reuseste fara aparat, fiecare script primit se adauga in jurnal.txt din dosarul de descarcare,
// iar fiecare interval ANAF cerut devine acolo un fisier numit dupa interval.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace dude
{
    /// <summary>
    /// Every setter and connection call returns 0 and touches no device. The transport, port and
    /// address arguments are ignored, and set_CommunicationEvents keeps five flags and drops its
    /// sixth. download_Path starts as the working folder at the moment the object is built.
    /// </summary>
    [Guid("A5A6DCE0-449A-43FC-B31C-3CE5442B1CCF")]
    public class DriverDUDE : CFD_DUDE
    {
        public bool connected_ToDevice { get; private set; }
        public string lastError_Message { get; private set; } = "";
        public string download_Path { get; private set; } = Environment.CurrentDirectory;
        public bool active_OnSendCommand { get; private set; }
        public bool active_OnReceiveAnswer { get; private set; }
        public bool active_OnWait { get; private set; }
        public bool active_OnStatusChange { get; private set; }
        public bool active_OnError { get; private set; }
        public string DateRange_StartValue { get; set; }
        public string DateRange_EndValue { get; set; }
        public int zRange_StartValue { get; set; }
        public int zRange_EndValue { get; set; }

        public int set_TransportType(TTransportProtocol protocol) { return 0; }
        public int set_RS232(int port, int viteza) { return 0; }
        public int set_TCPIP(string adresa, ushort port) { return 0; }
        public int open_Connection() { connected_ToDevice = true; return 0; }
        public int close_Connection() { connected_ToDevice = false; return 0; }

        public int execute_Script_V1(TScriptType tip, string script)
        {
            File.AppendAllText(Path.Combine(download_Path, "jurnal.txt"), script + Environment.NewLine);
            return 0;
        }

        public int set_Download_Path(string dosar) { download_Path = dosar; return 0; }

        public int set_CommunicationEvents(bool onSendCommand, bool onWait, bool onReceiveAnswer, bool onStatusChange, bool onError, bool al6lea)
        {
            active_OnSendCommand = onSendCommand; active_OnWait = onWait; active_OnReceiveAnswer = onReceiveAnswer;
            active_OnStatusChange = onStatusChange; active_OnError = onError;
            return 0;
        }

        public int download_ANAF_DTRange() { return Descarca(DateRange_StartValue + " - " + DateRange_EndValue); }
        public int download_ANAF_ZRange() { return Descarca("Z " + zRange_StartValue + " - " + zRange_EndValue); }

        // Un fisier pe interval cerut; ':' din ore devine '.' in nume.
        private int Descarca(string interval)
        {
            File.WriteAllText(Path.Combine(download_Path, "ANAF " + interval.Replace(':', '.') + ".txt"), interval + Environment.NewLine);
            return 0;
        }
    }
}
