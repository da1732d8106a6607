/*
 * Defines the contract shared between a host and its add-on libraries. It holds the result codes,
 * the add-on attribute, enable, invoke and notify flag sets, and the trace message kinds. It also
 * declares the dual COM interface INETVSL, which an add-on class implements and hosts call
 * through.
 */
using System;
using System.Runtime.InteropServices;

namespace NETVSL_Types
{
    public enum NETVSL_ResultCodes
    {
        /// <summary>
        /// Several names share a value: GEN_INVBASE and SUCCESS are 0, GEN_SENBASE and FAILURE are
        /// 4096, L2V_INVBASE and L2V_LOADFAILED are 16384, and L2V_SENBASE and L2V_ENABLED are
        /// 20480, so each pair compares equal and ToString may return either name.
        /// </summary>
        GEN_INVBASE = 0,
        GEN_SENBASE = 4096,
        L2V_INVBASE = 16384,
        L2V_SENBASE = 20480,
        SUCCESS = 0,
        FAILURE = 4096,
        L2V_LOADFAILED = 16384,
        L2V_ENABLED = 20480,
        L2V_MODELESS = 20481,
        L2V_GOTNOABOUT = 20482,
        L2V_GOTNOHELP = 20483,
        L2V_BADMSG = 20485,
        /// <summary>
        /// 0x23 is 35, distinct from every other value in this enum.
        /// </summary>
        L2V_VERSION = 0x23
    }

    public enum NETVSL_AddOnInfo_Attribs
    {
        ATTS_ISACTION = 1,
        ATTS_WAITCRSR = 8,
        ATTS_DONTSHOW = 16,
    };

    public enum NETVSL_AddOnInfo_EnableMask
    {
        /// <summary>
        /// 0xffff sets all 16 low bits, including ENABLEDYNAMICEX at bit 15 and every single-bit
        /// flag below, while ENABLEDYNAMIC is zero and sets none.
        /// </summary>
        ENABLEALWAYS = 0xffff,
        ENABLEDYNAMIC = 0x0,
        ENABLEDYNAMICEX = 1 << 15,
        ND = 1 << 0,
        NW = 1 << 1,
        NDrW = 1 << 2,
        NStW = 1 << 3,
        NShW = 1 << 4,
        NIcW = 1 << 5,
        NT = 1 << 6,
        NPgT = 1 << 7,
        NMsT = 1 << 8,
        NS = 1 << 9,

        /// <summary>
        /// The composites OR single bits together; for example, NEEDSPAGEWND is 1|2|4|128 = 135.
        /// </summary>
        NEEDSDOC = ND,
        NEEDSDOCWND = (ND | NW),
        NEEDSDRAWWND = (ND | NW | NDrW),
        NEEDSPAGEWND = ND | NW | NDrW | NPgT,
        NEEDSMASTERWND = ND | NW | NMsT,
        NEEDSSTENWND = ND | NW | NStW,
        NEEDSSHEETWND = ND | NW | NShW,
        NEEDSICONWND = ND | NW | NIcW,
        NEEDSTARGET = ND | NT,
        NEEDSTARGPAGE = ND | NT | NPgT,
        NEEDSTARGMASTER = ND | NT | NMsT,
        NEEDSSELECTION = ND | NS,
    };

    public enum NETVSL_AddOnInfo_InvokeOnMask
    {
        INVOKE_DEFAULT = 0,
        INVOKE_LAUNCH = (1 << 0),
    };

    public enum NETVSL_AddOnInfo_NotifyOnMask
    {
        NOTIFY_DEFAULT  = 0,
    } 

    public enum NETVSL_AdapterMessage
    {
        None = 0,
        OpenTrace = 1,
        CloseTrace = 2,
        ClearMessages = 3,
        AddMessage = 4,
        AddMessageWShow = 5
    }


    /// <summary>
    /// The GUID fixes the interface's COM identity, and in a dual interface the member order sets
    /// the vtable slots, so changing the GUID or reordering members changes what registered clients
    /// bind to.
    /// </summary>
    [GuidAttribute("98F04C47-3B2C-4682-B930-0C767B4C23B8"),
    InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface INETVSL
    {
        NETVSL_ResultCodes Load(int InterfaceVersion);

        int AddonCount
        {
            get;
        }
        NETVSL_ResultCodes GetAddonInfo(int SessionId, int AddOnIx, ref String Name, 
            ref NETVSL_AddOnInfo_Attribs Attribs, ref NETVSL_AddOnInfo_EnableMask EnableMask, 
            ref NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask, ref NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask);
        NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId);
        int PollNextEndSessionMessage(ref int SessionId);
        int PollNextTraceMessage(ref NETVSL_AdapterMessage MsgType, ref String Text);
        void KillSession(int SessionId);
        NETVSL_ResultCodes Run(int AddOnIx, int SessionId, String Args);
        NETVSL_ResultCodes Unload();

        int Test(int I);

		//The VSL should just fill the descr string with help descriptor text.  
		//That string will be passed into the VSN that is doing the invoking.
		void VSLInfo(ref String Descr);
    }
}
