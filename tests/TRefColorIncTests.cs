/*
 * Checks two plug-in classes through INETVSL alone, after THost.Create makes a new instance for
 * each test. NETVSL_Ref must give fixed answers and refuse to enable or run its one add-on.
 * NVTest_ColorInc must write the parsed Run arguments into shape 1 of the page registered as
 * "visio.application" and step that shape's FillForegnd. Without Visio, a page or a shape 1, Run
 * must answer GEN_INVBASE.
 */
using NETVSL_Types;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;

namespace NETVSL_Tests {

    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which these need because they all
    /// share the AppDomain slot "visio.application".
    /// </summary>
    [Collection("NETVSL")]
    public class TRefColorIncTests {

        [Fact]
        public void Ref_AnswersItsFixedRegistration() {
            INETVSL VSL = THost.Create("NETVSL_Ref.NETVSL");
            NETVSL_ResultCodes R;
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Load((int)NETVSL_ResultCodes.L2V_VERSION));
            Assert.Equal(1, VSL.AddonCount);
            Assert.Equal("NETVSL_Ref_Addon", THost.AddonName(VSL, 1, out R));
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.IsAddOnEnabled(1, 1));
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(1, 1, "a=1"));
            // The non-zero start values show that an empty queue answers -1 on both polls,
            // whatever the ref arguments hold.
            int SessionId = 5;
            NETVSL_AdapterMessage MsgType = NETVSL_AdapterMessage.None;
            string Text = "";
            Assert.Equal(-1, VSL.PollNextEndSessionMessage(ref SessionId));
            Assert.Equal(-1, VSL.PollNextTraceMessage(ref MsgType, ref Text));
            Assert.Equal(7, VSL.Test(4));
            Assert.Equal("Ref sample string", THost.Info(VSL));
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Unload());
        }//Ref_AnswersItsFixedRegistration()

        [Fact]
        public void ColorInc_Registers() {
            INETVSL VSL = THost.Create("NVTest_ColorInc.NETVSL");
            NETVSL_ResultCodes R;
            Assert.Equal("NVTest_ColorInc_Addon", THost.AddonName(VSL, 1, out R));
            Assert.Equal(NETVSL_ResultCodes.L2V_ENABLED, VSL.IsAddOnEnabled(1, 1));
            Assert.Equal(8, VSL.Test(1));
            Assert.Equal("Version 1002", THost.Info(VSL));
        }//ColorInc_Registers()

        [Fact]
        public void ColorInc_Run_WritesArgsIntoShape1AndStepsItsFill() {
            Visio.Page Page = THost.RegisterVisio("Box", "Line");
            INETVSL VSL = THost.Create("NVTest_ColorInc.NETVSL");
            // The leading slash is dropped, names are uppercased, and the quoted value keeps its
            // space. The fill steps from the unwritten cell's "0" to "1".
            Assert.Equal(NETVSL_ResultCodes.SUCCESS, VSL.Run(1, 1, "/a=1 b=\"x y\""));
            Assert.Equal("A = 1\nB = x y\n", Page.Shapes[1].Text);
            Assert.Equal("1", Page.Shapes[1].get_Cells("FillForegnd").Formula);
            Assert.Equal("", Page.Shapes[2].Text);
            Assert.Equal("0", Page.Shapes[2].get_Cells("FillForegnd").Formula);

            // 15 wraps to 0.
            Page.Shapes[1].get_Cells("FillForegnd").Formula = "15";
            // The text is replaced, not appended, and the fill goes from 15 back to 0.
            VSL.Run(1, 2, "c=2");
            Assert.Equal("C = 2\n", Page.Shapes[1].Text);
            Assert.Equal("0", Page.Shapes[1].get_Cells("FillForegnd").Formula);
        }//ColorInc_Run_WritesArgsIntoShape1AndStepsItsFill()

        [Fact]
        public void ColorInc_Run_ChangesNothingWithoutVisioOrShape1() {
            Visio.Page Page = THost.RegisterVisio("Box");
            // The page object outlives its registration, so the test can check that it is left as
            // it was. GetActiveObject now throws COMException, yet Run must answer GEN_INVBASE.
            THost.UnregisterVisio();
            INETVSL VSL = THost.Create("NVTest_ColorInc.NETVSL");
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(1, 1, "a=1"));
            Assert.Equal("", Page.Shapes[1].Text);
            Assert.Equal("0", Page.Shapes[1].get_Cells("FillForegnd").Formula);

            // An empty page has no shape 1, and ActivePage is null after RegisterVisioWithoutPage;
            // both cases must be refused too.
            THost.RegisterVisio();
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(1, 2, "a=1"));
            THost.RegisterVisioWithoutPage();
            Assert.Equal(NETVSL_ResultCodes.GEN_INVBASE, VSL.Run(1, 3, "a=1"));
        }//ColorInc_Run_ChangesNothingWithoutVisioOrShape1()

    }//TRefColorIncTests

}//NETVSL_Tests
