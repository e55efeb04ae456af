// Stand-in for the ERP client framework's transactions and data views: a transaction loads its
// views over data tables, binds the form's Epi controls to them by EpiBinding ("View.Column"),
// passes button clicks to OnButtonClick, and a procedure transaction runs the process actions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Ice.Lib.Framework
{
    public class EpiTransaction : ILaunch
    {
        public enum NotifyType { Initialize }

        private readonly object sender;
        private readonly Dictionary<string, EpiDataView> views = new Dictionary<string, EpiDataView>();
        internal ComboBox ScheduleBox;

        public EpiTransaction(object sender)
        {
            this.sender = sender;
        }

        public object Session
        {
            get { return sender is ILaunch ? ((ILaunch)sender).Session : null; }
        }

        public virtual void TransactionLoad()
        {
        }

        protected void PreTransactionLoad(object sender)
        {
        }

        protected void loadEpiDataView(EpiDataView view, string viewName, DataTable table, bool isChild)
        {
            view.dataView = new DataView(table);
            views[viewName] = view;
        }

        protected virtual void OnButtonClick(string EpiBinding)
        {
        }

        /// <summary>
        /// Writes what the bound controls hold into their rows, typed values not yet validated too.
        /// All are read before any is written, as a write shows the row anew in the controls.
        /// </summary>
        protected void TranBeginEdit()
        {
            foreach (EpiDataView view in views.Values)
            {
                if (view.Row < 0) continue;
                DataRowView row = view.dataView[view.Row];
                List<object> values = view.Bindings.ConvertAll(b => TypeDescriptor.GetProperties(b.Control)[b.PropertyName].GetValue(b.Control));
                for (int i = 0; i < values.Count; i++) row[view.Bindings[i].BindingMemberInfo.BindingField] = values[i] ?? DBNull.Value;
            }
        }

        protected void TranEndEdit(DataRowView row)
        {
            row.EndEdit();
        }

        /// <summary>
        /// Binds each control whose EpiBinding names a loaded view: a button passes its clicks on,
        /// a combo box its value and any other control its text. A combo box bound to a schedule
        /// lists the agent's schedules.
        /// </summary>
        internal void BindControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                BindControls(control);
                var property = control.GetType().GetProperty("EpiBinding");
                string epiBinding = property == null ? null : (string)property.GetValue(control);
                string[] parts = (epiBinding ?? "").Split('.');
                if (parts.Length != 2 || !views.ContainsKey(parts[0])) continue;
                EpiDataView view = views[parts[0]];
                if (control is Button)
                {
                    control.Click += (s, e) => OnButtonClick(epiBinding);
                    continue;
                }
                ComboBox combo = control as ComboBox;
                if (combo != null && parts[1] == "AgentSchedNum")
                {
                    combo.DisplayMember = "Value";
                    combo.ValueMember = "Key";
                    combo.DataSource = Erp.Proxy.Proc.RepairJobOperHrsAndCostsImpl.AgentSchedules;
                    ScheduleBox = combo;
                }
                view.Bindings.Add(control.DataBindings.Add(combo != null ? "SelectedValue" : "Text", view.dataView, parts[1]));
            }
        }
    }

    public abstract class EpiProcedureTrans : EpiTransaction
    {
        public const string AgentID = "SystemTaskAgent";

        public EpiDataView ReportParmsView = new EpiDataView();

        protected EpiProcedureTrans(object sender)
            : base(sender)
        {
        }

        public bool GetNewParameters()
        {
            return adapterGetNewParameters();
        }

        protected abstract string adapterGetTokenList(string tokenDataType);
        protected abstract void adapterRunDirect();
        protected abstract void adapterSubmitToAgent(string agentID, long agentSchedNum, int agentTaskNum);
        protected abstract void adapterGetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum);
        protected abstract void adapterClearDataSets();
        protected abstract bool adapterGetNewParameters();
        protected abstract void adapterGetParamTaskDef();
        protected abstract void adapterSaveProcessTask();

        /// <summary>
        /// Runs one of the client's process actions. The agent's actions take the schedule chosen
        /// on screen and task 0.
        /// </summary>
        internal string Perform(string action, string tokenDataType)
        {
            long schedule = Convert.ToInt64(ScheduleBox.SelectedValue);
            switch (action)
            {
                case "Run Direct": adapterRunDirect(); break;
                case "Submit": adapterSubmitToAgent(AgentID, schedule, 0); break;
                case "Get From Agent": adapterGetParamsFromAgent(AgentID, schedule, 0); break;
                case "Save Process Task": adapterSaveProcessTask(); break;
                case "Get Task Definition": adapterGetParamTaskDef(); break;
                case "Clear": adapterClearDataSets(); GetNewParameters(); break;
                case "Token List": return adapterGetTokenList(tokenDataType);
            }
            return action + ": done";
        }
    }

    public class EpiDataView
    {
        public DataView dataView;
        internal readonly List<Binding> Bindings = new List<Binding>();

        public int Row
        {
            get { return dataView.Count > 0 ? 0 : -1; }
        }

        /// <summary>
        /// Shows the view's row anew in the bound controls.
        /// </summary>
        public void Notify(EpiNotifyArgs args)
        {
            foreach (Binding binding in Bindings) binding.ReadValue();
        }
    }

    public class EpiNotifyArgs
    {
        public EpiNotifyArgs(object sender, int row, EpiTransaction.NotifyType notifyType)
        {
        }
    }
}
