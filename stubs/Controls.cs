// Stand-ins for the ERP client's Epi controls, over the Windows Forms ones, and for the
// Infragistics types that the panel sets, which only hold what is set.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win
{
    public class Appearance
    {
    }

    public enum DefaultableBoolean { Default, True, False }

    public enum AutoCompleteMode { None, Suggest }

    public enum UIElementBorderStyle { Default, None, Etched }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraComboStyle { DropDown, DropDownList }

    public class UltraGridOverride
    {
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
    }

    public class UltraGridBand
    {
        /// <summary>
        /// This stub ignores the key and parent index, whereas an Infragistics band keeps its Key.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
        }

        public bool ColHeadersVisible { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    public class UltraGridLayout
    {
        public List<UltraGridBand> BandsSerializer { get; } = new List<UltraGridBand>();
        public UIElementBorderStyle BorderStyle { get; set; }
    }
}

namespace Ice.Lib.Framework
{
    public class EpiBasePanel : UserControl
    {
    }

    public class EpiGroupBox : GroupBox, ISupportInitialize
    {
        public string EpiGuid { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EpiLabel : Label
    {
        public string EpiGuid { get; set; }
        public Infragistics.Win.Appearance Appearance { get; set; }
    }

    public class EpiButton : Button
    {
        public string EpiGuid { get; set; }
        public string EpiBinding { get; set; }
        public string DBColumn { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    public class EpiTextBox : TextBox, ISupportInitialize
    {
        public string EpiGuid { get; set; }
        public string EpiBinding { get; set; }
        public string DBColumn { get; set; }
        public string EpiLabel { get; set; }
        public Infragistics.Win.Appearance Appearance { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EpiUltraCombo : ComboBox, ISupportInitialize
    {
        public EpiUltraCombo()
        {
            // DropDownStyle and AutoCompleteMode below only store what is set, so this box always
            // stays a drop-down list; an Infragistics UltraCombo set to DropDown lets the user
            // type.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public string EpiGuid { get; set; }
        public string EpiBinding { get; set; }
        public string DBColumn { get; set; }
        public string EpiLabel { get; set; }
        public bool RetrieveOnActivate { get; set; }
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public new UltraComboStyle DropDownStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
