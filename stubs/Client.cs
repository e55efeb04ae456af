// Stand-in for the ERP client (Ice.*): its start, which loads the plug-in and launches it with a
// session, the launch, the process form with its actions, the service support, the session, the
// message strings and the exception dialog. The process service runs inside this program.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ice.UI;

namespace Ice.Core
{
    public class Session
    {
    }
}

namespace Ice.UI
{
    public enum Services { ERP }
}

namespace Ice.Lib
{
    public class ExceptionBox : Form
    {
        public static void Show(Exception ex)
        {
            using (ExceptionBox box = new ExceptionBox { Text = ex.GetType().Name, Width = 420, Height = 160 })
            {
                box.Controls.Add(new Label { Text = ex.Message, Dock = DockStyle.Fill });
                box.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom });
                box.ShowDialog();
            }
        }
    }
}

namespace Ice.Lib.ExceptionHandler
{
    public static class EpiString
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            { "invalidSender", "Invalid sender: the process must be launched with a session." },
        };

        public static string GetString(string id)
        {
            string text;
            return strings.TryGetValue(id, out text) ? text : id;
        }
    }
}

namespace Ice.Lib.Framework
{
    public interface ILaunch
    {
        object Session { get; }
    }

    public interface IProcess
    {
    }

    public static class WCFServiceSupport
    {
        public static T CreateImpl<T>(Ice.Core.Session session, string uriPath) where T : new()
        {
            return new T();
        }
    }

    public abstract class EpiBaseLaunch : ILaunch, IProcess
    {
        protected EpiProcedureTrans lTrans;
        protected EpiBaseForm lForm;

        public object Session { get; set; }

        protected abstract void InitializeLaunch();

        /// <summary>
        /// Creates the transaction and the form, loads the transaction, binds the form to its
        /// views and shows it. A failure is shown to the user, and then no form opens.
        /// </summary>
        public Form Startup()
        {
            try
            {
                InitializeLaunch();
                lTrans.TransactionLoad();
            }
            catch (Exception ex)
            {
                ExceptionBox.Show(ex);
                if (lForm != null) lForm.Dispose();
                return null;
            }
            lTrans.BindControls(lForm);
            lForm.AddActions(lTrans);
            lForm.Show();
            return lForm;
        }
    }

    public class EpiBaseForm : Form
    {
        protected void InitializeFormInfo(Services service, string formName)
        {
            Text = formName;
        }

        /// <summary>
        /// The process actions of the client's toolbar; what an action returns shows in the status bar.
        /// </summary>
        internal void AddActions(EpiProcedureTrans trans)
        {
            ToolStrip tools = new ToolStrip { Name = "tools", LayoutStyle = ToolStripLayoutStyle.Flow };
            ToolStripTextBox tokenType = new ToolStripTextBox { Name = "tokenType", Text = "Date" };
            ToolStripStatusLabel result = new ToolStripStatusLabel { Name = "result" };
            foreach (string action in new[] { "Run Direct", "Submit", "Get From Agent", "Save Process Task", "Get Task Definition", "Clear", "Token List" })
            {
                tools.Items.Add(action, null, (s, e) =>
                {
                    try { result.Text = trans.Perform(action, tokenType.Text); }
                    catch (Exception ex) { ExceptionBox.Show(ex); }
                }).Name = action;
            }
            tools.Items.Insert(tools.Items.Count - 1, tokenType);
            Controls.Add(new StatusStrip { Name = "status", Items = { result } });
            Controls.Add(tools);
        }
    }

    public static class Client
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string plugin = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Erp.UIProc.RepairJobOperHrsAndCostsProcess.dll");
            EpiBaseLaunch launch = (EpiBaseLaunch)Assembly.LoadFrom(plugin).CreateInstance("Ice.Lib.App.Launch");
            if (Array.IndexOf(args, "--no-session") < 0) launch.Session = new Ice.Core.Session();
            Form form = launch.Startup();
            if (form != null) Application.Run(form);
        }
    }
}
