/*
 * Tests the repair job process screen end to end: Start launches the form as the client does, Find
 * and Act reach its controls and toolbar actions by name, and the checks look at the screen and at
 * the service's static AgentTasks and SavedTask. Those statics live for the whole test run, so
 * tests that depend on them set or clear them first. Actions that fail show a modal ExceptionBox,
 * which CloseDialog captures and closes. The last test drives the adapter directly, without a
 * form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Erp.Adapters;
using Erp.Proxy.Proc;
using Ice.Lib.ExceptionHandler;
using Xunit;

public class ProcessTests
{
    private const string ProcessID = "Erp.UIProc.RepairJobOperHrsAndCostsProcess";

    /// <summary>
    /// Startup catches any failure while loading, shows it in an ExceptionBox and returns null;
    /// otherwise it returns a form that is already shown.
    /// </summary>
    private static Form Start(bool withSession = true)
    {
        var launch = new Ice.Lib.App.Launch();
        if (withSession) launch.Session = new Ice.Core.Session();
        return launch.Startup();
    }

    /// <summary>
    /// Searches nested controls too and takes the first match. No match throws
    /// IndexOutOfRangeException, and a match of another type gives null.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : class
    {
        return form.Controls.Find(name, true)[0] as T;
    }

    /// <summary>
    /// AddActions names each toolbar item after its action, so this runs Perform. Its result goes
    /// to the status label, and any exception goes to an ExceptionBox.
    /// </summary>
    private static void Act(Form form, string action)
    {
        Find<ToolStrip>(form, "tools").Items[action].PerformClick();
    }

    private static string LogFile(Form form)
    {
        return Find<TextBox>(form, "txtLogFile").Text;
    }

    /// <summary>
    /// Setting Text alone does not validate the box, so a binding with the default OnValidation
    /// mode has not yet written the value into the row.
    /// </summary>
    private static void TypeLogFile(Form form, string logFile)
    {
        Find<TextBox>(form, "txtLogFile").Text = logFile;
    }

    // Runs what opens a modal dialog and closes the dialog; returns its title and texts, or null.
    private static string CloseDialog(Action open)
    {
        // A WinForms Timer ticks only while messages are pumped, which the modal ShowDialog loop
        // inside open() does. If open() shows no modal form, open() returns, the timer is disposed
        // and shown stays null.
        string shown = null;
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                // For an ExceptionBox this gives the exception type name, then the message label,
                // then "OK", one per line.
                shown = dialog.Text + "\n" + string.Join("\n", dialog.Controls.Cast<Control>().Select(c => c.Text));
                dialog.Close();
            };
            timer.Start();
            open();
        }
        return shown;
    }

    [Fact]
    public void OpenScreen_ShowsServerDefaultsAndAgentSchedules()
    {
        using (Form form = Start())
        {
            Assert.Equal("Log File", Find<Button>(form, "btnPath").Text);
            // The default comes from the service's GetNewParameters, and the schedule box is
            // filled from AgentSchedules, whose first entry is key 0, "Now".
            Assert.Equal("RepairJobOperHrsAndCosts.log", LogFile(form));
            var schedule = Find<ComboBox>(form, "cboSchedule");
            Assert.Equal("Now", schedule.Text);
            Assert.Equal(RepairJobOperHrsAndCostsImpl.AgentSchedules.Count, schedule.Items.Count);
        }
    }

    [Fact]
    public void OpenWithoutSession_ShowsInvalidSenderAndOpensNoForm()
    {
        Form form = null;
        // Startup fails here and shows its ExceptionBox modally, so it has to run inside
        // CloseDialog. EpiString returns the id itself for an unknown id, but invalidSender has a
        // text.
        string shown = CloseDialog(() => form = Start(false));
        Assert.Null(form);
        Assert.Contains(EpiString.GetString("invalidSender"), shown);
        Assert.Empty(Application.OpenForms.OfType<Ice.Lib.Framework.EpiBaseForm>());
    }

    [Fact]
    public void LogFileButton_OpensSaveDialog_CancelChangesNothing()
    {
        using (Form form = Start())
        {
            string shown = CloseDialog(() => Find<Button>(form, "btnPath").PerformClick());
            Assert.NotNull(shown);
            // The dialog ends without OK, so the handler writes nothing and the default remains.
            Assert.Equal("RepairJobOperHrsAndCosts.log", LogFile(form));
        }
    }

    [Fact]
    public void RunDirect_WritesIntoTheLogFileStillBeingTyped()
    {
        using (Form form = Start())
        {
            // GetTempFileName creates each file empty. A single line in the first file shows the
            // second run did not reuse the first name, even though the second name was only typed
            // and never validated.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            TypeLogFile(form, first);
            Act(form, "Run Direct");
            TypeLogFile(form, second);
            Act(form, "Run Direct");
            Assert.Single(File.ReadAllLines(first));
            Assert.Contains("ran", File.ReadAllText(second));
        }
    }

    [Fact]
    public void Submit_RecordsTaskUnderThisProcessAndTheChosenSchedule()
    {
        using (Form form = Start())
        {
            TypeLogFile(form, "submitted.log");
            // AgentSchedules keys are long, so 2L selects "Daily". Perform always uses task 0, so
            // the key becomes "SystemTaskAgent/2/0".
            Find<ComboBox>(form, "cboSchedule").SelectedValue = 2L;
            Act(form, "Submit");
            // AgentTasks is static, so this entry outlives the test, and a later Submit with the
            // same key overwrites it.
            ProcessTask task = RepairJobOperHrsAndCostsImpl.AgentTasks["SystemTaskAgent/2/0"];
            Assert.Equal(ProcessID, task.ProcessID);
            Assert.Equal("submitted.log", task.Parameters.RepairJobOperHrsAndCostsParam.Rows[0]["LogFilename"]);
            Assert.Equal(2L, task.Parameters.RepairJobOperHrsAndCostsParam.Rows[0]["AgentSchedNum"]);
        }
    }

    [Fact]
    public void GetFromAgent_ShowsTheSubmittedTask_AndAMissingTaskIsShownAsError()
    {
        using (Form form = Start())
        {
            Find<ComboBox>(form, "cboSchedule").SelectedValue = 1L;
            TypeLogFile(form, "agent.log");
            Act(form, "Submit");
            TypeLogFile(form, "other.log");
            Act(form, "Get From Agent");
            Assert.Equal("agent.log", LogFile(form));
            // With the dictionary empty, the key "SystemTaskAgent/1/0" misses. GetParamsFromAgent
            // then throws "Agent SystemTaskAgent holds no task 0 on schedule 1.", and AddActions
            // shows it.
            RepairJobOperHrsAndCostsImpl.AgentTasks.Clear();
            Assert.Contains("holds no task", CloseDialog(() => Act(form, "Get From Agent")));
        }
    }

    [Fact]
    public void SaveProcessTask_KeepsTheParametersOnScreenUnderThisProcess()
    {
        using (Form form = Start())
        {
            TypeLogFile(form, "saved.log");
            Act(form, "Save Process Task");
            Assert.Equal(ProcessID, RepairJobOperHrsAndCostsImpl.SavedTask.ProcessID);
            Assert.Equal("saved.log", RepairJobOperHrsAndCostsImpl.SavedTask.Parameters.RepairJobOperHrsAndCostsParam.Rows[0]["LogFilename"]);
        }
    }

    [Fact]
    public void GetTaskDefinition_ShowsTheSavedTask_AndNothingSavedIsAnError()
    {
        using (Form form = Start())
        {
            // SavedTask is static and may hold a task from another test, so it is reset first to
            // reach the error path.
            RepairJobOperHrsAndCostsImpl.SavedTask = null;
            Assert.Contains("No process task", CloseDialog(() => Act(form, "Get Task Definition")));
            TypeLogFile(form, "definition.log");
            Act(form, "Save Process Task");
            TypeLogFile(form, "other.log");
            Act(form, "Get Task Definition");
            Assert.Equal("definition.log", LogFile(form));
        }
    }

    [Fact]
    public void Clear_BringsBackTheServerDefaults()
    {
        using (Form form = Start())
        {
            TypeLogFile(form, "cleared.log");
            Find<ComboBox>(form, "cboSchedule").SelectedValue = 2L;
            Act(form, "Save Process Task");
            // Clear empties the data sets and then fetches new parameters, so the defaults return.
            // SavedTask is not touched.
            Act(form, "Clear");
            Assert.Equal("RepairJobOperHrsAndCosts.log", LogFile(form));
            Assert.Equal("Now", Find<ComboBox>(form, "cboSchedule").Text);
        }
    }

    [Fact]
    public void TokenList_ShowsTheTokensOfAType_AndNoneForAnUnknownType()
    {
        using (Form form = Start())
        {
            // The token type box starts as "Date", so the first call lists the Date tokens. For an
            // unknown type GetTokenList gives "", which Perform returns as is instead of "Token
            // List: done".
            var tokenType = (ToolStripTextBox)Find<ToolStrip>(form, "tools").Items["tokenType"];
            var result = Find<StatusStrip>(form, "status").Items["result"];
            Act(form, "Token List");
            Assert.Contains("Today", result.Text);
            tokenType.Text = "NoSuchType";
            Act(form, "Token List");
            Assert.Equal("", result.Text);
        }
    }

    [Fact]
    public void AdapterGetParamsFromAgent_ReplacesParametersOnlyWhenARowIsLoaded()
    {
        // The adapter is used without a form. The submit stores the edited row under
        // "SystemTaskAgent/1/0".
        var adapter = new RepairJobOperHrsAndCostsProcessAdapter(new Ice.Lib.App.Launch { Session = new Ice.Core.Session() });
        adapter.BOConnect();
        adapter.GetNewParameters();
        adapter.ReportData.RepairJobOperHrsAndCostsParam.Rows[0]["LogFilename"] = "fetched.log";
        adapter.SubmitToAgent("SystemTaskAgent", 1, 0);
        adapter.clearData();
        adapter.GetParamsFromAgent("SystemTaskAgent", 1, 0);
        // After clearData no parameter row is loaded, and the test expects the fetch to leave the
        // table empty. Once GetNewParameters adds a row, the same fetch brings back the submitted
        // values.
        Assert.Equal(0, adapter.ReportData.RepairJobOperHrsAndCostsParam.Count);
        adapter.GetNewParameters();
        adapter.GetParamsFromAgent("SystemTaskAgent", 1, 0);
        Assert.Equal("fetched.log", adapter.ReportData.RepairJobOperHrsAndCostsParam.Rows[0]["LogFilename"]);
    }
}
