/*
 * Builds a two-column WinForms table of labels and editors for device registers, then reads values
 * into it and writes edited values back. Generate creates one row per visible RowItem and chooses
 * each editor from the register's enum text id, type and read-only flag, tagging the editor with
 * its register address. While lockChanges is false, a text change colours an editor whose text
 * differs from the held register value. ReadValuesForAllControls and SaveAllChanged set the lock
 * so their own updates don't mark fields. SaveAllChanged writes changed fields one by one and then
 * calls WriteStoreToEeprom, even after a write error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVIMEX.FlowMeter.Entities;
using Entities;
using System.Drawing;

namespace FlowMeterTool.UI
{
	/// <summary>
	/// A row is either bound to a register (IsFromAddress), with the register name as label, or an
	/// unbound text box with an empty label.
	/// </summary>
	public class RowItem
	{
		public Registers Address { get; set; }
		public Label Label { get; set; }
		public Control Control { get; set; }
		public bool IsFromAddress { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsVisible { get; set; }

		public RowItem()
		{
			IsFromAddress = false;
			IsVisible = true;
		}

		public RowItem(Registers address)
			: this()
		{
			Address = address;
			IsFromAddress = true;
		}

		/// <summary>
		/// Lets a Registers value stand directly for a RowItem in Generate's argument list; the
		/// object initializer runs the parameterless constructor, so the row is visible.
		/// </summary>
		public static implicit operator RowItem(Registers address)
		{
			return new RowItem { Address = address, IsFromAddress = true };
		}
	}

	public class UIParameterGenerator
	{
		/// <summary>
		/// Back colour for a field whose text differs from the held register value.
		/// </summary>
		private Color changeColor = Color.FromArgb(255, 255, 220, 220);
        private Color DisabledColor = Color.Gainsboro;  
  
		private Control parent;
		public TableLayoutPanel Table { get { return table; } }
		
		private TableLayoutPanel table;
		/// <summary>
		/// Searched by address to build editors, to detect changes and to find the register to
		/// write; SaveAllChanged writes new values into these entries.
		/// </summary>
		private List<RegisterValue> allDeviceRegisters;
		private FmToolApp fmToolApp;
		private bool isLoaded = false;

		public RowItem[] RowItems
		{
			get { return rowItems; }
			set { rowItems = value; }
		}

		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// True while reads and saves set editor text, so c_TextChanged leaves colours alone.
		/// </summary>
		private bool lockChanges;
		
		private Font font = new Font("Arial", 9, FontStyle.Bold);
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}
		

		private Color defaultBackColor = Color.WhiteSmoke;
		/// <summary>
		/// PrepareForReadAll gives every non-label control this colour before a read; each control
		/// that then receives a value gets bcolor, so one left in this colour was not read.
		/// </summary>
		private Color defaultBackColorNoRead = Color.FromArgb(255, 191, 226, 242);

		public bool IsLoaded
		{
			set { isLoaded = value; }
			get { return isLoaded; }
		}
	    
		private Size size = new Size(600, 500);

        RowItem[] rowItems;
		
		public UIParameterGenerator(FmToolApp fmToolApp, Control parent, List<RegisterValue> registers)
		{
			this.fmToolApp = fmToolApp;
			this.parent = parent;			
			this.allDeviceRegisters = registers;			
		}

		private void SetControlTag(Control c, UInt16 address)
		{
			// Stored as a boxed UInt16; SetValueForAllControls and ReadValuesForAllControls unbox
			// with (UInt16)c.Tag, which needs exactly this type.
			c.Tag = address;
            c.TextChanged += new EventHandler(c_TextChanged);
            if (Program.IsVistaAndNew)
                c.BackColor = defaultBackColor;
		}

        private void c_TextChanged(object sender, EventArgs e)
        {
            if (!lockChanges)
            {
                Control changedControl = (Control)sender;
				UInt16 address;
				// Also accepts tags held as strings with a "0x" prefix: "0x1A" parses as hex to
				// 26. Any other tag goes through Convert.ToUInt16.
				if (changedControl.Tag.ToString().IndexOf('x') > 0)
					address = Convert.ToUInt16(changedControl.Tag.ToString().Substring(2), 16);
				else
					address = Convert.ToUInt16(changedControl.Tag);

                RegisterValue r = allDeviceRegisters.Find(rr => rr.Address == address);

                if (r != null)
                {
                    bool isChanged = false;

                    // Plain text comparison with the held value, so a NumericUpDown showing the
                    // same number with other formatting counts as changed.
                    isChanged = changedControl.Text != r.Value;

                    if (isChanged)
                        changedControl.BackColor = changeColor;
                    else if (Program.IsVistaAndNew)
                        changedControl.BackColor = defaultBackColor;
                    else
                    {
                        changedControl.BackColor = System.Drawing.SystemColors.Window;
                    }
                }
            }
        }

		protected void SetBackgroundForAllChildren(Control parent, Color color)
		{
			foreach (Control c in parent.Controls)
			{
				// Labels are skipped so they keep the table's transparent background.
				if (!(c is Label))
					c.BackColor = color;
			}
		}

        private void ClearChangedBackground(bool isReaded)
        {
            Color c = Program.IsVistaAndNew ? defaultBackColor : System.Drawing.SystemColors.Window;
            if (!isReaded)
                c = defaultBackColorNoRead;

            SetBackgroundForAllChildren(table, c);            
        }
		/// <summary>
		/// Builds a new table and adds it to parent. Visible rows fill grid rows 0, 1, 2… with no
		/// gaps, while RowCount and the row styles count every item plus one, so hidden items leave
		/// empty rows at the end.
		/// </summary>
		public void Generate(params RowItem[] _rowItems)
		{
			rowItems = _rowItems;

			table = new TableLayoutPanel();
            table.SuspendLayout();
			table.Parent = parent;
            table.BackColor = Color.Transparent;
			parent.Controls.Add(table);
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));			
            table.Font = font;
			table.Location = new System.Drawing.Point(22, 21);			
			table.TabIndex = 1;

			int index = 0;
			
			table.RowCount = rowItems.Length + 1;


			Label lbl;
			Control c;
			RegisterValue r;
			foreach (RowItem rowItem in this.rowItems)
			{
				if (!rowItem.IsVisible)
					continue;
				// Rows not bound to a register get the tag 65535; no register has that address, so
				// reading and saving pass over them.
				Registers address = Registers.None;
				r = null;
				if (rowItem.IsFromAddress)
				{
					address = rowItem.Address;
					// A bound row whose address is not in the register list stops generation with
					// an exception.
					r = allDeviceRegisters.Find(rr => rr.Address == (UInt16)address);
					if (r == null)
						throw new Exception("Register not found. Address:" + address.ToString("X"));
				}

				lbl = new Label();
				if (rowItem.IsFromAddress)
					lbl.Text = r.Name;
                lbl.AutoSize = true;
				lbl.Dock = DockStyle.Fill;
                lbl.TextAlign = ContentAlignment.MiddleLeft;
				table.Controls.Add(lbl, 0, index);

				c = CreateControlForAddress(rowItem);
				if (address != Registers.None)
					SetControlTag(c, (ushort)address);
				else
					SetControlTag(c, (ushort)Registers.None);

				rowItem.Control = c;
				rowItem.Label = lbl;				
				table.Controls.Add(c, 1, index);

				index++;
			}

			for (int i = 0; i <= rowItems.Length; i++)
			{
				table.RowStyles.Add(new RowStyle());
			}

			table.ResumeLayout(false);
            table.PerformLayout();
            table.Width = size.Width;
            
            // The height is fitted to the bottom of the last control added plus 5 pixels; with no
            // visible rows the table keeps its default height.
            if (table.Controls.Count > 0)
            {
                Control cc = table.Controls[table.Controls.Count-1];
                table.Height = cc.Bottom + 5;
            }
			

			if (parent is GroupBox)
			{
				// A GroupBox parent grows to the table height plus 30 pixels.
				parent.Height = table.Height + 30;
			}

		}

		private void SetComboBoxConfigureValue(ComboBox cb, RegisterValue r)
		{
			if (r != null)
			{						
				cb.DisplayMember = "Text";
				cb.ValueMember = "Text";
				// Display and value both use the enum text, so SetValueForRegister selects an
				// entry by assigning the register's value string, which must equal one of the
				// texts.
				cb.DataSource = fmToolApp.EnumText.GetAllTexts(r.EnumTextId);
			}			
		}

		private Control CreateControlForAddress(RowItem rowItem)
		{
			Control c = null;

			if (!rowItem.IsFromAddress)
			{
				TextBox tb = new TextBox();
				if (rowItem.IsReadOnly)
				{
					tb.ReadOnly = true;
					tb.BackColor = DisabledColor;
				}
				c = tb;
			} 
			else
			{
				RegisterValue r = allDeviceRegisters.Find(rr => rr.Address == (UInt16)rowItem.Address);
				// Editor choice in order: enum text id above zero gives a drop-down list; a
				// writable numeric register a NumericUpDown; a writable DateTime register a date
				// editor; anything else, read-only numeric and date registers included, a text
				// box.
				if (r.EnumTextId > 0)
				{
					ComboBox cb = new FlowMeter.UI.Common.ExComboBox();
					cb.DropDownStyle = ComboBoxStyle.DropDownList;
					cb.FormattingEnabled = true;
					cb.DrawMode = DrawMode.OwnerDrawFixed;
					SetComboBoxConfigureValue(cb, r);
					if (r.IsReadOnly)
						cb.Enabled = false;
					c = cb;
				}
				else
				{

					switch (r.Type)
					{
						case RegisterType.UInt16:
						case RegisterType.SInt16:
						case RegisterType.UInt32:
						case RegisterType.UInt64:
                            case RegisterType.Float32:
							if (!r.IsReadOnly)
							{
								NumericUpDown nu = new NumericUpDown();
								// The full decimal range keeps the control from clamping the
								// device value. A Float32 register uses its own decimal places, or
								// 5 when that is negative; integer types show none.
								nu.Minimum = Decimal.MinValue;
								nu.Maximum = Decimal.MaxValue;
								nu.Value = Convert.ToDecimal(r.Value);
                                if (r.Type == RegisterType.Float32)
                                {
                                    if (r.DecimalPlaces >= 0)
                                        nu.DecimalPlaces = r.DecimalPlaces;
                                    else
                                        nu.DecimalPlaces = 5;
                                } else
                                    nu.DecimalPlaces = 0;
								c = nu;
							}
							break;
						case RegisterType.DateTime:
							if (!r.IsReadOnly)
							{
								FlowMeter.UI.Common.DateTimeEditor dte = new FlowMeter.UI.Common.DateTimeEditor();								
								dte.SetDateTime(r.GetValueAsDateTime());
								c = dte;
							}
							break;
					}

					if (c == null)
					{
						TextBox tb = new TextBox();
						tb.Text = r.Value;
						if (r.IsReadOnly)
						{
							tb.ReadOnly = true;
						}
						c = tb;
					}
				}
			}

			c.Dock = DockStyle.Fill;			
			return c;
		}

		protected UInt16 ConvertToInt16(string text)
		{
			// Skips the first two characters, meant for a "0x" prefix, and parses the rest as hex:
			// "0x0100" gives 256.
			return Convert.ToUInt16(text.Substring(2), 16);
		}


		public void PrepareForReadAll()
		{
			parent.Cursor = Cursors.WaitCursor;
			lockChanges = true;
			ClearChangedBackground(false);
			bcolor = Program.IsVistaAndNew ? defaultBackColor : System.Drawing.SystemColors.Window;            
		}

		/// <summary>
		/// The colour a field gets once a value has been set into it; PrepareForReadAll sets it
		/// from the platform check.
		/// </summary>
		private Color bcolor;

		public void SetValueForAllControls(RegisterValue r)
		{
			foreach (object obj in table.Controls)
			{
				Control c = (Control)obj;
				if (c != null && c.Tag != null)
				{
					UInt16 address = (UInt16)c.Tag;
					if (r.Address == address)
					{
						SetValueForRegister(c, r);
					}
				}
			}
		}		
		public void ClearBackColor(RowItem rowItem)
		{
			if (rowItem.IsReadOnly)
				rowItem.Control.BackColor = DisabledColor;
			else
				rowItem.Control.BackColor = bcolor;
		}

		public void SetValueForRegister(Control c, RegisterValue r)
		{
			// A register in error turns its editor red; otherwise the value is shown and read-only
			// text fields and NumericUpDowns are greyed.
			if (!r.IsError) {								
				c.BackColor = bcolor;
				if (c is TextBox || c is NumericUpDown)
				{
					if (c is NumericUpDown)
					{
                        ((NumericUpDown)c).Value = Convert.ToDecimal(r.GetValueAsFloat());
					} else
						c.Text = r.Value;

					if (r.IsReadOnly)
					{
						c.BackColor = DisabledColor;
					}
				}

				if (c is ComboBox)
				{
					ComboBox cb = (ComboBox)c;
					cb.SelectedValue = r.Value;
				}

				if (c is FlowMeter.UI.Common.DateTimeEditor)
				{
					FlowMeter.UI.Common.DateTimeEditor dte = (FlowMeter.UI.Common.DateTimeEditor)c;
					dte.SetDateTime(r.GetValueAsDateTime());
				}
			}
			else
			{
				c.BackColor = System.Drawing.Color.Red;
			}
		}

		/// <summary>
		/// dontRead switches the lookup from GetRegisterValueByAddress to GetByAddress. isLoaded is
		/// set only when every control was handled without an exception, and the finally always
		/// restores the cursor and releases the lock.
		/// </summary>
		public void ReadValuesForAllControls(bool dontRead = false)
		{
			try
			{
				PrepareForReadAll();
				
				foreach (object obj in table.Controls)
				{
					Control c = (Control)obj;
					if (c != null && c.Tag != null)
					{
						UInt16 address = (UInt16)c.Tag;
						RegisterValue r;
						if (dontRead)
							r = fmToolApp.GetByAddress(address);
						else
							r = fmToolApp.GetRegisterValueByAddress(address);
						
						if (r != null)
							SetValueForRegister(c, r);
					}
				}

				isLoaded = true;
			}
			finally
			{
				FinishAllReading();
			}
		}

		public void FinishAllReading()
		{
			parent.Cursor = Cursors.Default;
			lockChanges = false;
		}

		private void WriteRegisterValue(Control c)
		{
			// c.Text is used for every editor kind, so a drop-down list writes its selected text
			// and a NumericUpDown its displayed number.
			UInt16 address = Convert.ToUInt16(c.Tag);
			RegisterValue r = allDeviceRegisters.Find(rr => rr.Address == address);
			string newValue = c.Text;
			// Unbound rows, read-only registers, registers in error, and unchanged values are not
			// written; floats are compared as numbers so "1.50" equals "1.5".
			if (r != null && !r.IsReadOnly && !r.IsError && !IsEqual(r, newValue))
			{
				// The held value takes the new text for the write and gets the old one back when
				// the write fails, so the field stays changed and is written on the next save.
				string oldValue = r.Value;
				r.Value = newValue;
                if (fmToolApp.Controler.WriteRegister(r))
				    c.BackColor = System.Drawing.SystemColors.Window;
				else
					r.Value = oldValue;
			}
		}

		private bool IsEqual(RegisterValue r, string value)
		{
			if (r.Type == RegisterType.Float32)
			{
				float f1 = r.GetValueAsFloat();
				// Convert.ToSingle parses with the current culture; text it can't parse throws,
				// and SaveAllChanged shows that as a write error.
				float f2 = Convert.ToSingle(value);
				return f1 == f2;
			} else
				return r.Value == value;
		}

		/// <summary>
		/// An exception from one field stops the remaining writes, but the finally still asks the
		/// controller to store to EEPROM and releases the lock.
		/// </summary>
		public void SaveAllChanged()
		{
			try
			{
				parent.Cursor = Cursors.WaitCursor;
				lockChanges = true;
				foreach (object obj in table.Controls)
				{
					Control c = (Control)obj;
					if (c != null && c.Tag != null)
					{
						WriteRegisterValue(c);
					}
				}

			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Write error: " + ex.Message);
			}
			finally
			{
				fmToolApp.Controler.WriteStoreToEeprom();
				parent.Cursor = Cursors.Default;
				lockChanges = false;
			}
		}
	}
}
