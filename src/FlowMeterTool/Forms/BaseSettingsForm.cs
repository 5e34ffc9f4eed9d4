/*
 * Base for settings dialogs built on the shared app object. On load it titles the window from the
 * device description, then derived forms override Initialize to fill their fields.
 * DoSomethingSecure wraps actions with a wait cursor and routes the outcome to the overridable
 * LogSuccess and LogError hooks, which do nothing here. WriteCommand forwards to the controller,
 * and UpdateStatusLabel shows the transport's counters in the status strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;
using Entities;
using DORVIMEX.FlowMeter.Communication;

namespace FlowMeterTool.Forms
{
    public class BaseSettingsForm : BaseToolForm
    {
        protected delegate void DoSomethingSecureDelegate();

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        protected Point RefreshButtonLocation = new Point( 650, 30 );
        protected Point SaveButtonLocation = new Point( 650, 130 );

        public BaseSettingsForm()
        {
            InitializeComponent();
            // Clears the designer's placeholder text so the strip stays blank until SetStatusLabel
            // runs.
            toolStripStatusLabel1.Text = string.Empty;
        }

        /// <summary>
        /// Chaining to this() builds the controls first; the parameterless constructor alone leaves
        /// fmToolApp unset.
        /// </summary>
        public BaseSettingsForm( FmToolApp fmToolApp )
            : this()
        {
            this.fmToolApp = fmToolApp;
        }

        private void BaseSettingsForm_Load( object sender, EventArgs e )
        {
            Initialize();
       }

       protected virtual void Initialize()
       {

           // The designer uses the parameterless constructor, so fmToolApp is read only at run
           // time.
           if ( !DesignMode )
           {
               this.Text = fmToolApp.GetWindowDeviceDescription();
           }
           
       }


       #region try {} catch{}
       /// <summary>
       /// Simple helper to wrap a method to display wait glass and catch Exceptions
       /// </summary>
       /// <param name="something"> delegate, more easy, just do it inline</param>
       protected void DoSomethingSecure( DoSomethingSecureDelegate something )
       {
           // LogSuccess gets "OK" only if the delegate returns normally; any exception goes to
           // LogError instead, and the finally restores the cursor in both cases.
           try
           {
               Cursor = Cursors.WaitCursor;
               something();
               LogSuccess( "OK" );
           }
           catch ( Exception ex )
           {
               LogError( ex );
           }
           finally
           {
               Cursor = Cursors.Default;
           }
       }

       /// <summary>
       /// log success, can be reimplemented in derived class
       /// Just provide a suitable way to report success
       /// </summary>
       /// <param name="message"></param>
       protected virtual void LogSuccess( string message )
        {
             
        }

       /// <summary>
       /// log error, can be reimplemented in derived class
       /// Just provide a suitable way to log error(messagebox or others)
       /// </summary>
       /// <param name="ex"></param>
       protected virtual void LogError( Exception ex )
       {
       }
       #endregion

        /// <summary>
        /// Wraps System command calls
        /// </summary>
        /// <param name="commandActionRequest"></param>
        protected bool WriteCommand(CommandActionRequest commandActionRequest )
        {
            return fmToolApp.Controler.WriteSystemActionCommand( commandActionRequest, true );
        }

 private void InitializeComponent() {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 321);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(593, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // BaseSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(593, 343);
            this.Controls.Add(this.statusStrip1);
            this.Name = "BaseSettingsForm";
            this.Load += new System.EventHandler(this.BaseSettingsForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        protected void SetStatusLabel(String label)
        {
            toolStripStatusLabel1.Text = label;
        }
        protected void UpdateStatusLabel()
        {
            FlowMeterModbusCommunication master;
            master = fmToolApp.Device.GetCommunication();
            // Counters come from the Modbus master's transport; for example 120, 3 and 1 show as
            // "Packets 120, errors 3, reconnect 1".
            int MessagesWriten = master.Master.Transport.MessagesWriten;
            int ErrCount =  master.Master.Transport.ErrCount;  
            int ReconnectCount =  master.Master.Transport.ReconnectCount;  
            SetStatusLabel(String.Format("Packets {0}, errors {1}, reconnect {2}", MessagesWriten, ErrCount, ReconnectCount));
        }
    }
}
