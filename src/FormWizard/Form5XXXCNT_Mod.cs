using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
    /// <summary>
    /// Wizard page for a counter module's slot (5080, 5081, APAX 5080): its name, starting 4X
    /// address and per-counter conversions. Form5XXXAIO_Mod already lists a counter module's rows
    /// (UDINT, two registers each), so this page is that page for the counter slots.
    /// </summary>
    public class Form5XXXCNT_Mod : Form5XXXAIO_Mod
    {
        public Form5XXXCNT_Mod(ref WizardData i_WizardData, int i_iIdx, ref TreeView i_treeView5kSlot, ref TreeView i_treeView)
            : base(ref i_WizardData, i_iIdx, ref i_treeView5kSlot, ref i_treeView)
        {
        }
    }
}
