/*
 * Provides the COM-visible base class that a Visio-hosted library derives from, plus the abstract
 * addon type it hosts. TNETVSL_Base keeps an ordered addon list that host calls address by 1-based
 * index. It forwards Load, GetAddonInfo, IsAddOnEnabled, Run, KillSession and Unload to the
 * matching addon, or to every addon. The constructor attaches to a running Visio instance, which
 * addons reach through OwnerVSL.VisApp. Addons and the base push end-of-session ids and trace
 * messages onto FIFO queues, and the host drains these one item per Poll call. Unload unloads the
 * addons, empties the list and releases the Visio COM reference.
 */
namespace NETVSL_Base {

    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using NETVSL_Common;
    using NETVSL_Types;

    using Visio = Microsoft.Office.Interop.Visio;

    //.....................................................

    abstract class TNETVSL_Addon {

        /// <summary>
        /// Back-reference that subclasses use to reach VisApp and to queue end-of-session ids on
        /// the owning library.
        /// </summary>
        protected TNETVSL_Base fOwnerVSL;

        /// <summary>
        /// These descriptive values are fixed in the constructor, and GetAddonInfo hands them back
        /// to the host.
        /// </summary>
        protected String fName;
        protected NETVSL_AddOnInfo_Attribs fAttribs;
        protected NETVSL_AddOnInfo_EnableMask fEnableMask;
        protected NETVSL_AddOnInfo_InvokeOnMask fInvokeOnMask;
        protected NETVSL_AddOnInfo_NotifyOnMask fNotifyOnMask;

        /// <summary>
        /// Args is never null when called through TNETVSL_Base.Run, which turns a null into an
        /// empty string first.
        /// </summary>
        public abstract NETVSL_ResultCodes Run(int SessionId, string Args);

        public TNETVSL_Base OwnerVSL { get { return fOwnerVSL; } }
        public string Name { get { return fName; } }
        public NETVSL_AddOnInfo_Attribs Attribs { get { return fAttribs; } }
        public NETVSL_AddOnInfo_EnableMask EnableMask { get { return fEnableMask; } }
        public NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask { get { return fInvokeOnMask; } }
        public NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask { get { return fNotifyOnMask; } }

        public TNETVSL_Addon(TNETVSL_Base AOwnerVSL, String AName,
            NETVSL_AddOnInfo_Attribs AAttribs,
            NETVSL_AddOnInfo_EnableMask AEnableMask, NETVSL_AddOnInfo_InvokeOnMask AInvokeOnMask,
            NETVSL_AddOnInfo_NotifyOnMask ANotifyOnMask) {

            fOwnerVSL = AOwnerVSL;
            fName = AName;
            fAttribs = AAttribs;
            fEnableMask = AEnableMask;
            fInvokeOnMask = AInvokeOnMask;
            fNotifyOnMask = ANotifyOnMask;

        }//ctor

        /// <summary>
        /// An addon that keeps this default ends TNETVSL_Base.Load at itself, because that loop
        /// stops on the first result other than SUCCESS.
        /// </summary>
        public virtual NETVSL_ResultCodes Load() {
            return NETVSL_ResultCodes.GEN_INVBASE;
        }//Load()

        /// <summary>
        /// Copies the stored values into the caller's ref parameters whatever SessionId is, and
        /// reports GEN_INVBASE.
        /// </summary>
        public virtual NETVSL_ResultCodes GetAddonInfo(int SessionId, ref string AName, ref NETVSL_AddOnInfo_Attribs AAttribs,
            ref NETVSL_AddOnInfo_EnableMask AEnableMask, ref NETVSL_AddOnInfo_InvokeOnMask AInvokeOnMask,
            ref NETVSL_AddOnInfo_NotifyOnMask ANotifyOnMask) {
            AName = fName;
            AAttribs = fAttribs;
            AEnableMask = fEnableMask;
            AInvokeOnMask = fInvokeOnMask;
            ANotifyOnMask = fNotifyOnMask;
            return NETVSL_ResultCodes.GEN_INVBASE;
        }//GetAddonInfo()

        /// <summary>
        /// The default gives L2V_SENBASE for every session; override it to enable per session.
        /// </summary>
        public virtual NETVSL_ResultCodes IsAddOnEnabled(int SessionId) {
            return NETVSL_ResultCodes.L2V_SENBASE;
        }//IsAddOnEnabled()

        /// <summary>
        /// The default keeps no per-session state, so there is nothing to release.
        /// </summary>
        public virtual void KillSession(int SessionId) { }//KillSession

        public virtual NETVSL_ResultCodes Unload() {
            return NETVSL_ResultCodes.GEN_INVBASE;
        }//Unload()

    }//TNETVSL_Addon

    [ClassInterface(ClassInterfaceType.None)]
    abstract public class TNETVSL_Base : INETVSL {

        /// <summary>
        /// Insertion order sets the 1-based index the host uses: the first addon added is index 1.
        /// </summary>
        protected ArrayList fAddons;
        /// <summary>
        /// FIFO of session ids whose work has ended, filled by addons and drained by
        /// PollNextEndSessionMessage.
        /// </summary>
        private ArrayList fEndSessionIds;
        /// <summary>
        /// FIFO of TTraceMessage items, drained by PollNextTraceMessage.
        /// </summary>
        private ArrayList fTraceMessages;

        class TTraceMessage {
            public NETVSL_AdapterMessage MsgType;
            public string Msg;
        }

        ////////////////////////////////
        /// Access

        internal void Addon_Add(TNETVSL_Addon AAddon) { fAddons.Add(AAddon); }

        /// <summary>
        /// Converts the host's 1-based index to a list slot. With two addons, 1 gives fAddons[0]
        /// and 2 gives fAddons[1], while 0 or 3 gives null.
        /// </summary>
        internal TNETVSL_Addon AddonFromIx1(int Ix1) {
            TNETVSL_Addon R = null;
            int Ix0 = Ix1 - 1;
            if ((Ix0 >= 0) && (Ix0 < AddonCount)) R = (TNETVSL_Addon)fAddons[Ix0];
            return R;
        }//AddonFromIx1()

        /// <summary>
        /// Addons call this when a session ends, so the host learns about it on its next poll.
        /// </summary>
        internal void EnqueueEndSessionId(int SessionId) {
            fEndSessionIds.Add(SessionId);
        }//EnqueueEndSessionId()

        /// <summary>
        /// Queued messages reach the host only when it calls PollNextTraceMessage.
        /// </summary>
        internal void EnqueueTraceMessage(NETVSL_AdapterMessage MsgType, string Msg) {
            TTraceMessage TraceMsg = new TTraceMessage();
            TraceMsg.MsgType = MsgType;
            TraceMsg.Msg = Msg;
            fTraceMessages.Add(TraceMsg);
        }//EnqueueTraceMessage()

        /// Access
        ////////////////////////////////

        private Visio.Application fVisApp = null;
        /// <summary>
        /// Stays null when no Visio instance was running at construction, so callers must check it
        /// before use.
        /// </summary>
        internal Visio.Application VisApp { get { return fVisApp; } }

        /// <summary>
        /// The lists are created before anything else because derived constructors call Addon_Add
        /// after this base constructor returns.
        /// </summary>
        public TNETVSL_Base() {
            fAddons = new ArrayList();
            fEndSessionIds = new ArrayList();
            fTraceMessages = new ArrayList();

            // GetActiveObject binds to an already running Visio through the running object table.
            // It throws when none is running; that is swallowed here, and fVisApp is left null.
            try {
                fVisApp = (Visio.Application)Marshal.GetActiveObject("visio.application");
            } catch { }
            // Exactly one trace message is queued either way, so the first trace poll reports
            // whether the connection succeeded.
            if (VisApp == null)
                EnqueueTraceMessage(NETVSL_AdapterMessage.AddMessageWShow,
                    "Couldn't connect to Visio instance");
            else
                EnqueueTraceMessage(NETVSL_AdapterMessage.AddMessage,
                    "NETVSL connected to Visio instance");
        }

        public int AddonCount { get { return fAddons.Count; } }

        //INETVSL

        public virtual NETVSL_ResultCodes Load(int InterfaceVersion) {

            // R stays GEN_INVBASE when every addon returns SUCCESS or the list is empty.
            NETVSL_ResultCodes R = NETVSL_ResultCodes.GEN_INVBASE;
            NETVSL_ResultCodes AResCode;

            // Stops at the first addon whose code is not SUCCESS and returns that code; later
            // addons are not loaded.
            foreach (TNETVSL_Addon Addon in fAddons) {
                AResCode = Addon.Load();
                if (AResCode != NETVSL_ResultCodes.SUCCESS) {
                    R = AResCode;
                    break;
                }
            }//foreach Addon

            return R;

        }//Load()

        /// <summary>
        /// AddOnIx is 1-based. An invalid index returns GEN_INVBASE and leaves every ref parameter
        /// as the caller passed it.
        /// </summary>
        public NETVSL_ResultCodes GetAddonInfo(int SessionId, int AddOnIx,
            ref string Name, ref NETVSL_AddOnInfo_Attribs Attribs,
            ref NETVSL_AddOnInfo_EnableMask EnableMask, ref NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask,
            ref NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask) {

            NETVSL_ResultCodes R = NETVSL_ResultCodes.GEN_INVBASE;
            TNETVSL_Addon A = AddonFromIx1(AddOnIx);
            if (A != null) R = A.GetAddonInfo(SessionId, ref Name, ref Attribs, ref EnableMask, ref InvokeOnMask, ref NotifyOnMask);

            return R;
        }//GetAddonInfo()

        /// <summary>
        /// The parameter order here is index then session, the reverse of GetAddonInfo. An unknown
        /// index gives GEN_SENBASE.
        /// </summary>
        public NETVSL_ResultCodes IsAddOnEnabled(int AddOnIx, int SessionId) {
            NETVSL_ResultCodes R = NETVSL_ResultCodes.GEN_SENBASE;
            TNETVSL_Addon A = AddonFromIx1(AddOnIx);
            if (A != null) R = A.IsAddOnEnabled(SessionId);

            return R;
        }//IsAddOnEnabled()

        /// <summary>
        /// Returns how many ids remain after removing one, or -1 when the queue was already empty,
        /// in which case SessionId is 0. With two ids queued, the calls return 1, then 0, then -1.
        /// </summary>
        public int PollNextEndSessionMessage(ref int SessionId) {
            int R = -1;
            SessionId = 0;
            if (fEndSessionIds.Count > 0) {
                SessionId = (int)fEndSessionIds[0];
                fEndSessionIds.RemoveAt(0);
                R = fEndSessionIds.Count;
            }
            return R;
        }//PollNextEndSessionMessage()

        /// <summary>
        /// Same protocol as the session queue. When nothing is queued, MsgType is None, Text is an
        /// empty string and the result is -1.
        /// </summary>
        public int PollNextTraceMessage(ref NETVSL_AdapterMessage MsgType, ref string Text) {
            int R = -1;
            MsgType = NETVSL_AdapterMessage.None;
            Text = "";
            if (fTraceMessages.Count > 0) {
                TTraceMessage TraceMsg = (TTraceMessage)fTraceMessages[0];
                MsgType = TraceMsg.MsgType;
                Text = TraceMsg.Msg;
                fTraceMessages.RemoveAt(0);
                R = fTraceMessages.Count;
            }

            return R;
        }//PollNextTraceMessage()

        /// <summary>
        /// Every addon gets the call, whether or not it took part in that session.
        /// </summary>
        public virtual void KillSession(int SessionId) {
            foreach (TNETVSL_Addon Addon in fAddons) Addon.KillSession(SessionId);
        }

        /// <summary>
        /// A null Args becomes an empty string so that addons can parse it without a null check.
        /// </summary>
        public NETVSL_ResultCodes Run(int AddOnIx, int SessionId, string Args) {

            string LocalArgs = Args;
            if (LocalArgs == null) LocalArgs = "";
            NETVSL_ResultCodes R = NETVSL_ResultCodes.GEN_INVBASE;
            TNETVSL_Addon A = AddonFromIx1(AddOnIx);
            if (A != null) R = A.Run(SessionId, LocalArgs);

            return R;
        }//Run()

        /// <summary>
        /// Addon results are ignored. Clearing the list afterwards makes AddonCount 0 and every
        /// index invalid.
        /// </summary>
        public virtual NETVSL_ResultCodes Unload() {

            foreach (TNETVSL_Addon Addon in fAddons) Addon.Unload();
            fAddons.Clear();

            //Decrement reference counters
            int ReleaseResult;
            if (VisApp != null) {
                // ReleaseComObject returns the remaining count on the runtime callable wrapper, so
                // looping until it reaches 0 drops every reference this process holds.
                do {
                    ReleaseResult = Marshal.ReleaseComObject(fVisApp);
                } while (ReleaseResult > 0);
            }

            return NETVSL_ResultCodes.GEN_INVBASE;

        }//Unload()

        /// <summary>
        /// Returns the negated argument, for example 5 gives -5.
        /// </summary>
        public virtual int Test(int I) { return I * -1; }
        public virtual void VSLInfo(ref string Descr) { Descr = "VSLInfo default info"; }
    }//TNETVSL_Base

    
}//NETVSL_Base
