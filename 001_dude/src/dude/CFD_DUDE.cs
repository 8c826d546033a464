using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace dude
{
    /// <summary>
    /// Tip de interop incorporat: interfata driverului, doar cu membrii folositi de DUDEService,
    /// legati prin IDispatch dupa nume. IID-ul driverului nu e cunoscut; cel de aici e un inlocuitor.
    /// </summary>
    [ComImport, Guid("16A08000-133F-433E-AC94-3A4955FBD85B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.CFD_DUDE")]
    public interface CFD_DUDE
    {
        bool connected_ToDevice { get; }
        string lastError_Message { get; }
        string download_Path { get; }
        bool active_OnSendCommand { get; }
        bool active_OnReceiveAnswer { get; }
        bool active_OnWait { get; }
        bool active_OnStatusChange { get; }
        bool active_OnError { get; }
        string DateRange_StartValue { get; set; }
        string DateRange_EndValue { get; set; }
        int zRange_StartValue { get; set; }
        int zRange_EndValue { get; set; }

        /// <summary>
        /// Fiecare metoda intoarce codul de eroare; 0 inseamna reusit.
        /// </summary>
        int set_TransportType(TTransportProtocol protocol);
        int set_RS232(int port, int viteza);
        int set_TCPIP(string adresa, ushort port);
        int open_Connection();
        int close_Connection();
        int execute_Script_V1(TScriptType tip, string script);
        int set_Download_Path(string dosar);
        /// <summary>
        /// Ordinea: trimitere comanda, asteptare, primire raspuns, schimbare stare, eroare, al saselea.
        /// </summary>
        int set_CommunicationEvents(bool onSendCommand, bool onWait, bool onReceiveAnswer, bool onStatusChange, bool onError, bool al6lea);
        int download_ANAF_DTRange();
        int download_ANAF_ZRange();
    }
}
