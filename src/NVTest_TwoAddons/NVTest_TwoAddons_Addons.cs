/*
 * Defines the two addons that the NETVSL class registers. Addon01 parses its arguments and writes
 * them as key = value lines into the first shape of Visio's active page; when CMD is MsgBox it
 * also shows a message box. Addon02 opens or closes one of two modeless forms according to CMD,
 * keeping at most one instance of each together with the session id that opened it. When a form
 * closes, its callback queues that id on the owner as an end-of-session message and clears the
 * slot, so the next open creates a fresh form.
 */
namespace NVTest_TwoAddons {
    using NETVSL_Base;
    using NETVSL_Common;
    using NETVSL_Types;
    using System.Windows.Forms;

    using Visio = Microsoft.Office.Interop.Visio;


    class TNVTest_TwoAddons_Addon01 : TNETVSL_Addon {

        public TNVTest_TwoAddons_Addon01(TNETVSL_Base AOwner)
            : base(AOwner, "NVTest_TwoAddons_Addon01",
                NETVSL_AddOnInfo_Attribs.ATTS_ISACTION, NETVSL_AddOnInfo_EnableMask.ENABLEALWAYS,
                NETVSL_AddOnInfo_InvokeOnMask.INVOKE_DEFAULT, NETVSL_AddOnInfo_NotifyOnMask.NOTIFY_DEFAULT) { }

        public override NETVSL_ResultCodes Run(int SessionId, string Args) {

            TArgHandler ArgHndlr = new TArgHandler();
            string Msg = "Args: " + "\n";
            ArgHndlr.ParseArgs(Args);
            // Keys arrive uppercased from the parser, so "/cmd=x" is listed as CMD = x.
            for (int Ix = 0; Ix < ArgHndlr.ArgCount(); Ix++) Msg = Msg + ArgHndlr.Keys(Ix) + " = " + ArgHndlr.Values(Ix) + "\n";

            Visio.Page VPage = null;
            Visio.Shape VShape = null;

            VPage = OwnerVSL.VisApp.ActivePage;
            // Visio shape collections are 1-based, so index 1 is the first shape on the page; with
            // no active page or no shapes, where the lookup throws, VShape stays null.
            if ((VPage != null) && (VPage.Shapes.Count > 0)) VShape = VPage.Shapes[1];
            if (VShape == null) {

            } else {
                VShape.Text = Msg;
                string Cmd = ArgHndlr.FindValue("CMD");
                // The key lookup ignores case but this value comparison does not, so only the
                // exact text MsgBox shows the box.
                if (Cmd == "MsgBox") MessageBox.Show("Here is a message box");
            }

            // The result is GEN_INVBASE whether or not a shape was found.
            return NETVSL_ResultCodes.GEN_INVBASE;
        }

    }//TNVTest_TwoAddons_Addon01

    class TNVTest_TwoAddons_Addon02 : TNETVSL_Addon {

        private NVTest_TwoAddons_Addon02_Form1 Form1;
        /// <summary>
        /// Holds the session that opened Form1. It is 0 while no form is open.
        /// </summary>
        private int Form1_SessionId;

        private NVTest_TwoAddons_Addon02_Form2 Form2;
        private int Form2_SessionId;

        public TNVTest_TwoAddons_Addon02(TNETVSL_Base AOwner)
            : base(AOwner, "NVTest_TwoAddons_Addon02",
                NETVSL_AddOnInfo_Attribs.ATTS_ISACTION, NETVSL_AddOnInfo_EnableMask.ENABLEALWAYS,
                NETVSL_AddOnInfo_InvokeOnMask.INVOKE_DEFAULT, NETVSL_AddOnInfo_NotifyOnMask.NOTIFY_DEFAULT) {

            Form1 = null;
            Form2 = null;

        }//TNVTest_TwoAddons_Addon02()

        /// <summary>
        /// The close commands and any other CMD value, including a missing one, return GEN_INVBASE.
        /// An open returns L2V_MODELESS only when it creates a new form.
        /// </summary>
        public override NETVSL_ResultCodes Run(int SessionId, string Args) {

            NETVSL_ResultCodes ResCode = NETVSL_ResultCodes.GEN_INVBASE;
            TArgHandler ArgHndlr = new TArgHandler();

            ArgHndlr.ParseArgs(Args);
            string Cmd = ArgHndlr.FindValue("CMD");
            switch (Cmd) {
                case "Win1_Open": ResCode = Form1_Open(SessionId); break;
                case "Win1_Close": Form1_Close(); break;
                case "Win2_Open": ResCode = Form2_Open(SessionId); break;
                case "Win2_Close": Form2_Close(); break;
            }//switch

            return ResCode;
        }//Run()

        public override NETVSL_ResultCodes Unload() {

            // Each close fires that form's Closing callback, so every open form also queues its
            // session id here.
            Form1_Close();
            Form2_Close();
            return NETVSL_ResultCodes.GEN_INVBASE;

        }//Unload()

        //Form1.................................................
        private void Form1_Closing() {
            // Runs from Form1's Closing event. Setting Form1 to null lets the next Win1_Open
            // create a new window.
            OwnerVSL.EnqueueEndSessionId(Form1_SessionId);
            Form1 = null;
            Form1_SessionId = 0;
        }//Form1_Closing()

        private NETVSL_ResultCodes Form1_Open(int SessionId) {

            NETVSL_ResultCodes ResCode = NETVSL_ResultCodes.GEN_INVBASE;

            // An open request while Form1 already exists does nothing and reports GEN_INVBASE.
            if (Form1 == null) {
                // The id is stored before the form is shown so that it is in place before any
                // close can happen.
                Form1_SessionId = SessionId;

                //Create
                Form1 = new NVTest_TwoAddons_Addon02_Form1();

                //Set visibe
                Form1.Show();

                //Minimum modeless-form setup
                Form1.SpecialInit(new TFormClosing(Form1_Closing), this);

                //Success
                ResCode = NETVSL_ResultCodes.L2V_MODELESS;
            }

            return ResCode;

        }//Form1_Open()

        private void Form1_Close() {

            // Close triggers Form1_Closing, which does the bookkeeping, so no reset is needed
            // here.
            if (Form1 != null) Form1.Close();

        }//Form1_Close()

        //Form2.................................................
        private void Form2_Closing() {
            // Runs from Form2's Closing event. Setting Form2 to null lets the next Win2_Open
            // create a new window.
            OwnerVSL.EnqueueEndSessionId(Form2_SessionId);
            Form2 = null;
            Form2_SessionId = 0;
        }//Form2_Closing()

        private NETVSL_ResultCodes Form2_Open(int SessionId) {

            NETVSL_ResultCodes ResCode = NETVSL_ResultCodes.GEN_INVBASE;

            // An open request while Form2 already exists does nothing and reports GEN_INVBASE.
            if (Form2 == null) {
                Form2_SessionId = SessionId;

                //Create
                Form2 = new NVTest_TwoAddons_Addon02_Form2();

                //Set visibe
                Form2.Show();

                //Win API magic.
                //Window "behind" Form2 should now be Visio
                // With index -8 the value becomes the owner window, so Form2 stays above Visio's
                // window; this needs the handle, hence after Show.
                NETVSL_WinAPI.WinAPI.SetWindowLong(Form2.Handle, -8, OwnerVSL.VisApp.WindowHandle32); //GWL_HWNDPARENT
                // TopMost keeps Form2 above every window that is not topmost, not only above
                // Visio.
                Form2.TopMost = true;

                //Minimum modeless-form setup
                Form2.SpecialInit(new TFormClosing(Form2_Closing), this);

                //Success
                ResCode = NETVSL_ResultCodes.L2V_MODELESS;
            }

            return ResCode;

        }//Form2_Open()

        private void Form2_Close() {

            // Close triggers Form2_Closing, which does the bookkeeping, so no reset is needed
            // here.
            if (Form2 != null) Form2.Close();

        }//Form2_Close()


    }//TNVTest_TwoAddons_Addon02


}//NVTest_TwoAddons
