/*
 * Derives the process transaction from EpiProcedureTrans, passing the given process unchanged to
 * the base constructor.
 */
using System.Windows.Forms;
using Ice.Lib.Framework;
using System.Xml.Serialization;

namespace Erp.UI.Proc.RepairJobOperHrsAndCostsProcess
{
    public partial class Transaction : EpiProcedureTrans
    {
        public Transaction(Ice.Lib.Framework.IProcess pProcess)
            : base(pProcess)
        { }
        
    }
}
