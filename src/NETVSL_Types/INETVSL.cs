namespace NETVSL_Types {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Message kinds queued for the host and read through PollNextTraceMessage.
    /// </summary>
    public enum NETVSL_AdapterMessage : int {
        None = 0,
        OpenTrace = 1, //Change trace dialog visibility
        CloseTrace = 2,
        ClearMessages = 3,
        AddMessage = 4,
        AddMessageWShow = 5 //Adds and shows the trace dialog
    }//NETVSL_AdapterMessage

    /// <summary>
    /// The GUID and member order form the COM contract; changing either breaks clients already
    /// bound to this dual interface.
    /// </summary>
    [Guid("98F04C47-3B2C-4682-B930-0C767B4C23B8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INETVSL {

        //Load-time initialisation:
        //  InterfaceVersion = NETVSLVER
        //Action: Might actually be used as Load.
        //    It's not really Visio-specific, no session is required to call it, and it is also stateless
        NETVSL_ResultCodes Load(int InterfaceVersion);

        //----------------
        // Addons info
        //----------------

        //Addons count
        //Returns:
        //  Count of the Addons
        //Action:
        //  This is necessary to deal with Addons as indexed values
        int AddonCount { get; }

        //Get Addon info
        //Action:
        //  Registration: Getting info from an Addon
        NETVSL_ResultCodes GetAddonInfo(int SessionId, int AddOnIx, ref string Name, ref NETVSL_AddOnInfo_Attribs Attribs,
            ref NETVSL_AddOnInfo_EnableMask EnableMask, ref NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask,
            ref NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask);

        //Check Addons enabled
        //Action:
        //  Registration: Checking that an Addon is OK for a particular instance
        //      To be used for Addons which could be enabled/disabled temporarily for licensing resons
        //      or because of some unmet condition
        NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId);

        //----------------
        // Messages to Visio
        //----------------

        int PollNextEndSessionMessage(ref int SessionId);
        /// <summary>
        /// Returns the number of messages still queued after this one, or -1 when none was
        /// available.
        /// </summary>
        int PollNextTraceMessage(ref NETVSL_AdapterMessage MsgType, ref string Text);

        //Visio instance closed. Get rid of all resources for this session
        void KillSession(int SessionId);

        //Prepares appropriate instances if necessary, and calls the Addon's Run method
        NETVSL_ResultCodes Run(int AddOnIx, int SessionId, string Args);

        //Destroy all instances, so that no resources are used.
        //Action: Might actually be used as Unload.
        //    It's not really Visio-specific, no session is required to call it, and it is also stateless
        NETVSL_ResultCodes Unload();

        //----------------
        // Utilities
        //----------------
        int Test(int I);

        /// <summary>
        /// Fills Descr with a description of this library.
        /// </summary>
        void VSLInfo(ref string Descr);
        
    }//INETVSL
    
}//NETVSL_Types
