/*
 * Declares the result codes, add-on flag values and dual COM interface that an add-on class
 * implements and a host calls. Result codes are built as a base plus an offset, so related codes
 * share a numeric range. The enable mask combines single need-bits into named composites.
 */
using NETVSL_Common;
using System.Runtime.InteropServices;

namespace NETVSL_Types
{
	public enum NETVSL_ResultCodes
	{
	GEN_INVBASE = 0,
	GEN_SENBASE = 4096,
	L2V_INVBASE = 16384,
	L2V_SENBASE = 20480,
		
		/// <summary>
		/// SUCCESS equals GEN_INVBASE (0) and FAILURE equals GEN_SENBASE (4096), so a returned
		/// value may display under either name.
		/// </summary>
		SUCCESS = GEN_INVBASE + 0,
		FAILURE = GEN_SENBASE + 0,
	
		L2V_LOADFAILED = L2V_INVBASE + 0,
		L2V_ENABLED    = L2V_SENBASE + 0,
		L2V_MODELESS   = L2V_SENBASE + 1,
		L2V_GOTNOABOUT = L2V_SENBASE + 2,
		L2V_GOTNOHELP  = L2V_SENBASE + 3,
		L2V_BADMSG     = L2V_SENBASE + 5,

		L2V_VERSION    = 35
	}

	public enum NETVSL_AddOnInfo_Attribs 
	{	
		ATTS_ISACTION = 1,
		ATTS_WAITCRSR = 8,
		ATTS_DONTSHOW = 16
	}
	
	public enum NETVSL_AddOnInfo_EnableMask
	{
		/// <summary>
		/// ENABLEALWAYS sets all 16 low bits and so covers every need bit; ENABLEDYNAMIC is zero,
		/// so masking cannot detect it.
		/// </summary>
		ENABLEALWAYS     = 65535,
		ENABLEDYNAMIC    = 0,
		ENABLEDYNAMICEX  = 32768,
		ND	= 1,
		NW	= 2,
		NDrW= 4,
		NStW= 8,
		NShW= 16,
		NIcW= 32,
		NT	= 64,
		NPgT= 128,
		NMsT= 256,
		NS	= 512,
		/// <summary>
		/// Composites OR the single bits, for example NEEDSPAGEWND = 1|2|4|128 = 135.
		/// </summary>
		NEEDSDOC     = ND,
		NEEDSDOCWND  = ND | NW,
		NEEDSDRAWWND = ND | NW | NDrW,
		NEEDSPAGEWND = ND | NW | NDrW | NPgT,
		NEEDSMASTERWND = ND | NW | NDrW | NMsT,
		NEEDSSTENWND = ND | NW | NStW,
		NEEDSSHEETWND = ND | NW | NShW,
		NEEDSICONWND = ND | NW | NIcW,
		NEEDSTARGET  = ND | NT,
		NEEDSTARGPAGE = ND | NT | NPgT,
		NEEDSTARGMASTER = ND | NT | NMsT,
		NEEDSSELECTION  = ND | NT | NS
	}
	
	public enum NETVSL_AddOnInfo_InvokeOnMask
	{
		INVOKE_DEFAULT = 0,
		INVOKE_LAUNCH  = 1 
	}
		
	public enum NETVSL_AddOnInfo_NotifyOnMask
	{
		NOTIFY_DEFAULT = 0
	}
	
	public enum NETVSL_AdapterMessage
	{
		/// <summary>
		/// Values count up from None=0, so OpenTrace=1 through AddMessageWShow=5.
		/// </summary>
		None=0, OpenTrace, CloseTrace, ClearMessages,AddMessage,AddMessageWShow
	}
	

	/// <summary>
	/// The GUID fixes the interface's COM identity, and dual lets callers bind through either the
	/// vtable or IDispatch.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("98F04C47-3B2C-4682-B930-0C767B4C23B8")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface INETVSL
	{
	#region VSL Interface
	
	NETVSL_ResultCodes Load(int InterfaceVersion);
	
	int AddonCount
	  {
	  get;
	  }
	
	NETVSL_ResultCodes GetAddonInfo(int SessionId,
		int	AddOnIx, 
		ref string Name,
		ref NETVSL_AddOnInfo_Attribs Attribs,
		ref NETVSL_AddOnInfo_EnableMask	EnableMask,
		ref NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask,
		ref NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask);
	
	NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId);
	
	int PollNextEndSessionMessage(ref int SessionId);
	
	int PollNextTraceMessage(ref NETVSL_AdapterMessage MsgType,
		ref string Text);
	
	void KillSession(int SessionId);
	
	NETVSL_ResultCodes Run(int AddOnIx, int SessionId, string Args);
	
	NETVSL_ResultCodes Unload();
	
	#endregion
	#region Not part of standard interface, but included in order to see if the visibility
	// of your interface
	
	int Test(int I);
	
	void VSLInfo(ref string Descr);
	
	#endregion
	
	}
} 
