/*
 * Script kinds for the driver, marked with GUID and TypeIdentifier for COM type equivalence;
 * ExecuteScript sends DS.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace dude
{
    [Guid("17129BF1-6D68-4737-8B81-833793FA1AC1"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TScriptType")]
    public enum TScriptType
    {
        DS,
        FPrint
    }
}
