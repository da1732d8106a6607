/*
 * Provides the concrete COM class for this library. After the base constructor connects to Visio
 * it registers two addons, so index 1 runs Addon01 and index 2 runs Addon02.
 */
namespace NVTest_TwoAddons {

    using NETVSL_Base;
    using NETVSL_Common;
    using NETVSL_Types;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Visio = Microsoft.Office.Interop.Visio;


    [ClassInterface(ClassInterfaceType.None)]
    public class NETVSL : TNETVSL_Base {
        public NETVSL() : base() {
            Addon_Add(new TNVTest_TwoAddons_Addon01(this));
            Addon_Add(new TNVTest_TwoAddons_Addon02(this));
        }
    }

}//NVTest_TwoAddons
