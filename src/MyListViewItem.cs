/*
 * Wraps a RowData as a list view row whose subitems show its d, branchProb and cumBrnchPrb values;
 * Update rebuilds them from the held object.
 */
using System.Windows.Forms;

namespace rbsForm
{
    public class MyListViewItem : ListViewItem
    {
        RowData	rowData;

        public MyListViewItem(RowData rowData)
        {
            this.rowData = rowData;
            Update();
        }

        public void Update()
        {
            //new row
            SubItems.Clear();

            SubItems.Add(rowData.d.ToString());
            SubItems.Add(rowData.branchProb.ToString());
            SubItems.Add(rowData.cumBrnchPrb.ToString());
        }
    }
}
