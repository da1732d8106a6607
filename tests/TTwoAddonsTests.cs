/*
 * Checks the two-add-on plug-in NVTest_TwoAddons. Creating it alone queues a trace message about
 * connecting to the registered Visio, so each test registers a page before THost.Create. Load must
 * register add-ons 1 and 2. Add-on 1 writes an "Args: " header and the parsed pairs into shape 1.
 * Add-on 2 opens and closes two modeless forms by their cmd value, and each close queues the
 * session that opened the form. The forms are found by name in Application.OpenForms. Every
 * THost.EndedSessions or TraceMessages call drains its queue, so each assertion sees only what is
 * new since the last one.
 */
using System.Windows.Forms;
using NETVSL_Types;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;

namespace NETVSL_Tests {

    /// <summary>
    /// Runs one at a time with the other NETVSL test classes, since all share "visio.application"
    /// and the process's open forms.
    /// </summary>
    [Collection("NETVSL")]
    public class TTwoAddonsTests {

        /// <summary>
        /// These names must match the Name of each form, because OpenForm looks them up in
        /// Application.OpenForms.
        /// </summary>
        const string Form1Name = "NVTest_TwoAddons_Addon02_Form1";
        const string Form2Name = "NVTest_TwoAddons_Addon02_Form2";

        static INETVSL CreateLoaded() {
            INETVSL VSL = THost.Create("NVTest_TwoAddons.NETVSL");
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Load((int)NETVSL_ResultCodes.L2V_VERSION));
            return VSL;
        }//CreateLoaded()

        [Fact]
        public void AttachesToVisioAndRegistersTwoAddons() {
            THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            NETVSL_ResultCodes R;
            // The "AddMessage" type means a plain trace; without Visio it must be
            // "AddMessageWShow" instead.
            Assert.Equal(new[] { "AddMessage: NETVSL connected to Visio instance" }, THost.TraceMessages(VSL));
            Assert.Equal(2, VSL.AddonCount);
            Assert.Equal("NVTest_TwoAddons_Addon01", THost.AddonName(VSL, 1, out R));
            Assert.Equal("NVTest_TwoAddons_Addon02", THost.AddonName(VSL, 2, out R));
            Assert.Equal(NETVSL_ResultCodes.L2V_ENABLED, VSL.IsAddOnEnabled(2, 1));
            Assert.Equal(-5, VSL.Test(5));
            Assert.Equal("VSLInfo default info", THost.Info(VSL));
        }//AttachesToVisioAndRegistersTwoAddons()

        [Fact]
        public void WithoutVisio_QueuesAShownMessage() {
            THost.UnregisterVisio();
            INETVSL VSL = THost.Create("NVTest_TwoAddons.NETVSL");
            Assert.Equal(new[] { "AddMessageWShow: Couldn't connect to Visio instance" }, THost.TraceMessages(VSL));
        }//WithoutVisio_QueuesAShownMessage()

        [Fact]
        public void AddonIndexesOutOfRange_AnswerDefaultCodes() {
            Visio.Page Page = THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            NETVSL_ResultCodes R;
            // Indexes 0 and 3 lie just outside 1..2. GetAddonInfo must leave Name at THost's
            // "none", which also skips AddonName's attribute checks. IsAddOnEnabled answers
            // GEN_SENBASE, while Run answers GEN_INVBASE.
            foreach (int AddOnIx in new[] { 0, 3 }) {
                Assert.Equal("none", THost.AddonName(VSL, AddOnIx, out R));
                Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, R);
                Assert.Equal(NETVSL_ResultCodes.GEN_SENBASE, VSL.IsAddOnEnabled(AddOnIx, 1));
                Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(AddOnIx, 1, "a=1"));
            }
            Assert.Equal("", Page.Shapes[1].Text);
        }//AddonIndexesOutOfRange_AnswerDefaultCodes()

        [Fact]
        public void Addon01_Run_WritesArgsIntoShape1() {
            Visio.Page Page = THost.RegisterVisio("Box", "Line");
            INETVSL VSL = CreateLoaded();
            // The header "Args: " comes first, then one "NAME = value" line per pair.
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Run(1, 1, "cmd=Hello x=1"));
            Assert.Equal("Args: \nCMD = Hello\nX = 1\n", Page.Shapes[1].Text);
            Assert.Equal("", Page.Shapes[2].Text);
        }//Addon01_Run_WritesArgsIntoShape1()

        [Fact]
        public void Addon01_Run_WithoutShape1OrPage_WritesNothing() {
            THost.RegisterVisio();
            // Each case uses a new loaded instance: the first has a page with no shape 1, the
            // second has no page at all.
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, CreateLoaded().Run(1, 1, "a=1"));
            THost.RegisterVisioWithoutPage();
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, CreateLoaded().Run(1, 2, "a=1"));
        }//Addon01_Run_WithoutShape1OrPage_WritesNothing()

        [Fact]
        public void Addon01_ParsesArgumentsByTheParserRules() {
            Visio.Page Page = THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            // "flag" alone gets an empty value, and "//" is stripped like "/". With "a= b", the
            // next word b becomes the value. In "c=\"x\"y", the closing quote ends the value x,
            // and y becomes a name of its own.
            VSL.Run(1, 1, "/key=\"two words\" flag //Mixed=Case a= b c=\"x\"y");
            Assert.Equal("Args: \nKEY = two words\nFLAG = \nMIXED = Case\nA = b\nC = x\nY = \n", Page.Shapes[1].Text);
            // Null arguments still write the header.
            VSL.Run(1, 2, null);
            Assert.Equal("Args: \n", Page.Shapes[1].Text);
            // A quote that is never closed takes the rest of the string as the value.
            VSL.Run(1, 3, "last=\"open");
            Assert.Equal("Args: \nLAST = open\n", Page.Shapes[1].Text);
        }//Addon01_ParsesArgumentsByTheParserRules()

        [Fact]
        public void Addon02_Form1_EndsItsSessionOnEveryClose() {
            THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            // By command; a second open while it is open is refused and keeps the first session.
            Assert.Equal(NETVSL_ResultCodes.L2V_MODELESS, VSL.Run(2, 10, "cmd=Win1_Open"));
            Assert.NotNull(THost.OpenForm(Form1Name));
            // The refused second open must queue no end for session 11 and leave session 10's form
            // open.
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(2, 11, "cmd=Win1_Open"));
            Assert.Empty(THost.EndedSessions(VSL));
            // The slash and the case of the name are ignored. Closing ends session 10, the one
            // that opened the form, not the closing session 12.
            VSL.Run(2, 12, "/CMD=Win1_Close");
            Assert.Equal(new[] { 10 }, THost.EndedSessions(VSL));
            Assert.Null(THost.OpenForm(Form1Name));
            // By the OK button.
            Assert.Equal(NETVSL_ResultCodes.L2V_MODELESS, VSL.Run(2, 13, "cmd=Win1_Open"));
            ((Button)THost.FormControl(THost.OpenForm(Form1Name), "bt_OK")).PerformClick();
            Assert.Equal(new[] { 13 }, THost.EndedSessions(VSL));
            // By the title bar, which closes the form from outside.
            Assert.Equal(NETVSL_ResultCodes.L2V_MODELESS, VSL.Run(2, 14, "cmd=Win1_Open"));
            // Form.Close from outside, as the title bar would, must queue the end just like the
            // commands and the OK button.
            THost.OpenForm(Form1Name).Close();
            Assert.Equal(new[] { 14 }, THost.EndedSessions(VSL));
        }//Addon02_Form1_EndsItsSessionOnEveryClose()

        [Fact]
        public void Addon02_UnknownCmd_OpensNothing() {
            THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            // The value is matched by case, although names are uppercased; a name other than cmd
            // is ignored.
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(2, 1, "cmd=win1_open"));
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(2, 2, "other=Win1_Open"));
            Assert.Null(THost.OpenForm(Form1Name));
        }//Addon02_UnknownCmd_OpensNothing()

        [Fact]
        public void Addon02_Form2_IsOwnedByVisioAndListsShapes() {
            THost.RegisterVisio("Box", "Line");
            INETVSL VSL = CreateLoaded();
            Assert.Equal(NETVSL_ResultCodes.L2V_MODELESS, VSL.Run(2, 20, "cmd=Win2_Open"));
            Form F = THost.OpenForm(Form2Name);
            // The form must be topmost. SetWindowLong returns the value it replaces, so it must
            // report the 4242 that RegisterVisio stored as WindowHandle32.
            Assert.True(F.TopMost);
            // GWL_HWNDPARENT holds Visio's main window.
            Assert.Equal(4242, THost.SetWindowLong(F.Handle, -8, 4242));
            ((Button)THost.FormControl(F, "bt_ShapesList")).PerformClick();
            // The list starts with "Shapes:", and each name is followed by CRLF, in page order.
            Assert.Equal("Shapes:\r\nBox\r\nLine\r\n", THost.FormControl(F, "textBox1").Text);
            VSL.Run(2, 21, "cmd=Win2_Close");
            Assert.Equal(new[] { 20 }, THost.EndedSessions(VSL));
            Assert.Null(THost.OpenForm(Form2Name));
        }//Addon02_Form2_IsOwnedByVisioAndListsShapes()

        [Fact]
        public void Addon02_Form2_ListsNoShapesOnAnEmptyPage() {
            THost.RegisterVisio();
            INETVSL VSL = CreateLoaded();
            VSL.Run(2, 1, "cmd=Win2_Open");
            Form F = THost.OpenForm(Form2Name);
            ((Button)THost.FormControl(F, "bt_ShapesList")).PerformClick();
            // An empty page gives this text instead of a header alone, and OK then ends session 1.
            Assert.Equal("No shapes found", THost.FormControl(F, "textBox1").Text);
            ((Button)THost.FormControl(F, "bt_OK")).PerformClick();
            Assert.Equal(new[] { 1 }, THost.EndedSessions(VSL));
        }//Addon02_Form2_ListsNoShapesOnAnEmptyPage()

        [Fact]
        public void Unload_ClosesTheFormsAndDropsTheAddons() {
            Visio.Page Page = THost.RegisterVisio("Box");
            INETVSL VSL = CreateLoaded();
            VSL.Run(2, 1, "cmd=Win1_Open");
            VSL.Run(2, 2, "cmd=Win2_Open");
            // After KillSession and Unload, the queue must hold 1 and then 2, with both forms
            // closed.
            VSL.KillSession(1);
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Unload());
            Assert.Equal(new[] { 1, 2 }, THost.EndedSessions(VSL));
            Assert.Null(THost.OpenForm(Form1Name));
            Assert.Null(THost.OpenForm(Form2Name));
            // Unload also drops the add-ons, so add-on 1 is refused and shape 1 stays blank.
            Assert.Equal(0, VSL.AddonCount);
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(1, 3, "a=1"));
            Assert.Equal("", Page.Shapes[1].Text);
        }//Unload_ClosesTheFormsAndDropsTheAddons()

    }//TTwoAddonsTests

}//NETVSL_Tests
