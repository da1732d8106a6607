// Stand-in for COM's running object table, as mscorlib's Marshal reaches it: Mono has no COM.
// Compiled into NETVSL, where it takes the place of System.Runtime.InteropServices.Marshal (CS0436).
// The host registers its running application with AppDomain.CurrentDomain.SetData(ProgID, Obj).
namespace System.Runtime.InteropServices {

    internal static class Marshal {

        const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);

        public static object GetActiveObject(string progID) {
            object R = AppDomain.CurrentDomain.GetData(progID);
            if (R == null) throw new COMException("Operation unavailable", MK_E_UNAVAILABLE);
            return R;
        }//GetActiveObject()

        /// <summary>
        /// Nothing is reference-counted here: no references are left.
        /// </summary>
        public static int ReleaseComObject(object o) { return 0; }

    }//Marshal

}//System.Runtime.InteropServices
