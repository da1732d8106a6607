// Does the host's part for the tests: builds and registers Visio's page, creates a plug-in class from
// NETVSL and drains its queues, as Visio's add-on adapter does.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NETVSL_Types;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;

namespace NETVSL_Tests {

    [CollectionDefinition("NETVSL")]
    public class TNETVSLCollection { }

    static class THost {

        /// <summary>
        /// Registers a Visio application whose active page holds the named shapes.
        /// </summary>
        public static Visio.Page RegisterVisio(params string[] ShapeNames) {
            Visio.Application VisApp = new Visio.Application();
            VisApp.WindowHandle32 = 4242;
            VisApp.ActivePage = new Visio.Page();
            foreach (string Name in ShapeNames) VisApp.ActivePage.Shapes.Add(Name);
            AppDomain.CurrentDomain.SetData("visio.application", VisApp);
            return VisApp.ActivePage;
        }//RegisterVisio()

        /// <summary>
        /// Registers a Visio application with no document open, so with no active page.
        /// </summary>
        public static void RegisterVisioWithoutPage() {
            AppDomain.CurrentDomain.SetData("visio.application", new Visio.Application());
        }//RegisterVisioWithoutPage()

        public static void UnregisterVisio() {
            AppDomain.CurrentDomain.SetData("visio.application", null);
        }//UnregisterVisio()

        public static INETVSL Create(string ClassName) {
            return (INETVSL)Activator.CreateInstance(typeof(INETVSL).Assembly.GetType(ClassName, true));
        }//Create()

        public static List<string> TraceMessages(INETVSL VSL) {
            List<string> R = new List<string>();
            NETVSL_AdapterMessage MsgType = NETVSL_AdapterMessage.None;
            string Text = "";
            while (VSL.PollNextTraceMessage(ref MsgType, ref Text) != -1) R.Add(MsgType + ": " + Text);
            return R;
        }//TraceMessages()

        public static List<int> EndedSessions(INETVSL VSL) {
            List<int> R = new List<int>();
            int SessionId = 0;
            while (VSL.PollNextEndSessionMessage(ref SessionId) != -1) R.Add(SessionId);
            return R;
        }//EndedSessions()

        public static string AddonName(INETVSL VSL, int AddOnIx, out NETVSL_ResultCodes R) {
            string Name = "none";
            NETVSL_AddOnInfo_Attribs Attribs = 0;
            NETVSL_AddOnInfo_EnableMask EnableMask = 0;
            NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask = 0;
            NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask = 0;
            R = VSL.GetAddonInfo(0, AddOnIx, ref Name, ref Attribs, ref EnableMask, ref InvokeOnMask, ref NotifyOnMask);
            if (Name != "none") {
                Assert.Equal(NETVSL_AddOnInfo_Attribs.ATTS_ISACTION, Attribs);
                Assert.Equal(NETVSL_AddOnInfo_EnableMask.ENABLEALWAYS, EnableMask);
            }
            return Name;
        }//AddonName()

        public static Form OpenForm(string Name) { return Application.OpenForms[Name]; }

        public static Control FormControl(Form F, string Name) { return F.Controls.Find(Name, true)[0]; }

        public static string Info(INETVSL VSL) {
            string Descr = "";
            VSL.VSLInfo(ref Descr);
            return Descr;
        }//Info()

        /// <summary>
        /// The user32 stand-in, as Form2's owner change reached it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    }//THost

}//NETVSL_Tests
