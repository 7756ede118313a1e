using System.Windows.Forms;

namespace SOLTATRO
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboF31Ports = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnF31Eject = new System.Windows.Forms.Button();
            this.btnF31RFTransmit = new System.Windows.Forms.Button();
            this.btnF31RFDeactivate = new System.Windows.Forms.Button();
            this.btnF31RFActivate = new System.Windows.Forms.Button();
            this.btnF31MoveToRFPos = new System.Windows.Forms.Button();
            this.btnMoveCardToICCPos = new System.Windows.Forms.Button();
            this.btnF31Retain = new System.Windows.Forms.Button();
            this.btnF31Dispense = new System.Windows.Forms.Button();
            this.txtF31APDUResponse = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnF31ICCTransmit = new System.Windows.Forms.Button();
            this.txtF31APDUCommand = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtF31ATR = new System.Windows.Forms.TextBox();
            this.btnF31ICCPowerOff = new System.Windows.Forms.Button();
            this.btnF31ICCPowerOn = new System.Windows.Forms.Button();
            this.btnF31Status = new System.Windows.Forms.Button();
            this.btnF31ResetRetain = new System.Windows.Forms.Button();
            this.btnF31ResetEject = new System.Windows.Forms.Button();
            this.btnF31ResetNoAction = new System.Windows.Forms.Button();
            this.btnF31Disconnect = new System.Windows.Forms.Button();
            this.btnF31Connect = new System.Windows.Forms.Button();
            this.btnF31EnableInsertion = new System.Windows.Forms.Button();
            this.btnF31ForbidInsertion = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboF31Ports
            // 
            this.cboF31Ports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboF31Ports.FormattingEnabled = true;
            this.cboF31Ports.Location = new System.Drawing.Point(212, 19);
            this.cboF31Ports.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cboF31Ports.Name = "cboF31Ports";
            this.cboF31Ports.Size = new System.Drawing.Size(150, 34);
            this.cboF31Ports.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "F31 Port#:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnF31ForbidInsertion);
            this.groupBox2.Controls.Add(this.btnF31EnableInsertion);
            this.groupBox2.Controls.Add(this.btnF31Eject);
            this.groupBox2.Controls.Add(this.btnF31RFTransmit);
            this.groupBox2.Controls.Add(this.btnF31RFDeactivate);
            this.groupBox2.Controls.Add(this.btnF31RFActivate);
            this.groupBox2.Controls.Add(this.btnF31MoveToRFPos);
            this.groupBox2.Controls.Add(this.btnMoveCardToICCPos);
            this.groupBox2.Controls.Add(this.btnF31Retain);
            this.groupBox2.Controls.Add(this.btnF31Dispense);
            this.groupBox2.Controls.Add(this.txtF31APDUResponse);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btnF31ICCTransmit);
            this.groupBox2.Controls.Add(this.txtF31APDUCommand);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtF31ATR);
            this.groupBox2.Controls.Add(this.btnF31ICCPowerOff);
            this.groupBox2.Controls.Add(this.btnF31ICCPowerOn);
            this.groupBox2.Controls.Add(this.btnF31Status);
            this.groupBox2.Controls.Add(this.btnF31ResetRetain);
            this.groupBox2.Controls.Add(this.btnF31ResetEject);
            this.groupBox2.Controls.Add(this.btnF31ResetNoAction);
            this.groupBox2.Location = new System.Drawing.Point(43, 83);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(891, 456);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "F31 Reader";
            // 
            // btnF31Eject
            // 
            this.btnF31Eject.Location = new System.Drawing.Point(19, 297);
            this.btnF31Eject.Name = "btnF31Eject";
            this.btnF31Eject.Size = new System.Drawing.Size(202, 40);
            this.btnF31Eject.TabIndex = 36;
            this.btnF31Eject.Text = "Eject";
            this.btnF31Eject.UseVisualStyleBackColor = true;
            this.btnF31Eject.Click += new System.EventHandler(this.btnF31Eject_Click);
            // 
            // btnF31RFTransmit
            // 
            this.btnF31RFTransmit.Location = new System.Drawing.Point(670, 275);
            this.btnF31RFTransmit.Name = "btnF31RFTransmit";
            this.btnF31RFTransmit.Size = new System.Drawing.Size(202, 40);
            this.btnF31RFTransmit.TabIndex = 35;
            this.btnF31RFTransmit.Text = "RF Type A Transmit";
            this.btnF31RFTransmit.UseVisualStyleBackColor = true;
            this.btnF31RFTransmit.Click += new System.EventHandler(this.btnF31RFTransmit_Click);
            // 
            // btnF31RFDeactivate
            // 
            this.btnF31RFDeactivate.Location = new System.Drawing.Point(712, 138);
            this.btnF31RFDeactivate.Name = "btnF31RFDeactivate";
            this.btnF31RFDeactivate.Size = new System.Drawing.Size(159, 40);
            this.btnF31RFDeactivate.TabIndex = 34;
            this.btnF31RFDeactivate.Text = "RF Deactivate";
            this.btnF31RFDeactivate.UseVisualStyleBackColor = true;
            this.btnF31RFDeactivate.Click += new System.EventHandler(this.btnF31RFDeactivate_Click);
            // 
            // btnF31RFActivate
            // 
            this.btnF31RFActivate.Location = new System.Drawing.Point(553, 138);
            this.btnF31RFActivate.Name = "btnF31RFActivate";
            this.btnF31RFActivate.Size = new System.Drawing.Size(152, 40);
            this.btnF31RFActivate.TabIndex = 33;
            this.btnF31RFActivate.Text = "RF Activate";
            this.btnF31RFActivate.UseVisualStyleBackColor = true;
            this.btnF31RFActivate.Click += new System.EventHandler(this.btnF31RFActivate_Click);
            // 
            // btnF31MoveToRFPos
            // 
            this.btnF31MoveToRFPos.Location = new System.Drawing.Point(252, 138);
            this.btnF31MoveToRFPos.Name = "btnF31MoveToRFPos";
            this.btnF31MoveToRFPos.Size = new System.Drawing.Size(284, 40);
            this.btnF31MoveToRFPos.TabIndex = 29;
            this.btnF31MoveToRFPos.Text = "Move Card To RF Pos";
            this.btnF31MoveToRFPos.UseVisualStyleBackColor = true;
            this.btnF31MoveToRFPos.Click += new System.EventHandler(this.btnF31MoveToRFPos_Click);
            // 
            // btnMoveCardToICCPos
            // 
            this.btnMoveCardToICCPos.Location = new System.Drawing.Point(252, 82);
            this.btnMoveCardToICCPos.Name = "btnMoveCardToICCPos";
            this.btnMoveCardToICCPos.Size = new System.Drawing.Size(283, 40);
            this.btnMoveCardToICCPos.TabIndex = 28;
            this.btnMoveCardToICCPos.Text = "Move Card To ICC Pos";
            this.btnMoveCardToICCPos.UseVisualStyleBackColor = true;
            this.btnMoveCardToICCPos.Click += new System.EventHandler(this.btnF31MoveToICCPos_Click);
            // 
            // btnF31Retain
            // 
            this.btnF31Retain.Location = new System.Drawing.Point(19, 352);
            this.btnF31Retain.Name = "btnF31Retain";
            this.btnF31Retain.Size = new System.Drawing.Size(202, 40);
            this.btnF31Retain.TabIndex = 27;
            this.btnF31Retain.Text = "Retain";
            this.btnF31Retain.UseVisualStyleBackColor = true;
            this.btnF31Retain.Click += new System.EventHandler(this.btnF31Retain_Click);
            // 
            // btnF31Dispense
            // 
            this.btnF31Dispense.Location = new System.Drawing.Point(19, 242);
            this.btnF31Dispense.Name = "btnF31Dispense";
            this.btnF31Dispense.Size = new System.Drawing.Size(202, 40);
            this.btnF31Dispense.TabIndex = 26;
            this.btnF31Dispense.Text = "Dispense";
            this.btnF31Dispense.UseVisualStyleBackColor = true;
            this.btnF31Dispense.Click += new System.EventHandler(this.btnF31Dispense_Click);
            // 
            // txtF31APDUResponse
            // 
            this.txtF31APDUResponse.Location = new System.Drawing.Point(333, 321);
            this.txtF31APDUResponse.Multiline = true;
            this.txtF31APDUResponse.Name = "txtF31APDUResponse";
            this.txtF31APDUResponse.Size = new System.Drawing.Size(539, 123);
            this.txtF31APDUResponse.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(244, 323);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 26);
            this.label5.TabIndex = 24;
            this.label5.Text = "C-APDU:";
            // 
            // btnF31ICCTransmit
            // 
            this.btnF31ICCTransmit.Location = new System.Drawing.Point(333, 275);
            this.btnF31ICCTransmit.Name = "btnF31ICCTransmit";
            this.btnF31ICCTransmit.Size = new System.Drawing.Size(202, 40);
            this.btnF31ICCTransmit.TabIndex = 23;
            this.btnF31ICCTransmit.Text = "Contact ICC Transmit";
            this.btnF31ICCTransmit.UseVisualStyleBackColor = true;
            this.btnF31ICCTransmit.Click += new System.EventHandler(this.btnF31ICCTransmit_Click);
            // 
            // txtF31APDUCommand
            // 
            this.txtF31APDUCommand.Location = new System.Drawing.Point(333, 239);
            this.txtF31APDUCommand.Name = "txtF31APDUCommand";
            this.txtF31APDUCommand.Size = new System.Drawing.Size(539, 33);
            this.txtF31APDUCommand.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(241, 242);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 26);
            this.label4.TabIndex = 21;
            this.label4.Text = "C-APDU:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(248, 202);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 26);
            this.label3.TabIndex = 20;
            this.label3.Text = "ATR:";
            // 
            // txtF31ATR
            // 
            this.txtF31ATR.Location = new System.Drawing.Point(333, 199);
            this.txtF31ATR.Name = "txtF31ATR";
            this.txtF31ATR.ReadOnly = true;
            this.txtF31ATR.Size = new System.Drawing.Size(539, 33);
            this.txtF31ATR.TabIndex = 19;
            // 
            // btnF31ICCPowerOff
            // 
            this.btnF31ICCPowerOff.Location = new System.Drawing.Point(712, 82);
            this.btnF31ICCPowerOff.Name = "btnF31ICCPowerOff";
            this.btnF31ICCPowerOff.Size = new System.Drawing.Size(159, 40);
            this.btnF31ICCPowerOff.TabIndex = 18;
            this.btnF31ICCPowerOff.Text = "ICC Power Off";
            this.btnF31ICCPowerOff.UseVisualStyleBackColor = true;
            this.btnF31ICCPowerOff.Click += new System.EventHandler(this.btnF31ICCPowerOff_Click);
            // 
            // btnF31ICCPowerOn
            // 
            this.btnF31ICCPowerOn.Location = new System.Drawing.Point(554, 82);
            this.btnF31ICCPowerOn.Name = "btnF31ICCPowerOn";
            this.btnF31ICCPowerOn.Size = new System.Drawing.Size(152, 40);
            this.btnF31ICCPowerOn.TabIndex = 17;
            this.btnF31ICCPowerOn.Text = "ICC Power On";
            this.btnF31ICCPowerOn.UseVisualStyleBackColor = true;
            this.btnF31ICCPowerOn.Click += new System.EventHandler(this.btnF31ICCPowerOn_Click);
            // 
            // btnF31Status
            // 
            this.btnF31Status.Location = new System.Drawing.Point(19, 187);
            this.btnF31Status.Name = "btnF31Status";
            this.btnF31Status.Size = new System.Drawing.Size(202, 40);
            this.btnF31Status.TabIndex = 16;
            this.btnF31Status.Text = "Status";
            this.btnF31Status.UseVisualStyleBackColor = true;
            this.btnF31Status.Click += new System.EventHandler(this.btnF31Status_Click);
            // 
            // btnF31ResetRetain
            // 
            this.btnF31ResetRetain.Location = new System.Drawing.Point(19, 122);
            this.btnF31ResetRetain.Name = "btnF31ResetRetain";
            this.btnF31ResetRetain.Size = new System.Drawing.Size(202, 40);
            this.btnF31ResetRetain.TabIndex = 15;
            this.btnF31ResetRetain.Text = "Reset Retain";
            this.btnF31ResetRetain.UseVisualStyleBackColor = true;
            this.btnF31ResetRetain.Click += new System.EventHandler(this.btnF31ResetRetain_Click);
            // 
            // btnF31ResetEject
            // 
            this.btnF31ResetEject.Location = new System.Drawing.Point(19, 77);
            this.btnF31ResetEject.Name = "btnF31ResetEject";
            this.btnF31ResetEject.Size = new System.Drawing.Size(202, 40);
            this.btnF31ResetEject.TabIndex = 14;
            this.btnF31ResetEject.Text = "Reset Eject";
            this.btnF31ResetEject.UseVisualStyleBackColor = true;
            this.btnF31ResetEject.Click += new System.EventHandler(this.btnF31ResetEject_Click);
            // 
            // btnF31ResetNoAction
            // 
            this.btnF31ResetNoAction.Location = new System.Drawing.Point(19, 32);
            this.btnF31ResetNoAction.Name = "btnF31ResetNoAction";
            this.btnF31ResetNoAction.Size = new System.Drawing.Size(202, 40);
            this.btnF31ResetNoAction.TabIndex = 13;
            this.btnF31ResetNoAction.Text = "Reset No Action";
            this.btnF31ResetNoAction.UseVisualStyleBackColor = true;
            this.btnF31ResetNoAction.Click += new System.EventHandler(this.btnF31ResetNoAction_Click);
            // 
            // btnF31Disconnect
            // 
            this.btnF31Disconnect.Location = new System.Drawing.Point(509, 19);
            this.btnF31Disconnect.Name = "btnF31Disconnect";
            this.btnF31Disconnect.Size = new System.Drawing.Size(134, 38);
            this.btnF31Disconnect.TabIndex = 16;
            this.btnF31Disconnect.Text = "Disconnect";
            this.btnF31Disconnect.UseVisualStyleBackColor = true;
            this.btnF31Disconnect.Click += new System.EventHandler(this.btnF31Disconnect_Click);
            // 
            // btnF31Connect
            // 
            this.btnF31Connect.Location = new System.Drawing.Point(369, 19);
            this.btnF31Connect.Name = "btnF31Connect";
            this.btnF31Connect.Size = new System.Drawing.Size(134, 38);
            this.btnF31Connect.TabIndex = 15;
            this.btnF31Connect.Text = "Connect";
            this.btnF31Connect.UseVisualStyleBackColor = true;
            this.btnF31Connect.Click += new System.EventHandler(this.btnF31Connect_Click);
            // 
            // btnF31EnableInsertion
            // 
            this.btnF31EnableInsertion.Location = new System.Drawing.Point(255, 31);
            this.btnF31EnableInsertion.Name = "btnF31EnableInsertion";
            this.btnF31EnableInsertion.Size = new System.Drawing.Size(313, 40);
            this.btnF31EnableInsertion.TabIndex = 37;
            this.btnF31EnableInsertion.Text = "Enable Insert";
            this.btnF31EnableInsertion.UseVisualStyleBackColor = true;
            this.btnF31EnableInsertion.Click += new System.EventHandler(this.btnF31EnableInsertion_Click);
            // 
            // btnF31ForbidInsertion
            // 
            this.btnF31ForbidInsertion.Location = new System.Drawing.Point(609, 31);
            this.btnF31ForbidInsertion.Name = "btnF31ForbidInsertion";
            this.btnF31ForbidInsertion.Size = new System.Drawing.Size(262, 40);
            this.btnF31ForbidInsertion.TabIndex = 38;
            this.btnF31ForbidInsertion.Text = "Forbid Insert";
            this.btnF31ForbidInsertion.UseVisualStyleBackColor = true;
            this.btnF31ForbidInsertion.Click += new System.EventHandler(this.btnF31ForbidInsertion_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 569);
            this.Controls.Add(this.btnF31Disconnect);
            this.Controls.Add(this.btnF31Connect);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboF31Ports);
            this.Font = new System.Drawing.Font("Consolas", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComboBox cboF31Ports;
        private Label label2;
        private GroupBox groupBox2;
        private TextBox txtF31APDUResponse;
        private Label label5;
        private Button btnF31ICCTransmit;
        private TextBox txtF31APDUCommand;
        private Label label4;
        private Label label3;
        private TextBox txtF31ATR;
        private Button btnF31ICCPowerOff;
        private Button btnF31ICCPowerOn;
        private Button btnF31Status;
        private Button btnF31ResetRetain;
        private Button btnF31ResetEject;
        private Button btnF31ResetNoAction;
        private Button btnF31Disconnect;
        private Button btnF31Connect;
        private Button btnF31Retain;
        private Button btnF31Dispense;
        private Button btnMoveCardToICCPos;
        private Button btnF31MoveToRFPos;
        private Button btnF31RFActivate;
        private Button btnF31RFTransmit;
        private Button btnF31RFDeactivate;
        private Button btnF31Eject;
        private Button btnF31ForbidInsertion;
        private Button btnF31EnableInsertion;
    }
}
