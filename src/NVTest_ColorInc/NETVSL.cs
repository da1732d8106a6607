using System;
using NETVSL_Types;
using NETVSL_Common;
using Visio = Microsoft.Office.Interop.Visio;


namespace NVTest_ColorInc
{
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class NETVSL : INETVSL
{

public NETVSL()
  {
  }

#region VSL Interface

public NETVSL_ResultCodes Load(int InterfaceVersion)
{
// GEN_INVBASE has the same value as SUCCESS, so returning it signals success.
return NETVSL_ResultCodes.GEN_INVBASE;
}

public int AddonCount
{
get { return 1; }
}

public NETVSL_ResultCodes GetAddonInfo(int SessionId,
	int AddOnIx,
	ref string	Name,
	ref NETVSL_AddOnInfo_Attribs Attribs,
	ref NETVSL_AddOnInfo_EnableMask	EnableMask,
	ref NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask,
	ref NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask)
{
	Name = "NVTest_ColorInc_Addon";
	Attribs = NETVSL_AddOnInfo_Attribs.ATTS_ISACTION;
	EnableMask = NETVSL_AddOnInfo_EnableMask.ENABLEALWAYS;
	InvokeOnMask = NETVSL_AddOnInfo_InvokeOnMask.INVOKE_DEFAULT;
	NotifyOnMask = NETVSL_AddOnInfo_NotifyOnMask.NOTIFY_DEFAULT;
	return NETVSL_ResultCodes.GEN_INVBASE;
}

public NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId)
{
	// L2V_SENBASE has the same value as L2V_ENABLED, so this reports the add-on as enabled.
	return NETVSL_ResultCodes.L2V_SENBASE;
}

public int PollNextEndSessionMessage(ref int SessionId)
{
	// Returning -1 reports that no message is waiting.
	return -1;
}

public int PollNextTraceMessage(ref NETVSL_AdapterMessage MsgType,
	ref string Text)
{
	return -1;
}

public void KillSession(int SessionId)
{ }


/// <summary>
/// Every path returns GEN_INVBASE, which equals SUCCESS, including the early exit when no running
/// instance is found.
/// </summary>
public NETVSL_ResultCodes Run(int AddOnIx, int SessionId, string Args)
{
TArgHandler ArgHandler = new TArgHandler();
string MsgStr = "";

	ArgHandler.ParseArgs(Args);

 
// Builds one "KEY = value" line per parsed argument, in the order they appeared in Args.
for (int Ix0 = 0; Ix0 < ArgHandler.ArgCount(); Ix0++)
	{
	MsgStr = MsgStr + ArgHandler.Keys(Ix0) +
		" = " + ArgHandler.Values(Ix0) + "\n";
	}

 
  //Attach to a running Visio instance.

  Visio.Application visioApp = null;
  Visio.Page visioPage = null;
  Visio.Shape visioShape = null;
  Visio.Cell visioCell = null;

  try
  {
    // Fails with an exception when no instance is registered; the catch leaves visioApp null so
    // the null check below returns.
    visioApp = (Visio.Application)
        System.Runtime.InteropServices.Marshal.GetActiveObject("visio.application");
  }
  catch
  {
  }
  if (visioApp == null)
  {
    return NETVSL_ResultCodes.GEN_INVBASE;
  }
  //Active page.
  visioPage = visioApp.ActivePage;

  // Use the "Shapes" property to get a reference to a Shape object. With no document open there is
  // no active page, and the lookup throws on a page without shapes, so both leave visioShape null.
  if ((visioPage != null) && (visioPage.Shapes.Count > 0))
    visioShape = visioPage.Shapes.get_ItemU(1);
  // Only the shape with index 1 on the active page is changed; no other shape is touched.
  if (visioShape == null)
    return NETVSL_ResultCodes.GEN_INVBASE;

  // Use the Text property to set caption text.
  visioShape.Text = MsgStr;


  // Get the fill foreground color cell.
  visioCell = visioShape.get_Cells("FillForegnd");

  if (visioCell != null)
    {
    // Reads the current fill as a palette index rather than as a colour string, so it can be
    // stepped by one.
    int CurColor = visioCell.get_ResultInt(Visio.VisUnitCodes.visColor , 0); 
	CurColor++;
	if (CurColor > 15) CurColor = 0;
	// The cycle runs 0 through 15: a value of 15 or more becomes 0, so 15 turns into 0 and 7 into
	// 8.
	visioCell.Formula = CurColor.ToString();
	}
  return NETVSL_ResultCodes.GEN_INVBASE;
}

public NETVSL_ResultCodes Unload()
{
return NETVSL_ResultCodes.GEN_INVBASE;
}

#endregion
#region Not part of standard interface, but included in order to see if the visibility
// of your interface

public int Test(int I)
{
  return I + 7;
}

#endregion

public void VSLInfo(ref string Descr)
{
  Descr = "Version 1002";
}

}
}
