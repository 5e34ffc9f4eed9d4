/*
 * Builds a two-column table of labels and edit controls for a set of register rows. It fills them
 * from device reads, marks fields the user has edited, and writes changed values back to the
 * device. Generate must run first, because it creates the table and assigns each row's Control and
 * Label. A read then calls PrepareForReadAll, SetValueForAllControls for each register, and
 * FinishAllReading. The lockChanges flag stops change marking while values are loaded or saved.
 * The shared allDeviceRegisters list is both the reference for detecting edits and the place where
 * saved values are stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORVIMEX.FlowMeter.Entities;
using FlowMeterTool.Forms.Settings.UIControls;
using FlowMeter.Entities;
using DORVIMEX.FlowMeter.Devices;
using FlowMeter.UI.Common;
using Dorvimex.Globalization.Languages;

namespace FlowMeterTool.UI.Controls
{
    public class UIParameterGenerator2
    {
        Control parent;
        TableLayoutPanel table;
        public TableLayoutPanel Table
        {
            get
            {
                return table;
            }
        }
        protected RowItem2[] rowItems;
        public RowItem2[] RowItems
        {
            get { return rowItems; }
            set { rowItems = value; }
        }

        /// <summary>
        /// Register list passed in by the caller. Edits are compared against its values and saves
        /// write into it, so after a successful save the new text counts as unchanged.
        /// </summary>
        List<RegisterValue> allDeviceRegisters;

        FmToolApp fmToolApp;

        bool lockChanges = false;

        /// <summary>
        /// Set by PrepareForReadAll, which must run before SetValueForRegister or ClearBackColor
        /// paint with it.
        /// </summary>
        Color bcolor;

        Color changeColor = Color.FromArgb(255, 255, 220, 220);

        Color DisabledColor = Color.Gainsboro;

        bool isLoaded = false;
        public bool IsLoaded
        {
            get { return isLoaded; }
            set { isLoaded = value; }
        }

        Font font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);

        Color defaultBackColor = Color.WhiteSmoke;

        /// <summary>
        /// Background given by PrepareForReadAll to every field before it has been read.
        /// </summary>
        Color defaultBackColorNoRead = Color.FromArgb(255,191, 226, 242);
        
        public UIParameterGenerator2(FmToolApp fmToolApp, Control parent, List<DORVIMEX.FlowMeter.Entities.RegisterValue> registers)
        {
            this.fmToolApp = fmToolApp;
            this.parent = parent;
            this.allDeviceRegisters = registers;
        }

        private Size size = new Size(600, 500);

        public Size Size
        {
            get { return size; }
            set { size = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// Stores the address as a ushort tag, which c_TextChanged converts back to find the
        /// register.
        /// </summary>
        private void SetControlTag(Control c, ushort address)
        {
            c.Tag = address;
            c.TextChanged += new EventHandler(c_TextChanged);
            if (Program.IsVistaAndNew)
            {
                c.BackColor = defaultBackColor;
            }
        }

        void c_TextChanged(object sender, EventArgs e)
        {
            if (!lockChanges)
            {
                Control c = (Control)sender;
                ushort address = 0;
                // A tag with an 'x' after its first character, such as "0x202", is parsed as hex
                // after the two-character prefix. A ushort tag gives decimal text, e.g. 514, and
                // is converted directly.
                if (c.Tag.ToString().IndexOf('x') > 0)
                    address = Convert.ToUInt16(c.Tag.ToString().Substring(2), 16);
                else
                    address = Convert.ToUInt16(c.Tag);
                RegisterValue r = allDeviceRegisters.Find(rr => rr.Address == address);
                if (r != null)
                {
                    bool isChanged = false;
                    // Text is compared with the stored register value, e.g. stored "10" and typed
                    // "12" marks the field; typing "10" again restores the normal color.
                    isChanged = c.Text != r.Value;
                    if (isChanged) c.BackColor = changeColor;
                    else
                        if (Program.IsVistaAndNew)
                            c.BackColor = defaultBackColor;
                        else
                            c.BackColor = SystemColors.Window;
                }
            }
        }

        protected void SetBackgroundForAllChildren(Control parent, Color color)
        {
            foreach (Control c in parent.Controls)
            {
                // Labels keep their own color; only edit controls are repainted.
                if (!(c is Label))
                    c.BackColor = color;
            }
        }

        private void ClearChangedBackground(bool isReaded)
        {
            Color color =  (Program.IsVistaAndNew) ? defaultBackColor : SystemColors.Window;
            // A field not yet read always gets the no-read color, whatever the OS.
            if (!isReaded) color = defaultBackColorNoRead;
            SetBackgroundForAllChildren(table, color);

        }

        public void UpdateLabelForAllControls()
        {
            foreach (RowItem2 row in rowItems)
            {
                // Hidden rows have no label. Rows without an address keep their current label.
                if (!row.IsVisible) continue;
                // Registers.None (0xffff) marks a row without a register address.
                global::Entities.Registers address = global::Entities.Registers.None;
                RegisterValue r = null;
                if (row.IsFromAddress)
                {
                    address = row.Address;
                    r = allDeviceRegisters.Find(rr => rr.Address == (UInt16)address);
                    if (r == null)
                        throw new Exception("Register not found. Address:" + address.ToString("X"));
                    // Register 0x202 is labelled with the device volume unit on an iSonic4000.
                    if ((UInt16)address == 0x202 && fmToolApp.IsiSonic4000)
                    {
                        iSonic4000 iSonicDevice = fmToolApp.Device as iSonic4000;
                        // The label combines the translated register name with the device volume
                        // unit, as "name [unit]".
                        row.Label.Text = string.Format("{0} [{1}]", Language.Instance.Get(address.ToString()), iSonicDevice.Units.VolumeUnitCode);
                    }
                    else
                        row.Label.Text = GetLabelText(r, row);


                }
            }
        }

        public void Generate(params RowItem2[] _rowItems)
        {
            rowItems = _rowItems;

            table = new TableLayoutPanel();
            table.SuspendLayout();
            table.Parent = this.parent;
            table.BackColor = Color.Transparent;
            this.parent.Controls.Add(table);

            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.Font = font;
            table.Location = new Point(22, 21);
            table.TabIndex = 1;
            int ir = 0;
            // One row more than the items. Only visible rows advance the row index ir, so hidden
            // rows leave no gap in the table.
            table.RowCount = rowItems.Length + 1;
            foreach (RowItem2 row in rowItems)
            {
                if (!row.IsVisible) continue;
                global::Entities.Registers address = global::Entities.Registers.None;
                RegisterValue r = null;
                if (row.IsFromAddress)
                {
                    address = row.Address;
                    r = allDeviceRegisters.Find(rr => rr.Address == (UInt16)address);
                    if (r == null)
                        throw new Exception("Register not found. Address:" + address.ToString("X"));
                }

                Label l = new Label();
                if (row.IsFromAddress)
                {
                    l.Text = GetLabelText(r,row);
                }
                l.AutoSize = true;
                l.Dock = DockStyle.Fill;
                l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                table.Controls.Add(l, 0, ir);

                Control control = CreateControlForAddress(row);
                if (row.IsFromAddress)
                    SetControlTag(control, (UInt16)address);
                row.Control = control;
                row.Label = l;
                table.Controls.Add(control, 1, ir);
                ir++;
            }

            // Adds as many row styles as RowCount.
            for (int i = 0; i <= rowItems.Length; i++)
            {
                table.RowStyles.Add(new RowStyle());
            }

            // Layout runs before the height is measured, so the last control's Bottom is current.
            table.ResumeLayout(false);
            table.PerformLayout();

            table.Width = size.Width;
            if (table.Controls.Count > 0)
            {
                // The last control added is the edit control of the last visible row, and the
                // table ends 5 pixels below it.
                var lastControl = table.Controls[table.Controls.Count - 1];
                table.Height = lastControl.Bottom + 5;
            }

            if (this.parent is GroupBox)
            {
                // A group box parent grows to the table height plus 30.
                parent.Height = table.Height + 30;
            }

        }

        string GetLabelText(RegisterValue r, RowItem2 row)
        {
            // The register name is used unless the row has a language key. For an iSonic4000,
            // flow, volume and length labels have "User Units" replaced by the device's unit code
            // for that kind.
            string val = r.Name;
            if (!string.IsNullOrEmpty(row.LanguageKey))
            {
                val = Language.Instance.Get(row.LanguageKey);
            }

            if (fmToolApp.IsiSonic4000 && (r.UnitType == "flow" || r.UnitType == "volume" || r.UnitType == "len"))
            {
                val = val.Replace("User Units", string.Format("{0}", GetUnitLabel(r.UnitType)));
            }
            return val;
        }

        string GetUnitLabel(string unitType)
        {
            iSonic4000 iSonicDevice = fmToolApp.Device as iSonic4000;
            switch (unitType)
            {
                case "len": return iSonicDevice.Units.LengthUnitsCode;
                case "flow": return iSonicDevice.Units.FlowRateUnitCode;
                case "volume": return iSonicDevice.Units.VolumeUnitCode;
            }
            // Reached only for unit types other than the three handled above.
            return string.Empty;
        }
        
        private void SetComboBoxConfigureValue(ComboBox cb, RegisterValue r)
        {
            if (r != null)
            {
                cb.DisplayMember = "Text";
                cb.ValueMember = "Text";
                // Display and value members are both the text, so SetValueForRegister can select
                // an entry by the register's text value.
                cb.DataSource = fmToolApp.EnumText.GetAllTexts(r.EnumTextId);
            }
        }


        /// <summary>
        /// Rows without an address get a TextBox, grey and read-only if the row is read-only. Enum
        /// registers get a drop-down list, disabled if read-only. Writable numeric registers get a
        /// NumericUpDown, and writable datetime registers get a DateTimeEditor. Any other case gets
        /// a TextBox with the value, e.g. a read-only uint16 register shows in a read-only TextBox.
        /// </summary>
        private Control CreateControlForAddress(RowItem2 rowItem)
        {
            Control res = null;
            if (!rowItem.IsFromAddress)
            {
                TextBox textBox = new TextBox();
                if (rowItem.IsReadOnly)
                {
                    textBox.ReadOnly = true;
                    textBox.BackColor = DisabledColor;
                }
                res = textBox;
            }
            else
            {
                RegisterValue registerValue = allDeviceRegisters.Find(rr => rr.Address == (UInt16)rowItem.Address);
                if (registerValue.EnumTextId > 0)
                {
                    var cb = new ExComboBox();
                    cb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cb.FormattingEnabled = true;
                    cb.DrawMode = DrawMode.OwnerDrawFixed;
                    SetComboBoxConfigureValue(cb, registerValue);
                    if (registerValue.IsReadOnly || rowItem.IsReadOnly)
                        cb.Enabled = false;
                    res = cb;
                }
                else
                    if (((registerValue.Type == "uint16") || (registerValue.Type == "sint16") || (registerValue.Type == "uint32") || (registerValue.Type == "uint64") || (registerValue.Type == "float32")) && !registerValue.IsReadOnly && !rowItem.IsReadOnly)
                    {
                        NumericUpDown nup = new NumericUpDown();
                        // The widest range is set before Value, so no register value falls outside
                        // the bounds that NumericUpDown enforces.
                        nup.Minimum = decimal.MinValue;

                        nup.Maximum = decimal.MaxValue;
                        
                        nup.Value = Convert.ToDecimal(registerValue.Value);

                        if (registerValue.Type == "float32")
                        {
                            // A negative DecimalPlaces gives 5 decimal places for float32 values.
                            if (registerValue.DecimalPlaces >= 0)
                                nup.DecimalPlaces = registerValue.DecimalPlaces;
                            else
                                nup.DecimalPlaces = 5;
                        }
                        else
                            nup.DecimalPlaces = 0;
                        res = nup;
                    }
                    else
                        if (registerValue.Type == "datetime" && (!registerValue.IsReadOnly && !rowItem.IsReadOnly))
                        {
                            DateTimeEditor dte = new DateTimeEditor();
                            dte.SetDateTime(registerValue.GetValueAsDateTime());
                            res = dte;
                        }
                        else
                        {
                            TextBox textBox = new TextBox();
                            textBox.Text = registerValue.Value;
                            if (registerValue.IsReadOnly || rowItem.IsReadOnly)
                            {
                                textBox.ReadOnly = true;
                            }
                            res = textBox;
                        }
            }
            res.Dock = DockStyle.Fill;
            return res;
        }

        protected UInt16 ConvertToInt16(string text)
        {
            // Skips a two-character prefix and parses the rest as hex, e.g. "0x1A" gives 26.
            return Convert.ToUInt16(text.Substring(2), 16);		
        }
        #region Read All
        /// <summary>
        /// Paints every field with the no-read color so unfilled fields stand out; each successful
        /// SetValueForRegister then repaints its field with bcolor.
        /// </summary>
        public void PrepareForReadAll()
        {
            parent.Cursor = Cursors.WaitCursor;
            lockChanges = true;
            ClearChangedBackground(false);
            bcolor=(Program.IsVistaAndNew) ? defaultBackColor : SystemColors.Window;
        }

        public void SetValueForAllControls(RegisterValue r)
        {
            foreach (RowItem2 row in rowItems)
            {
                // Rows without an address, and rows flagged invisible when the table was
                // generated, which have no control, never take a device value.
                if (row.Address == global::Entities.Registers.None || row.Control == null)
                    continue;
                // Matches on the numeric address, and every row with that address is updated.
                if (r.Address == (UInt16)row.Address)
                {
                    SetValueForRegister(row, r);
                }
            }
        }

        public void ClearBackColor(RowItem2 rowItem)
        {
            if (rowItem.IsReadOnly) rowItem.Control.BackColor = DisabledColor;
            else
                rowItem.Control.BackColor = bcolor;
        }

        public void SetValueForRegister(RowItem2 rowItem, RegisterValue r)
        {
            Control c = rowItem.Control;
            // A register read with an error is painted red and its field keeps its old content.
            if (!r.IsError)
            {
                c.BackColor = bcolor;
                if (c is TextBox || c is NumericUpDown)
                {
                    if (c is NumericUpDown)
                    {
                        ((NumericUpDown)c).Value = Convert.ToDecimal(r.GetValueAsFloat());
                    }

                    else
                        c.Text = r.Value;

                    // Read-only fields go grey again after the reset to bcolor above.
                    if (r.IsReadOnly || rowItem.IsReadOnly)
                        c.BackColor = DisabledColor;
                }
                if (c is System.Windows.Forms.ComboBox)
                {
                    ComboBox cb = (ComboBox)c;
                    // Selects the enum entry whose text equals the register value.
                    cb.SelectedValue = r.Value;
                }
                if (c is DateTimeEditor)
                {
                    DateTimeEditor dte = (DateTimeEditor)c;
                    dte.SetDateTime(r.GetValueAsDateTime());
                }
            }
            else
            {
                c.BackColor = Color.Red;
            }
        }


        /// <summary>
        /// Unlocks change marking, so later user edits are highlighted again.
        /// </summary>
        public void FinishAllReading()
        {
            parent.Cursor = Cursors.Default;
            lockChanges = false;
        }
        #endregion

        #region Save All

        /// <summary>
        /// Writes only visible, writable, error-free registers whose text differs; the stored value
        /// takes the new text for the write and gets the old one back if the write fails, so the
        /// field is written again on the next save.
        /// </summary>
        private void WriteRegisterValue(RowItem2 rowItem)
        {
            DORVIMEX.FlowMeter.Entities.RegisterValue r = allDeviceRegisters.Find(rr => rr.Address == (UInt16)rowItem.Address);
            // Hidden rows have no control, so their text is never read.
            string value = rowItem.IsVisible ? rowItem.Control.Text : null;
            if (rowItem.IsVisible && r != null && !r.IsReadOnly && !rowItem.IsReadOnly && !r.IsError && !IsEqual(r, value))
            {
                string oldValue = r.Value;
                r.Value = value;
                // A successful write clears the change marking on the field.
                if (fmToolApp.Controler.WriteRegister(r))
                    rowItem.Control.BackColor = SystemColors.Window;
                else
                    r.Value = oldValue;
            }
        }



        /// <summary>
        /// Float32 registers compare parsed numbers through GetIsInBoundaries with a tolerance of
        /// 0.01. Other types compare the text exactly, so "5" and "5.0" differ for a uint16
        /// register.
        /// </summary>
        bool IsEqual(RegisterValue r, string value)
        {
            if (r.Type == global::Entities.RegisterType.Float32)
            {
                float v1 = r.GetValueAsFloat();
                float v2 = Convert.ToSingle(value);
                return Dorvimex.ToolsLibrary.Boundaries.GetIsInBoundaries(v1, v2, 0.01);
            }
            else
                return r.Value == value;
        }

        /// <summary>
        /// Rows are written in order, and the first exception stops the remaining rows and shows
        /// its message. The finally block always sends the EEPROM store command, even after an
        /// error, and unlocks change marking.
        /// </summary>
        public void SaveAllChanged()
        {
            try
            {
                parent.Cursor = Cursors.WaitCursor;
                lockChanges = true;
                foreach (RowItem2 row in rowItems)
                {
                    WriteRegisterValue(row);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Write error: " + ex.Message);
            }
            finally
            {
                fmToolApp.Controler.WriteStoreToEeprom();

                parent.Cursor = Cursors.Default;
                lockChanges = false;
            }
        }
        #endregion

        public List<global::Entities.Registers> GetUsedRegisters()
        {
            List<global::Entities.Registers> ress = new List<global::Entities.Registers>();
            foreach (RowItem2 row in rowItems)
            {
                // Rows without an address are left out; hidden rows with an address are kept.
                if (row.Address != global::Entities.Registers.None)
                    ress.Add(row.Address);
            }
            return ress;
        }


        public List<RegisterValue> GetUsedRegisterValues()
        {
            var ress = new List<RegisterValue>();
            foreach (RowItem2 row in rowItems)
            {
                if (row.Address != global::Entities.Registers.None)
                {
                    // Find gives null for an address missing from the register list, so the result
                    // may contain nulls.
                    ress.Add(allDeviceRegisters.Find(rr => rr.Address == (UInt16)row.Address));
                }
            }
            return ress;
        }


        /// <summary>
        /// Returns the first row with that address, or null when no row has it.
        /// </summary>
        public RowItem2 GetRowItemByAddress(global::Entities.Registers r)
        {
            foreach (RowItem2 row in rowItems)
            {
                if (row.Address == r)
                    return row;
            }

            return null;
        }
    }
}
