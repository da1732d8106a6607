/*
 * Integer flag and code values for add-on descriptions: attribute bits, an enable mask built from
 * single-bit requirements, invoke and notify masks, and result codes grouped around base values.
 */
namespace NETVSL_Types
{
    public enum NETVSL_AddOnInfo_Attribs : int
    {
        ATTS_ISACTION = 1,
        ATTS_WAITCRSR = 8,
        ATTS_DONTSHOW = 16,
    }

    public enum NETVSL_AddOnInfo_EnableMask : int
    {
        /// <summary>
        /// 65535 sets all 16 low bits, so it covers every single-bit value below and
        /// ENABLEDYNAMICEX.
        /// </summary>
        ENABLEALWAYS = 65535,
        ENABLEDYNAMIC = 0,
        ENABLEDYNAMICEX = 32768,
        ND = 1,
        NW = 2,
        NDrW = 4,
        NStW = 8,
        NShW = 16,
        NIcW = 32,
        NT = 64,
        NPgT = 128,
        NMsT = 256,
        NS = 512,
        /// <summary>
        /// Composite masks OR single bits together; for example NEEDSPAGEWND is 1|2|4|128 = 135.
        /// </summary>
        NEEDSDOC = ND,
        NEEDSDOCWND = ND | NW,
        NEEDSDRAWWND = ND | NW | NDrW,
        NEEDSPAGEWND = ND | NW | NDrW | NPgT,
        NEEDSMASTERWND = ND | NW | NDrW | NMsT,
        NEEDSSTENWND = ND | NW | NStW,
        NEEDSSHEETWND = ND | NW | NShW,
        NEEDSICONWND = ND | NW | NIcW,
        NEEDSTARGET = ND | NT,
        NEEDSTARGPAGE = ND | NT | NPgT,
        NEEDSTARGMASTER = ND | NT | NMsT,
        NEEDSSELECTION = ND | NT | NS,
    }

    public enum NETVSL_AddOnInfo_InvokeOnMask : int
    {
        INVOKE_DEFAULT = 0,
        INVOKE_LAUNCH = 1,
    }

    public enum NETVSL_AddOnInfo_NotifyOnMask : int
    {
        NOTIFY_DEFAULT = 0,
    }

    public enum NETVSL_ResultCodes : int
    {
        GEN_INVBASE = 0,
        GEN_SENBASE = 4096,
        L2V_INVBASE = 16384,
        L2V_SENBASE = 20480,
        /// <summary>
        /// SUCCESS and FAILURE reuse the GEN base values, and L2V sentinel codes count up from
        /// L2V_SENBASE.
        /// </summary>
        SUCCESS = 0,
        FAILURE = 4096,
        L2V_LOADFAILED = 16384,
        L2V_ENABLED = 20480,
        L2V_MODELESS = 20481,
        L2V_GOTNOABOUT = 20482,
        L2V_GOTNOHELP = 20483,
        L2V_BADMSG = 20485,
        L2V_VERSION = 35,
    }
}
