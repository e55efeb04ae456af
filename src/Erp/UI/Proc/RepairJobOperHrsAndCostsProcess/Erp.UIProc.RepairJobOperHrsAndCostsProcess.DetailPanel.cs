/*
 * Declares a parameter panel with a log-file button, a text box and a schedule combo, each bound
 * through EpiBinding to the ProcedureParam view. It also declares the Transaction that drives the
 * process. TransactionLoad creates the adapter, binds ProcedureParam to the adapter's parameter
 * table, connects, and loads new parameters. The framework then calls the adapter-prefixed
 * overrides, which forward to the adapter. Running, submitting and saving all commit the current
 * row's edits first, and a click on the log-file button is raised as FileNameClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ice.Lib.Framework;
using Ice.UI;
using Ice.Core;
using System.Resources; 

namespace Erp.UI.Proc.RepairJobOperHrsAndCostsProcess
{
    /// <summary>
    /// Code-Behind for the DetailPanel form
    /// </summary>
    public class DetailPanel : Ice.Lib.Framework.EpiBasePanel
    {
		private Ice.Lib.Framework.EpiGroupBox groupBox2;
        private Ice.Lib.Framework.EpiLabel lblShedule;
        public Ice.Lib.Framework.EpiUltraCombo cboSchedule;
        public Ice.Lib.Framework.EpiButton btnPath;
        public Ice.Lib.Framework.EpiTextBox txtLogFile;
        /// <summary>
        /// Holds designer components and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DetailPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnPath and txtLogFile share the ProcedureParam.LogFilename binding, and that binding
        /// string is what Transaction.OnButtonClick matches to raise FileNameClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
 
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            this.groupBox2 = new Ice.Lib.Framework.EpiGroupBox();
            this.btnPath = new Ice.Lib.Framework.EpiButton();
            this.txtLogFile = new Ice.Lib.Framework.EpiTextBox();
            this.lblShedule = new Ice.Lib.Framework.EpiLabel();
            this.cboSchedule = new Ice.Lib.Framework.EpiUltraCombo();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSchedule)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnPath);
            this.groupBox2.Controls.Add(this.txtLogFile);
            this.groupBox2.Controls.Add(this.lblShedule);
            this.groupBox2.Controls.Add(this.cboSchedule);

            this.groupBox2.EpiGuid = "b4e7028a-9e76-4baa-9bf7-7c02c6f01faa";
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(576, 152);
            this.groupBox2.TabIndex = 0;
            // 
            // btnPath
            // 
            this.btnPath.DBColumn = "LogFilename";
            this.btnPath.EpiBinding = "ProcedureParam.LogFilename";
            this.btnPath.EpiGuid = "ab010514-9d44-4c9a-bd03-289d34b92ff2";
            this.btnPath.Location = new System.Drawing.Point(115, 28);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(122, 22);
            this.btnPath.TabIndex = 7;
            resources.ApplyResources(this.btnPath, "btnPath");
            this.btnPath.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // txtLogFile
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.txtLogFile.Appearance = appearance1;
            this.txtLogFile.AutoSize = false;
            this.txtLogFile.DBColumn = "LogFilename";
            this.txtLogFile.EpiBinding = "ProcedureParam.LogFilename";
            this.txtLogFile.EpiGuid = "8a20232c-0e49-41c4-a6ba-29ae9e995b06";
            this.txtLogFile.EpiLabel = "btnPath";
            this.txtLogFile.Location = new System.Drawing.Point(237, 29);
            this.txtLogFile.Name = "txtLogFile";
            this.txtLogFile.Size = new System.Drawing.Size(228, 20);
            this.txtLogFile.TabIndex = 8;
            // 
            // lblShedule
            // 
            resources.ApplyResources(appearance2, "appearance2");
            this.lblShedule.Appearance = appearance2;
            this.lblShedule.EpiGuid = "6319797d-ee42-484c-abde-ab3972baddb4";
            this.lblShedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblShedule.Location = new System.Drawing.Point(147, 53);
            this.lblShedule.Name = "lblShedule";
            this.lblShedule.Size = new System.Drawing.Size(88, 20);
            this.lblShedule.TabIndex = 9;
            resources.ApplyResources(this.lblShedule, "lblShedule");
            // 
            // cboSchedule 
            // 
            this.cboSchedule.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cboSchedule.DBColumn = "AgentSchedNum";
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cboSchedule.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cboSchedule.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            this.cboSchedule.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboSchedule.EpiBinding = "ProcedureParam.AgentSchedNum";
            this.cboSchedule.EpiGuid = "220d8763-69a8-4def-a1d7-97c7b6eda68c";
            this.cboSchedule.EpiLabel = "lblShedule";
            this.cboSchedule.Location = new System.Drawing.Point(237, 53);
            this.cboSchedule.Name = "cboSchedule";
            this.cboSchedule.RetrieveOnActivate = false;
            this.cboSchedule.Size = new System.Drawing.Size(228, 25);
            this.cboSchedule.TabIndex = 10;
            // 
            // DetailPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox2);
            this.Name = "DetailPanel";
            this.Size = new System.Drawing.Size(588, 194);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSchedule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Transaction for the process form.
    /// </summary>
    public partial class Transaction : Ice.Lib.Framework.EpiProcedureTrans
    {
        /// <summary>
        /// Assigned in TransactionLoad and null before it, so the forwarding overrides depend on
        /// that load having run.
        /// </summary>
        private Erp.Adapters.RepairJobOperHrsAndCostsProcessAdapter adapter;

        public delegate void FileNameBtnHandler();

        /// <summary>
        /// Triggers a btn click event on the Log File field. 
        /// </summary>
        public event FileNameBtnHandler FileNameClick;

        /// <summary>
        /// Constructor
        /// </summary>
        public Transaction(object Sender)
            : base(Sender)
        {
        }

        /// <summary>
        /// Creates the adapter, binds the parameter view, connects to the BO and loads new parameters.
        /// </summary>
        public override void TransactionLoad()
        {
            // The order matters here. The adapter must exist before loadEpiDataView reads its
            // table, and BOConnect must precede GetNewParameters, which calls the proxy.
            adapter = new Erp.Adapters.RepairJobOperHrsAndCostsProcessAdapter(this);
            this.PreTransactionLoad(this);
            // The view name ProcedureParam matches the prefix of every EpiBinding on the panel,
            // which ties those controls to the adapter's parameter table.
            this.loadEpiDataView(this.ReportParmsView, "ProcedureParam", adapter.ReportData.RepairJobOperHrsAndCostsParam, false);
            adapter.BOConnect();
			this.GetNewParameters();
        }

       

        /// <summary>
        /// This method is used to raise the FileNameClick event for anyone listening.
        /// </summary>
        protected virtual void OnFileNameClick()
        {
            // With no subscribers the event is null and nothing happens.
            if (this.FileNameClick != null)
            {
                this.FileNameClick();
            }
        }

        /// <summary>
        /// Called by the framework when a button is clicked on the User Interface.
        /// </summary>
        protected override void OnButtonClick(string EpiBinding)
        {
            base.OnButtonClick(EpiBinding);
            // Only the log-file binding raises FileNameClick; other buttons get only the base
            // handling.
            if (EpiBinding == "ProcedureParam.LogFilename")
            {
                this.OnFileNameClick();
            }
        }

        /// <summary>
        /// adapterGetTokenList
        /// </summary>
        protected override string adapterGetTokenList(string tokenDataType)
        {
            return adapter.GetTokenList(tokenDataType);
        }

        /// <summary>
        /// adapterRunDirect
        /// </summary>
        protected override void adapterRunDirect()
        {
            RunDirect();
        }

        public void RunDirect()
        {
            // Commits edits from the bound row into the dataset so the adapter sends current
            // values.
            preSubmit();
            adapter.RunDirect();
        }

        /// <summary>
        /// adapterSubmitToAgent
        /// </summary>
        protected override void adapterSubmitToAgent(string agentID, long agentSchedNum, int agentTaskNum)
        {
			preSubmit();
            adapter.SubmitToAgent(agentID, agentSchedNum, agentTaskNum);
        }

        /// <summary>
        /// adapterGetParamsFromAgent
        /// </summary>
        protected override void adapterGetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum)
        {
            // No preSubmit here, because this call loads values rather than sending them.
            adapter.GetParamsFromAgent(agentID,agentSchedNum, agentTaskNum);
        }


        /// <summary>
        /// adapterClearDataSets
        /// </summary>
        protected override void adapterClearDataSets()
        {
            try
            {
                // Failures are shown in a message box instead of being rethrown to the framework.
                adapter.clearData();
            }
            catch (Exception ex)
            {
                Ice.Lib.ExceptionBox.Show(ex);
            }
        }

		/// <summary>
        /// preSubmit
        /// </summary>
        private void preSubmit()
        {
            TranBeginEdit();
            // Ends the edit on the view's current row, dataView[Row], pushing control values into
            // the parameter table.
            TranEndEdit(this.ReportParmsView.dataView[ReportParmsView.Row]);
        }

        /// <summary>
        /// adapterGetNewParameters
        /// </summary>
        protected override bool adapterGetNewParameters()
        {
            bool retVal = true;

            retVal = adapter.GetNewParameters();
            // An Initialize notification on the current row makes the bound controls refresh after
            // the dataset has been cleared and refilled.
            ReportParmsView.Notify(new EpiNotifyArgs(this, ReportParmsView.Row, EpiTransaction.NotifyType.Initialize));
            return retVal;

        }

        /// <summary>
        /// adapterGetParamTaskDef
        /// </summary>
        protected override void adapterGetParamTaskDef()
        {
            adapter.GetParamTaskDef();

        }

        protected override void adapterSaveProcessTask()
        {
			// Commits pending edits before saving, in the same way as running and submitting.
			preSubmit();
            adapter.SaveProcessTask();
        }
    }


}
