/*
 * Declares a parameterless void delegate type, internal to this assembly.
 */
using NETVSL_Types;
using System.Windows.Forms;
using Visio = Microsoft.Office.Interop.Visio;

namespace NVTest_TwoAddons
{
    delegate void TFormClosing();
}
