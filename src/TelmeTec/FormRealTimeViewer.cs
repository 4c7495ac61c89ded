/*
 * Shows one live status snapshot of a mixer in a small tool window and refreshes it when given a
 * newer one. The constructor builds the controls, sets the localized captions, then passes the
 * snapshot to updateStatus; the owner can call updateStatus again with later snapshots.
 * updateStatus rewrites the identity, event, mode, counter and progress displays from that
 * snapshot alone, and showEvent turns each raised event flag into label and tooltip text. When the
 * form is opened with Admin set, every non-button control gets handlers that drag the window on a
 * 6-pixel grid, plus a context menu whose one item closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BmCom;
using net.gartaren.BmCom;

namespace TelmeTec
{
	public class FormRealTimeViewer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set from the snapshot in the constructor; updateStatus changes the window title and
		/// identity label but never this field.
		/// </summary>
		private string _MixerIdentity;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelIdentity;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label labelTimeCtr;
		private System.Windows.Forms.Label labelFlowCtr;
		private System.Windows.Forms.Label labelSetCtr;
		private System.Windows.Forms.Label labelVolCtr;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelFlow;
		private System.Windows.Forms.Label labelSet;
		private System.Windows.Forms.Label labelVol;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.Label labelEvent;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Admin only decides whether the drag handlers and the close menu are attached. The
		/// snapshot must be non-null, because its identity is read before updateStatus runs.
		/// </summary>
		public FormRealTimeViewer(RealTimeStatus _RealTimeStatus, bool Admin)
		{
			// Must run first, because every label assigned below is created here.
			InitializeComponent();
			this._MixerIdentity = _RealTimeStatus.MixerIdentity;

			labelVol.Text = CurrentCulture._Sentences.FormRealTimeViewer_labelVol;
			labelSet.Text = CurrentCulture._Sentences.FormRealTimeViewer_labelSet;
			labelFlow.Text = CurrentCulture._Sentences.FormRealTimeViewer_labelFlow;
			labelTime.Text = CurrentCulture._Sentences.FormRealTimeViewer_labelTime;
			labelStatus.Text = CurrentCulture._Sentences.FormRealTimeViewer_labelStatus;
			// The displayed state is filled in after the static captions, so the mode replaces
			// the "Status" caption at once.
			updateStatus(_RealTimeStatus);


			// Without Admin the child controls get no handlers, so the panel that fills the client
			// area neither drags the window nor offers the close menu.
			if (Admin==true) 
			{
				AssignEvents(this.Controls); //This is to allow form movement
			}
		}

		/// <summary>
		/// Can be called repeatedly: each display it touches is overwritten from the given
		/// snapshot, and the tooltip and error icon are cleared when no event is flagged, so
		/// nothing from an earlier snapshot remains.
		/// </summary>
		public void updateStatus(RealTimeStatus _RealTimeStatus)
		{
			this.Text=_RealTimeStatus.MixerIdentity;
			// A null or empty identity shows the not-available text; otherwise the caption and the
			// identity are joined with one space.
			if ((_RealTimeStatus.MixerIdentity==null)||(_RealTimeStatus.MixerIdentity==""))
			{
				labelIdentity.Text=CurrentCulture._Sentences.FormRealTimeViewer_labelIdentityNA;
			} else {
				labelIdentity.Text=string.Format("{0} {1}",CurrentCulture._Sentences.FormRealTimeViewer_labelIdentity, _RealTimeStatus.MixerIdentity);
			}


			// The label builder keeps only the first flagged event's text, while the tooltip
			// builder collects every flagged event.
			System.Text.StringBuilder eventStringLabelSB= new System.Text.StringBuilder();
			System.Text.StringBuilder eventStringToolTipSB= new System.Text.StringBuilder();

			// Each call adds 1 per raised flag, and the order of these calls is the order of the
			// entries in the tooltip.
			int EventsCounter=0;
			EventsCounter+=showEvent(_RealTimeStatus.Event_InternalBatteryError,CurrentCulture._Sentences.FormRealTimeViewer_Event_InternalBatteryError,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_ExternalBatteryError,CurrentCulture._Sentences.FormRealTimeViewer_Event_ExternalBatteryError,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_BatteryEmpty,CurrentCulture._Sentences.FormRealTimeViewer_Event_BatteryEmpty,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_EEPROM,CurrentCulture._Sentences.FormRealTimeViewer_Event_EEPROM,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_Clock,CurrentCulture._Sentences.FormRealTimeViewer_Event_Clock,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_BatteryLow,CurrentCulture._Sentences.FormRealTimeViewer_Event_BatteryLow,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_Calibrate,CurrentCulture._Sentences.FormRealTimeViewer_Event_Calibrate,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_Tare,CurrentCulture._Sentences.FormRealTimeViewer_Event_Tare,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_SealerTempAlarm,CurrentCulture._Sentences.FormRealTimeViewer_Event_SealerTempAlarm,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_FlowLow,CurrentCulture._Sentences.FormRealTimeViewer_Event_FlowLow,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_FlowHigh,CurrentCulture._Sentences.FormRealTimeViewer_Event_FlowHigh,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_Time,CurrentCulture._Sentences.FormRealTimeViewer_Event_Time,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_AbortedDonation,CurrentCulture._Sentences.FormRealTimeViewer_Event_AbortedDonation,eventStringLabelSB,eventStringToolTipSB);
			EventsCounter+=showEvent(_RealTimeStatus.Event_SecondStick,CurrentCulture._Sentences.FormRealTimeViewer_Event_SecondStick,eventStringLabelSB,eventStringToolTipSB);


			// Two or more events show only a count, so 3 raised flags give "3 " followed by the
			// received message. One event shows its own text, and none leaves the label empty.
			if (EventsCounter>1) 
			{
				labelEvent.Text=String.Format("{0} {1} ",EventsCounter,CurrentCulture._Sentences.FormRealTimeViewer_Message_Events_Received);
			} else {
				labelEvent.Text=eventStringLabelSB.ToString();
			}

			// The same text feeds both the tooltip and the error icon beside the event label.
			// RemoveAll and Clear remove them from every control these components serve, and here
			// that is only the event label.
			if (eventStringToolTipSB.Length>0)
			{
				toolTip1.SetToolTip(this.labelEvent,eventStringToolTipSB.ToString());
				errorProvider1.SetError(this.labelEvent,eventStringToolTipSB.ToString());
			} else {
				toolTip1.RemoveAll();
				errorProvider1.Clear();
			}


			// A value outside the listed modes blanks the status label instead of keeping the
			// previous text.
			switch(_RealTimeStatus.mode)
			{
				case DONATION_PROGRESSMODE.IDLE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_IDLE; break;
				case DONATION_PROGRESSMODE.DISINFECTION:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_DISINFECTION; break;
				case DONATION_PROGRESSMODE.SCAN:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_SCAN; break;
				case DONATION_PROGRESSMODE.SCAN_BEFORE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_SCAN_BEFORE; break;
				case DONATION_PROGRESSMODE.START:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_START; break;
				case DONATION_PROGRESSMODE.TARE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_TARE; break;
				case DONATION_PROGRESSMODE.DONATE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_DONATE; break;
				case DONATION_PROGRESSMODE.PAUSE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_PAUSE; break;
				case DONATION_PROGRESSMODE.COMPLETE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_COMPLETE; break;
				case DONATION_PROGRESSMODE.SCAN_AFTER:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_SCAN_AFTER; break;
				case DONATION_PROGRESSMODE.STORE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_STORE; break;
				case DONATION_PROGRESSMODE.FINALIZE:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_FINALIZE; break;
				case DONATION_PROGRESSMODE.UNKNOWN:
					labelStatus.Text=CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_UNKNOWN; break;
				default:
					labelStatus.Text="";
					break;
			}

			labelVolCtr.Text=_RealTimeStatus.volCtr.ToString();
			labelSetCtr.Text=_RealTimeStatus.setCtr.ToString();
			labelFlowCtr.Text=_RealTimeStatus.flowCtr.ToString();
			// The time field is shown as given, without parsing.
			labelTimeCtr.Text=_RealTimeStatus.datetime;

			// Gives the percent of the target volume reached. volCtr 449 with setCtr 500 gives
			// 89.8, which the cast truncates to 89. A setCtr of 0 or less leaves 0 and skips the
			// division.
			int Val=0;
			if (_RealTimeStatus.setCtr>0) 
			{
				Val=(int)(((double)_RealTimeStatus.volCtr/_RealTimeStatus.setCtr)*100);
			}
			// The bar keeps its default 0 to 100 range, and ProgressBar.Value throws outside that
			// range. So 600 of 500 (120) is capped to 100, and negative counters floor at 0.
			if (Val>100) Val=100;
			if (Val<0) Val=0;
			progressBar1.Value=Val;
		}


		/// <summary>
		/// Returns 1 and records the event when status is set, and 0 otherwise; the caller adds up
		/// the results. Each flagged event adds a prefixed line and a blank line to the tooltip,
		/// but the label gets text only while it is still empty.
		/// </summary>
		private int showEvent(bool status, string text, System.Text.StringBuilder sbLabeltext,System.Text.StringBuilder sbToolTip) 
		{
			if (status==true)
			{
				sbToolTip.Append(CurrentCulture._Sentences.FormRealTimeViewer_Event_Event+": "+text+"\r\n\r\n");
				if (sbLabeltext.Length<=0) sbLabeltext.Append(text);
				return 1;
			} else {
				return 0;
			}
		}

		public string MixerIdentity{
			get {return _MixerIdentity;}
			set {_MixerIdentity=value;}
		}

		/// <summary>
		/// Walks the control tree depth first, so controls nested in the panel are reached too. The
		/// exact-type check leaves plain buttons without drag handlers or menu, but still descends
		/// into their children.
		/// </summary>
		private void AssignEvents(Control.ControlCollection _controls)
		{
			foreach(Control _control in _controls)
			{
				if (_control.GetType() != typeof(Button))
				{
					_control.MouseDown  +=new MouseEventHandler(evMouseDown);
					_control.MouseUp    +=new MouseEventHandler(evMouseUp);
					_control.MouseMove  +=new MouseEventHandler(evMouseMove);
					_control.ContextMenuStrip=contextMenuStrip1;
				}
				AssignEvents(_control.Controls);
			}
		}

		/// <summary>
		/// Shared by all attached controls and by the form itself; set on press and cleared on
		/// release.
		/// </summary>
		bool mouseIsDown;
		System.Drawing.Point firstPoint;
		private void evMouseDown(object sender,MouseEventArgs e)
		{ 
			// e.Location is relative to the pressed control, and the move handler measures from
			// this point in that same control's coordinates.
			firstPoint=e.Location;
			mouseIsDown = true; 
		}
		
		private void evMouseUp(object sender,MouseEventArgs e)
		{ 
			mouseIsDown=false;
		}

		private void evMouseMove(object sender,MouseEventArgs e)
		{ 
			if(mouseIsDown)
			{

				// The offset between the press point and the pointer is applied to the window
				// position. A window at X 100 pressed at 10 with the pointer now at 25 gives
				// iXmove -15 and iX2 115.
				int iXmove=firstPoint.X-e.Location.X;
				int iYmove=firstPoint.Y-e.Location.Y;
				int iX2=Location.X-iXmove;
				int iY2=Location.Y-iYmove;

				// Snaps to multiples of 6, so 115 becomes 114. The C# remainder keeps the
				// dividend's sign, so -7 becomes -6, rounding toward zero.
				iX2=iX2-(iX2%6);
				iY2=iY2-(iY2%6);

				Location=new System.Drawing.Point(iX2,iY2);
			}
		}

		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Reached from the context menu item that AssignEvents attaches to the controls.
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					// The container owns the error provider, context menu and tooltip created in
					// InitializeComponent.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRealTimeViewer));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelVol = new System.Windows.Forms.Label();
            this.labelSet = new System.Windows.Forms.Label();
            this.labelFlow = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelVolCtr = new System.Windows.Forms.Label();
            this.labelSetCtr = new System.Windows.Forms.Label();
            this.labelFlowCtr = new System.Windows.Forms.Label();
            this.labelTimeCtr = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelIdentity = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelEvent = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // labelVol
            // 
            this.labelVol.AutoSize = true;
            this.labelVol.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVol.Location = new System.Drawing.Point(12, 41);
            this.labelVol.Name = "labelVol";
            this.labelVol.Size = new System.Drawing.Size(25, 15);
            this.labelVol.TabIndex = 5;
            this.labelVol.Text = "VOL";
            // 
            // labelSet
            // 
            this.labelSet.AutoSize = true;
            this.labelSet.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSet.Location = new System.Drawing.Point(118, 41);
            this.labelSet.Name = "labelSet";
            this.labelSet.Size = new System.Drawing.Size(25, 15);
            this.labelSet.TabIndex = 6;
            this.labelSet.Text = "SET";
            // 
            // labelFlow
            // 
            this.labelFlow.AutoSize = true;
            this.labelFlow.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFlow.Location = new System.Drawing.Point(239, 41);
            this.labelFlow.Name = "labelFlow";
            this.labelFlow.Size = new System.Drawing.Size(33, 15);
            this.labelFlow.TabIndex = 7;
            this.labelFlow.Text = "FLOW";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(358, 41);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(29, 15);
            this.labelTime.TabIndex = 8;
            this.labelTime.Text = "TIME";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(14, 89);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(397, 18);
            this.progressBar1.TabIndex = 9;
            // 
            // labelVolCtr
            // 
            this.labelVolCtr.AutoSize = true;
            this.labelVolCtr.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVolCtr.Location = new System.Drawing.Point(11, 56);
            this.labelVolCtr.Name = "labelVolCtr";
            this.labelVolCtr.Size = new System.Drawing.Size(36, 19);
            this.labelVolCtr.TabIndex = 10;
            this.labelVolCtr.Text = "000";
            // 
            // labelSetCtr
            // 
            this.labelSetCtr.AutoSize = true;
            this.labelSetCtr.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSetCtr.Location = new System.Drawing.Point(112, 56);
            this.labelSetCtr.Name = "labelSetCtr";
            this.labelSetCtr.Size = new System.Drawing.Size(54, 19);
            this.labelSetCtr.TabIndex = 11;
            this.labelSetCtr.Text = "(000)";
            // 
            // labelFlowCtr
            // 
            this.labelFlowCtr.AutoSize = true;
            this.labelFlowCtr.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFlowCtr.Location = new System.Drawing.Point(239, 56);
            this.labelFlowCtr.Name = "labelFlowCtr";
            this.labelFlowCtr.Size = new System.Drawing.Size(36, 19);
            this.labelFlowCtr.TabIndex = 12;
            this.labelFlowCtr.Text = "000";
            // 
            // labelTimeCtr
            // 
            this.labelTimeCtr.AutoSize = true;
            this.labelTimeCtr.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimeCtr.Location = new System.Drawing.Point(357, 56);
            this.labelTimeCtr.Name = "labelTimeCtr";
            this.labelTimeCtr.Size = new System.Drawing.Size(54, 19);
            this.labelTimeCtr.TabIndex = 13;
            this.labelTimeCtr.Text = "00:00";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(12, 118);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(49, 14);
            this.labelStatus.TabIndex = 14;
            this.labelStatus.Text = "Status";
            // 
            // labelIdentity
            // 
            this.labelIdentity.AutoSize = true;
            this.labelIdentity.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIdentity.Location = new System.Drawing.Point(10, 10);
            this.labelIdentity.Name = "labelIdentity";
            this.labelIdentity.Size = new System.Drawing.Size(81, 19);
            this.labelIdentity.TabIndex = 16;
            this.labelIdentity.Text = "Identity";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelEvent);
            this.panel1.Controls.Add(this.labelIdentity);
            this.panel1.Controls.Add(this.labelStatus);
            this.panel1.Controls.Add(this.labelTimeCtr);
            this.panel1.Controls.Add(this.labelFlowCtr);
            this.panel1.Controls.Add(this.labelSetCtr);
            this.panel1.Controls.Add(this.labelVolCtr);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.labelTime);
            this.panel1.Controls.Add(this.labelFlow);
            this.panel1.Controls.Add(this.labelSet);
            this.panel1.Controls.Add(this.labelVol);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 176);
            this.panel1.TabIndex = 6;
            // 
            // labelEvent
            // 
            this.labelEvent.AutoSize = true;
            this.labelEvent.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEvent.Location = new System.Drawing.Point(12, 141);
            this.labelEvent.Name = "labelEvent";
            this.labelEvent.Size = new System.Drawing.Size(42, 15);
            this.labelEvent.TabIndex = 17;
            this.labelEvent.Text = "Event";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(104, 26);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::BmCom.Properties.Resources.Delete_32;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.deleteToolStripMenuItem.Text = "Close";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // FormRealTimeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 176);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormRealTimeViewer";
            this.Text = "FormRealTimeViewer";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.evMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.evMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.evMouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
