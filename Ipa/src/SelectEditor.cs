/*
 * Property grid editor that edits a value in the shared GlobalData.AkSel dialog, shown modally.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ipa
{
    public class SelectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service no dialog appears and the value passes through unchanged.
            // The dialog is seeded with the current value as text, so value must not be null, and
            // saving is switched off. Only an OK result replaces the value with the dialog's
            // SelectValue.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                GlobalData.AkSel.SelectValue = value.ToString();
                GlobalData.AkSel.InitPosToGraph();
                GlobalData.AkSel.LoadDataByProperty();
                GlobalData.AkSel.SaveEnabled = false;
                edSvc.ShowDialog(GlobalData.AkSel);
                if (GlobalData.AkSel.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    value = GlobalData.AkSel.SelectValue;
                }
            }
            return base.EditValue(context, provider, value);
        }
    }
}
