using Ice;
using Ice.Lib.Framework;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace Erp.UI.Proc.RepairJobOperHrsAndCostsProcess
{
    /// <summary>
    /// Lets the user enter labor hours and costs for all of the selected 
    /// Repair Operations in random order that system will process
    /// in the same manner a Monitor would have if the labor had been
    /// reported first.
    /// </summary>
    public partial class RepairJobOperHrsAndCostsForm
    {

        public RepairJobOperHrsAndCostsForm(Ice.Lib.Framework.EpiTransaction epiTransaction)
        {
            // Runs before InitializeFormInfo so the form is bound to its transaction before the
            // form info is set.
            InitializeOverride(epiTransaction);
            
            // Registers the form under the ERP service with the process name
            // "RepairJobOperHrsAndCostsProcess", which must keep that exact spelling.
            InitializeFormInfo(Ice.UI.Services.ERP, "RepairJobOperHrsAndCostsProcess");

        }
        
    }
}
