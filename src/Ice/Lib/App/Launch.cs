/*
 * Builds the transaction and form for the repair operation hours and costs process when launched.
 */
namespace Ice.Lib.App
{
    public class Launch : Ice.Lib.Framework.EpiBaseLaunch
    {
        public Launch()
        {
        }

        protected override void InitializeLaunch()
        {
            // The form constructor takes this transaction, so it is created first.
            lTrans = new Erp.UI.Proc.RepairJobOperHrsAndCostsProcess.Transaction(this);
            lForm = new Erp.UI.Proc.RepairJobOperHrsAndCostsProcess.RepairJobOperHrsAndCostsForm(lTrans);
        }
    }
}
