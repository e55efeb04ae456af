using System.Data;
using System.Windows.Forms;

namespace Erp.UI.Proc.RepairJobOperHrsAndCostsProcess
{
    public partial class RepairJobOperHrsAndCostsForm : Ice.Lib.Framework.EpiBaseForm
    {
        private Transaction trans;
        private DetailPanel detailPanel;

        /// <summary>
        /// Binds the form to its transaction: places the DetailPanel and answers FileNameClick.
        /// </summary>
        private void InitializeOverride(Ice.Lib.Framework.EpiTransaction epiTransaction)
        {
            this.trans = (Transaction)epiTransaction;
            this.detailPanel = new DetailPanel();
            this.detailPanel.Dock = DockStyle.Fill;
            this.Controls.Add(this.detailPanel);
            this.ClientSize = new System.Drawing.Size(588, 250);
            this.trans.FileNameClick += new Transaction.FileNameBtnHandler(this.trans_FileNameClick);
        }

        /// <summary>
        /// Lets the user choose the log file, starting at the current one. Cancel changes nothing.
        /// </summary>
        private void trans_FileNameClick()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = this.detailPanel.txtLogFile.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataRowView row = this.trans.ReportParmsView.dataView[this.trans.ReportParmsView.Row];
                    row["LogFilename"] = dialog.FileName;
                    row.EndEdit();
                }
            }
        }
    }
}
