/*
 * Sizes a list view's columns: the first column and any column with text in at least one row get
 * an automatic width, while columns blank in every row shrink to zero width so they vanish.
 */
using System.Windows.Forms;
using Opc.Da;

namespace AdamOPC
{
    //--------------------------------------------------------------------------
    //                             UIclass
    //--------------------------------------------------------------------------
    class UIclass
    {
        public static void AdjustColumns(ref ListView listView)
        {
            try
            {
                for (int j = 0; j < listView.Columns.Count; j++)
                {
                    // The first column is never hidden, even when every row is blank there.
                    if (j == 0)
                        listView.Columns[j].Width = -2; // autoset width
                    else
                    {
                        bool empty = true;
                        foreach (ListViewItem lvi in listView.Items)
                        {
                            // The count check treats a row with fewer subitems than columns as
                            // blank for column j; with three columns and a two-subitem row, j
                            // equal to 2 skips that row.
                            if (lvi.SubItems.Count > j && lvi.SubItems[j].Text != "")
                            {
                                empty = false;
                                listView.Columns[j].Width = -2; // autoset width
                                // One row with text is enough, so the remaining rows are not
                                // scanned.
                                break;
                            }
                        }
                        if (empty)
                            listView.Columns[j].Width = 0; // hide empty column
                    }
                }
            }
            catch
            {

            }
        }
    }
}
