// Stand-in for the ERP application server's Repair Job Oper Hrs And Costs process service and its
// parameter dataset. It keeps the saved process task and the agent's schedules and tasks in memory
// for the life of the program; its run writes a line into the log file that the parameters name.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Erp.Proc;

namespace Erp.Proc
{
    public class RepairJobOperHrsAndCostsDataSet : DataSet
    {
        public RepairJobOperHrsAndCostsDataSet()
        {
            Tables.Add(RepairJobOperHrsAndCostsParam);
        }

        public RepairJobOperHrsAndCostsParamDataTable RepairJobOperHrsAndCostsParam { get; } = new RepairJobOperHrsAndCostsParamDataTable();
    }

    public class RepairJobOperHrsAndCostsParamDataTable : DataTable
    {
        public RepairJobOperHrsAndCostsParamDataTable()
            : base("RepairJobOperHrsAndCostsParam")
        {
            Columns.Add("LogFilename", typeof(string));
            Columns.Add("AgentSchedNum", typeof(long));
        }

        public int Count
        {
            get { return Rows.Count; }
        }
    }
}

namespace Erp.Proxy.Proc
{
    public class ProcessTask
    {
        public ProcessTask(string processID, DataSet parameters)
        {
            ProcessID = processID;
            Parameters.Merge(parameters);
        }

        public string ProcessID { get; }
        public RepairJobOperHrsAndCostsDataSet Parameters { get; } = new RepairJobOperHrsAndCostsDataSet();
    }

    public class RepairJobOperHrsAndCostsImpl
    {
        public const string UriPath = "Erp/Proc/RepairJobOperHrsAndCosts";

        public static readonly List<KeyValuePair<long, string>> AgentSchedules = new List<KeyValuePair<long, string>>
        {
            new KeyValuePair<long, string>(0, "Now"),
            new KeyValuePair<long, string>(1, "Hourly"),
            new KeyValuePair<long, string>(2, "Daily"),
        };

        /// <summary>The agent's tasks, by "agent/schedule/task".</summary>
        public static readonly Dictionary<string, ProcessTask> AgentTasks = new Dictionary<string, ProcessTask>();

        public static ProcessTask SavedTask;

        private static readonly Dictionary<string, string> tokenLists = new Dictionary<string, string>
        {
            { "Date", "Today~Yesterday~Tomorrow~FirstDayOfMonth~LastDayOfMonth" },
            { "Character", "CurrentCompany~CurrentUser" },
        };

        public RepairJobOperHrsAndCostsDataSet GetNewParameters()
        {
            RepairJobOperHrsAndCostsDataSet parameters = new RepairJobOperHrsAndCostsDataSet();
            parameters.RepairJobOperHrsAndCostsParam.Rows.Add("RepairJobOperHrsAndCosts.log", 0L);
            return parameters;
        }

        public void RunDirect(RepairJobOperHrsAndCostsDataSet parameters)
        {
            foreach (DataRow row in parameters.RepairJobOperHrsAndCostsParam.Rows)
            {
                File.AppendAllText((string)row["LogFilename"], DateTime.Now + " Repair Job Oper Hrs And Costs ran." + Environment.NewLine);
            }
        }

        public void SubmitToAgent(RepairJobOperHrsAndCostsDataSet parameters, string agentID, long agentSchedNum, int agentTaskNum, string processID)
        {
            AgentTasks[TaskKey(agentID, agentSchedNum, agentTaskNum)] = new ProcessTask(processID, parameters);
        }

        public RepairJobOperHrsAndCostsDataSet GetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum)
        {
            ProcessTask task;
            if (!AgentTasks.TryGetValue(TaskKey(agentID, agentSchedNum, agentTaskNum), out task))
            {
                throw new ApplicationException("Agent " + agentID + " holds no task " + agentTaskNum + " on schedule " + agentSchedNum + ".");
            }
            RepairJobOperHrsAndCostsDataSet parameters = new RepairJobOperHrsAndCostsDataSet();
            parameters.Merge(task.Parameters);
            return parameters;
        }

        private static string TaskKey(string agentID, long agentSchedNum, int agentTaskNum)
        {
            return agentID + "/" + agentSchedNum + "/" + agentTaskNum;
        }

        public void SaveProcessTask(string processID, RepairJobOperHrsAndCostsDataSet parameters)
        {
            SavedTask = new ProcessTask(processID, parameters);
        }

        public void GetParamTaskDef(RepairJobOperHrsAndCostsDataSet parameters)
        {
            if (SavedTask == null)
            {
                throw new ApplicationException("No process task is saved.");
            }
            parameters.Clear();
            parameters.Merge(SavedTask.Parameters);
        }

        public string GetTokenList(string tokenDataType)
        {
            string tokens;
            return tokenLists.TryGetValue(tokenDataType, out tokens) ? tokens : "";
        }
    }
}
