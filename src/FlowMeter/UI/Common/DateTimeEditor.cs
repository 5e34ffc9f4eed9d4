using System;
using System.Globalization;
using System.Windows.Forms;

namespace FlowMeter.UI.Common
{
    /// <summary>
    /// Date and time editor of a datetime register. Text is the date in the register's format,
    /// short date and long time, which RegisterValue parses when it writes the value back.
    /// </summary>
    public class DateTimeEditor : DateTimePicker
    {
        public DateTimeEditor()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
        }

        /// <summary>
        /// The shown date as the register text.
        /// </summary>
        public override string Text
        {
            get { return Value.ToShortDateString() + " " + Value.ToLongTimeString(); }
            set { base.Text = value; }
        }

        /// <summary>
        /// Shows the date, kept within the range the editor accepts.
        /// </summary>
        public void SetDateTime(DateTime dateTime)
        {
            if (dateTime < MinDate)
                dateTime = MinDate;
            if (dateTime > MaxDate)
                dateTime = MaxDate;
            Value = dateTime;
        }

        /// <summary>
        /// A changed date is also a changed text, so the tables see the edit.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            OnTextChanged(EventArgs.Empty);
        }
    }
}
