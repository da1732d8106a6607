// Stand-in for Visio and its add-on adapter, which can't be had here: builds Visio's window and a page
// of named shapes, registers them as the running "visio.application", creates a plug-in class from
// NETVSL and drives it through INETVSL only, printing what comes back.
namespace VisioHost {

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using NETVSL_Types;
    using Visio = Microsoft.Office.Interop.Visio;

    static class TVisioHost {

        static INETVSL fVSL;
        static Visio.Page fPage;
        // Sessions that answered L2V_MODELESS and have not ended yet.
        static List<int> fOpenSessions = new List<int>();

        static string ResultStr(NETVSL_ResultCodes R) { return R + " (" + (int)R + ")"; }

        static void PollMessages() {
            NETVSL_AdapterMessage MsgType = NETVSL_AdapterMessage.None;
            string Text = "";
            while (fVSL.PollNextTraceMessage(ref MsgType, ref Text) != -1)
                Console.WriteLine("  trace " + MsgType + ": " + Text);
            int SessionId = 0;
            while (fVSL.PollNextEndSessionMessage(ref SessionId) != -1) {
                Console.WriteLine("  session " + SessionId + " ended");
                fOpenSessions.Remove(SessionId);
            }
        }//PollMessages()

        [STAThread]
        static int Main(string[] Args) {
            if (Args.Length < 1) {
                Console.WriteLine("usage: VisioHost.exe CLASS SHAPES [ADDON ARGS]...");
                return 2;
            }

            //Visio: its main window, the active page with the named shapes, registered as running
            Form VisioWindow = new Form();
            VisioWindow.Text = "Visio";
            Visio.Application VisApp = new Visio.Application();
            VisApp.WindowHandle32 = VisioWindow.Handle.ToInt32();
            fPage = new Visio.Page();
            if (Args.Length > 1)
                foreach (string Name in Args[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    fPage.Shapes.Add(Name);
            VisApp.ActivePage = fPage;
            AppDomain.CurrentDomain.SetData("visio.application", VisApp);

            //The adapter: create the plug-in and register its add-ons
            Type VSLType = typeof(INETVSL).Assembly.GetType(Args[0]);
            if (VSLType == null) {
                Console.WriteLine("no class " + Args[0] + " in NETVSL");
                return 2;
            }
            fVSL = (INETVSL)Activator.CreateInstance(VSLType);
            Console.WriteLine("created " + Args[0]);
            PollMessages();
            Console.WriteLine("Test(1) = " + fVSL.Test(1));
            string Descr = "";
            fVSL.VSLInfo(ref Descr);
            Console.WriteLine("VSLInfo: " + Descr);
            Console.WriteLine("Load = " + ResultStr(fVSL.Load((int)NETVSL_ResultCodes.L2V_VERSION)));
            for (int Ix1 = 1; Ix1 <= fVSL.AddonCount; Ix1++) {
                string Name = "";
                NETVSL_AddOnInfo_Attribs Attribs = 0;
                NETVSL_AddOnInfo_EnableMask EnableMask = 0;
                NETVSL_AddOnInfo_InvokeOnMask InvokeOnMask = 0;
                NETVSL_AddOnInfo_NotifyOnMask NotifyOnMask = 0;
                NETVSL_ResultCodes R = fVSL.GetAddonInfo(0, Ix1, ref Name, ref Attribs, ref EnableMask,
                    ref InvokeOnMask, ref NotifyOnMask);
                Console.WriteLine("add-on " + Ix1 + ": " + Name + ", " + Attribs + ", enable " + (int)EnableMask +
                    ", invoke " + InvokeOnMask + ", notify " + NotifyOnMask + " = " + ResultStr(R));
                Console.WriteLine("IsAddOnEnabled(" + Ix1 + ") = " + ResultStr(fVSL.IsAddOnEnabled(Ix1, 0)));
            }//for Ix1

            //Run each add-on with its arguments, a new session each
            int SessionId = 0;
            for (int Ix = 2; Ix + 1 < Args.Length; Ix += 2) {
                SessionId++;
                NETVSL_ResultCodes R = fVSL.Run(int.Parse(Args[Ix]), SessionId, Args[Ix + 1]);
                Console.WriteLine("Run(" + Args[Ix] + ", session " + SessionId + ", \"" + Args[Ix + 1] + "\") = " + ResultStr(R));
                if (R == NETVSL_ResultCodes.L2V_MODELESS) fOpenSessions.Add(SessionId);
                PollMessages();
                foreach (Visio.Shape Shp in fPage.Shapes)
                    Console.WriteLine("  shape " + Shp.Name + ": FillForegnd " + Shp.get_Cells("FillForegnd").Formula +
                        ", text \"" + Shp.Text.Replace("\n", "\\n") + "\"");
            }//for Ix

            //Modeless forms: run the message loop until their sessions end
            if (fOpenSessions.Count > 0) {
                Console.WriteLine("waiting for the open forms to close");
                Timer PollTimer = new Timer();
                PollTimer.Interval = 200;
                PollTimer.Tick += delegate {
                    PollMessages();
                    if (fOpenSessions.Count == 0) Application.ExitThread();
                };
                PollTimer.Start();
                Application.Run();
                PollTimer.Stop();
            }

            Console.WriteLine("Unload = " + ResultStr(fVSL.Unload()));
            PollMessages();
            VisioWindow.Dispose();
            return 0;
        }//Main()

    }//TVisioHost

}//VisioHost
