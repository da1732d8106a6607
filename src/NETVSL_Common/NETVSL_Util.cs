/*
 * Supplies an inclusive range test: WithinBounds(2, 0, 2) is true, WithinBounds(3, 0, 2) false.
 */
namespace NETVSL_Common
{
    using NETVSL_Base;
    using NETVSL_Types;

    class NETVSL_Util
    { //NETVSL_Util

        public static bool WithinBounds(int Test, int Lo, int Hi)
        {
            return (Test >= Lo) && (Test <= Hi);
        }//WithinBounds()

    }//NETVSL_Util
}//NETVSL_Common
