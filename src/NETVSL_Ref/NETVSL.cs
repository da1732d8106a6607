/*
 * Implements the INETVSL COM contract as a reference add-on library that returns fixed answers and
 * keeps no state between calls. It reports one add-on and fills that add-on's info with constant
 * values. Every method that returns a result code gives 0, which equals SUCCESS. Both polling
 * methods return -1.
 */
using System;

namespace NETVSL_Ref
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach this object only
    /// through INETVSL.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class NETVSL : NETVSL_Types.INETVSL
    {
        public NETVSL()
        {
        }

        #region INETVSL Members

        /// <summary>
        /// InterfaceVersion is ignored, and GEN_INVBASE has value 0, the same as SUCCESS.
        /// </summary>
        public NETVSL_Types.NETVSL_ResultCodes Load(int InterfaceVersion)
        {
            return NETVSL_Types.NETVSL_ResultCodes.GEN_INVBASE;
        }

        public int AddonCount
        {
            get { return 1; }
        }

        public NETVSL_Types.NETVSL_ResultCodes GetAddonInfo(int SessionId, int AddOnIx, ref String Name,
            ref NETVSL_Types.NETVSL_AddOnInfo_Attribs Attribs, ref NETVSL_Types.NETVSL_AddOnInfo_EnableMask
                EnableMask,
            ref NETVSL_Types.NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask, ref
                NETVSL_Types.NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask)
        {
            // Every ref argument is overwritten whatever SessionId and AddOnIx are, so callers get
            // the same single add-on description for any index.
            Name = "NETVSL_Ref_Addon";
            Attribs = NETVSL_Types.NETVSL_AddOnInfo_Attribs.ATTS_ISACTION;
            EnableMask = NETVSL_Types.NETVSL_AddOnInfo_EnableMask.ENABLEALWAYS;
            InvokeOnMask = NETVSL_Types.NETVSL_AddOnInfo_InvokeOnMask.INVOKE_DEFAULT;
            NotifyOnMask = NETVSL_Types.NETVSL_AddOnInfo_NotifyOnMask.NOTIFY_DEFAULT;

            return NETVSL_Types.NETVSL_ResultCodes.GEN_INVBASE;
        }

        public NETVSL_Types.NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId)
        {
            return NETVSL_Types.NETVSL_ResultCodes.GEN_INVBASE;
        }

        public int PollNextEndSessionMessage(ref int SessionId)
        {
            // Both pollers return -1 and leave their ref arguments untouched.
            return -1;
        }

        public int PollNextTraceMessage(ref NETVSL_Types.NETVSL_AdapterMessage MsgType, ref String Text)
        {
            return -1;
        }

        public void KillSession(int SessionId)
        {
        }

        public NETVSL_Types.NETVSL_ResultCodes Run(int AddOnIx, int SessionId, String Args)
        {
            return NETVSL_Types.NETVSL_ResultCodes.GEN_INVBASE;
        }

        public NETVSL_Types.NETVSL_ResultCodes Unload()
        {
            return NETVSL_Types.NETVSL_ResultCodes.GEN_INVBASE;
        }


        public int Test(int I)
        {
            // Adds 3 to the argument, e.g. Test(4) returns 7.
            return I+3;
        }

 		public void VSLInfo(ref String Descr)
		{
			Descr = "Ref sample string";
		}

    #endregion
}
}
