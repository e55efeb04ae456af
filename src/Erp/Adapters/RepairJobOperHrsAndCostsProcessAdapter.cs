/*
 * Wraps the server process proxy for the client and holds the one parameter dataset that the UI
 * binds to. Each server call sends that dataset or refills it. BOConnect must run first: it takes
 * the session from a sender that implements ILaunch and creates the proxy that the other
 * server-calling methods use. GetNewParameters and GetParamsFromAgent refill the dataset, while
 * RunDirect, SubmitToAgent and SaveProcessTask send it. Each bool-returning method rethrows any
 * failure, so whenever it returns, it returns true.
 */
using System;
using System.Data;
using Ice.Lib.Framework;
using Ice.Lib.ExceptionHandler;
using Ice.Core;
using Infragistics.Win.UltraWinGrid;
using Ice.UI;
using Erp.Proxy.Proc;
using Erp.Proc;

namespace Erp.Adapters
{
   public class RepairJobOperHrsAndCostsProcessAdapter
    {
      /// <summary>
      /// Stays null until BOConnect succeeds, so every method that calls the server needs BOConnect
      /// to have run first.
      /// </summary>
      private Erp.Proxy.Proc.RepairJobOperHrsAndCostsImpl processBO;
            /// <summary>
            /// Created once in the constructor and kept for the adapter's life. Callers bind to it
            /// through ReportData, so methods clear and merge into this instance rather than
            /// replacing it.
            /// </summary>
            private Erp.Proc.RepairJobOperHrsAndCostsDataSet processData;

      private object sender;
      /// <summary>
      /// Set only after the proxy is assigned, which lets BOConnect skip repeat calls.
      /// </summary>
      private bool isConnected;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="Sender"></param>
      public RepairJobOperHrsAndCostsProcessAdapter(object Sender)
      {
         processData = new Erp.Proc.RepairJobOperHrsAndCostsDataSet();
         sender = Sender;
         isConnected = false;
      }

      /// <summary>
      /// ReportData
      /// </summary>
		public Erp.Proc.RepairJobOperHrsAndCostsDataSet ReportData
      {
         get
         {
            return processData;
         }
      }

      /// <summary>
      /// object sender
      /// </summary>
      public object Sender
      {
         get
         {
            return sender;
         }
      }

      /// <summary>
      /// Clear the dataset
      /// </summary>
      public void clearData()
      {
         processData.Clear();
      }

      /// <summary>
      /// SaveProcessTask
      /// </summary>
      public bool SaveProcessTask()
      {
         bool status = true;
         try
         {
             // The literal passed here is the same one SubmitToAgent passes with its dataset.
             processBO.SaveProcessTask("Erp.UIProc.RepairJobOperHrsAndCostsProcess", processData);
         }
         catch
         {
            status = false;
            throw;
         }
         return status;
      }

       /// <summary>
       /// GetParamTaskDef
       /// </summary>
      public bool GetParamTaskDef()
      {
         bool status = true;
         try
         {
			 processBO.GetParamTaskDef(processData);
         }
         catch
         {
            status = false;
            throw;
         }
         return status;

      }
      
      /// <summary>
      /// Connect to BO service.
      /// </summary>
      public bool BOConnect()
      {
         // This early return stops a second call from creating another proxy.
         if (isConnected == true)
         {
            return true;
         }
         bool status = true;
         try
         {
            // Looking up ILaunch by name guards the casts below. A sender that is null, lacks the
            // interface or has no session falls to the else branch and throws.
            if (sender != null &&
                sender.GetType().GetInterface("ILaunch") != null &&
                ((ILaunch)sender).Session != null)
            {
               Ice.Core.Session ses = (Ice.Core.Session)((ILaunch)sender).Session;

               processBO = Ice.Lib.Framework.WCFServiceSupport.CreateImpl<Erp.Proxy.Proc.RepairJobOperHrsAndCostsImpl>(ses, Erp.Proxy.Proc.RepairJobOperHrsAndCostsImpl.UriPath);
                

            }
            else
            {
               throw (new ApplicationException(EpiString.GetString("invalidSender")));
            }
            // Reached only after the proxy is created, so a failed connect leaves this false and a
            // later call tries again.
            isConnected = true;
         }
         catch (Exception ex)
         {
            status = false;
            throw ex;
         }
         return status;
      }

      /// <summary>
      /// GetNewParameters
      /// </summary>
      public bool GetNewParameters()
      {
		 Erp.Proc.RepairJobOperHrsAndCostsDataSet tmpData;

         bool status = true;
         try
         {
            // Clearing first drops rows left from earlier loads. The Merge with preserveChanges
            // false and MissingSchemaAction.Ignore then copies the server rows into the existing
            // tables and drops any tables or columns the local schema lacks.
            processData.Clear();
            tmpData = processBO.GetNewParameters();
            processData.Merge(tmpData, false, MissingSchemaAction.Ignore); 
         }
         catch
         {
            status = false;
            throw;
         }
         return status;
      }

      /// <summary>
      /// GetParamsFromAgent
      /// </summary>
      /// <param name="agentID"></param>
      /// <param name="agentSchedNum"></param>
      /// <param name="agentTaskNum"></param>
      public bool GetParamsFromAgent(string agentID, long agentSchedNum, int agentTaskNum)
      {
		 Erp.Proc.RepairJobOperHrsAndCostsDataSet tmpData;

         bool status = true;
         try
         {
            tmpData = processBO.GetParamsFromAgent(agentID, agentSchedNum, agentTaskNum);

            // The agent's values replace the dataset only when it already holds at least one
            // parameter row. If the parameter table is empty, the fetched data is discarded and
            // the dataset stays unchanged.
            if (processData.RepairJobOperHrsAndCostsParam.Count > 0)
            {
               processData.Clear();
               processData.Merge(tmpData, false, MissingSchemaAction.Ignore);
            }
         }
         catch
         {
            status = false;
            throw;
         }
         return status;
      }
      
      /// <summary>
      /// GetTokenList
      /// </summary>
      /// <param name="tokenDataType"></param>
      public string GetTokenList(string tokenDataType)
      {
         string retVal = "";
         try
         {
            retVal = processBO.GetTokenList(tokenDataType);
         }
         catch
         {
            throw;
         }
         return retVal;
      }


      /// <summary>
      /// RunDirect
      /// </summary>
      public bool RunDirect()
      {
         bool status = true;
         try
         {
             // Sends the dataset as it stands; Transaction.RunDirect commits pending row edits
             // through preSubmit before calling this.
             processBO.RunDirect(processData);
         }
         catch
         {
            status = false;
            throw;
         }
         return status;
      }

      /// <summary>
      /// SubmitToAgent
      /// </summary>
      /// <param name="agentID"></param>
      /// <param name="agentSchedNum"></param>
      /// <param name="agentTaskNum"></param>
      public bool SubmitToAgent(string agentID, long agentSchedNum, int agentTaskNum)
      {
         bool status = true;
         try
         {
               processBO.SubmitToAgent(processData, agentID, agentSchedNum, agentTaskNum, "Erp.UIProc.RepairJobOperHrsAndCostsProcess");
         }
         catch
         {
            status = false;
            throw;
         }
         return status;
      }
      
   }
}
