/*
 * Property-grid editor for DateTime values that opens a single-date MonthCalendar through the
 * Windows Forms editor service and returns the picked date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ipa
{
  internal class DateTimeEditor : System.Drawing.Design.UITypeEditor
  {
    IWindowsFormsEditorService m_editorService;
    MonthCalendar m_calendar;
    /// <summary>
    /// Set by the DateSelected handler and reset before each drop-down, so closing the calendar
    /// without picking keeps the old value.
    /// </summary>
    bool m_picked;

    public DateTimeEditor()
    {
      this.m_calendar = new MonthCalendar();
      this.m_calendar.MaxSelectionCount = 1;
      this.m_calendar.DateSelected += new DateRangeEventHandler(m_calendar_DateSelected);
    }

    void m_calendar_DateSelected(object sender, DateRangeEventArgs e)
    {
      this.m_picked = true;
      // Selecting a date closes the drop-down, which lets DropDownControl in EditValue return.
      this.m_editorService.CloseDropDown();
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        // The service is fetched anew on each edit. Without a provider, the field keeps any
        // service from an earlier call.
        if (provider != null)
            this.m_editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

        if (this.m_editorService != null)
        {
            // A null value, or one before the calendar's first date, starts the calendar on today.
            if (value != null && (DateTime)value >= this.m_calendar.MinDate)
                this.m_calendar.SetDate((DateTime)value);
            else
                this.m_calendar.SetDate(DateTime.Today);
            this.m_picked = false;
            this.m_editorService.DropDownControl(this.m_calendar);
            if (this.m_picked)
                value = this.m_calendar.SelectionStart;
        }
        // Without a picked date the incoming value is returned unchanged.
        return value;
    }

    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
        return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }
  }
}
