/*
 * Lets the user create a timer or edit one, and sends it to the web interface reached through the
 * given profile. The constructor decides the source: nothing, an existing timer, or an EPG event.
 * The Load handler copies that source into the controls, then fetches recording locations
 * asynchronously, and Save is enabled only when that download finishes. The repeat choice is held
 * as a seven-bit day mask in Repeated, built by setRepeated and decoded back into radio buttons
 * and day check boxes on load. Save turns the date, start and end pickers into seconds since 1970
 * UTC, then either adds a timer or changes the old one, identified by its original service
 * reference and times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;
using System.Net;

namespace DreamboxManagerSuite.Forms
{
    public class frmAddTimer : Form
    {
        /// <summary>
        /// Unix epoch in UTC. The pickers' local times are converted to UTC before this is
        /// subtracted, so TimeBegin and TimeEnd are whole seconds since the epoch.
        /// </summary>
        private readonly DateTime JAN_01_1970 = DateTime.SpecifyKind(new DateTime(1970, 1, 1, 0,0,0), DateTimeKind.Utc);

        /// <summary>
        /// Day check boxes in Monday-to-Sunday order, so a list index is also the bit position in
        /// Repeated and the index in comboBoxWeekdayChoice.
        /// </summary>
        private List<CheckBox> checkBoxDayList = new List<CheckBox>();

        private clsProfile cProfile;
        private clsEPGData cEPGData;
        private clsE2Timer cE2Timer;

        /// <summary>
        /// Service the timer targets, filled from the EPG event, the edited timer or the service
        /// picker. btnSave_Click refuses to save while it is empty.
        /// </summary>
        private string ServiceReference;
        /// <summary>
        /// Event id passed through unchanged to the saved timer; it stays 0 when neither an EPG
        /// event nor an existing timer supplied one.
        /// </summary>
        private int EventID;
        /// <summary>
        /// Repeat mask with bit 0 for Monday through bit 6 for Sunday, so 31 means Monday to
        /// Friday, 127 means every day and 0 means once.
        /// </summary>
        private Byte Repeated;

        /// <summary>
        /// Result of the add or change call in btnSave_Click; it stays false until a save succeeds.
        /// </summary>
        private bool savedTimer;

        #region save information

        /// <summary>
        /// Lets the caller check, after the dialog closes, whether the web interface accepted the
        /// timer.
        /// </summary>
        public bool SavedSuccessfully
        {
            get { return savedTimer; }
        }

        #endregion

        #region customForm

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBoxAddTimer;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelAfterEventDo;
        private System.Windows.Forms.ComboBox comboBoxAfterEventDo;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.ComboBox comboBoxLocation;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.ComboBox comboBoxAction;
        private System.Windows.Forms.GroupBox groupBoxTimerType;
        private System.Windows.Forms.RadioButton radioButtonRepeateTypeDaily;
        private System.Windows.Forms.RadioButton radioButtonRepeateTypeOnce;
        private System.Windows.Forms.CheckBox checkBoxSu;
        private System.Windows.Forms.CheckBox checkBoxSa;
        private System.Windows.Forms.CheckBox checkBoxFr;
        private System.Windows.Forms.CheckBox checkBoxTh;
        private System.Windows.Forms.CheckBox checkBoxWe;
        private System.Windows.Forms.CheckBox checkBoxTu;
        private System.Windows.Forms.CheckBox checkBoxMo;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.ComboBox comboBoxWeekdayChoice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonRepeateTypeUserDefined;
        private System.Windows.Forms.RadioButton radioButtonRepeateTypeMoFr;
        private System.Windows.Forms.RadioButton radioButtonRepeateTypeWeekly;
        private System.Windows.Forms.TextBox txtServiceName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxSelectServiceButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Save starts disabled and is enabled later by the location download
        /// handler; Once is the default repeat choice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddTimer));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBoxAddTimer = new System.Windows.Forms.GroupBox();
            this.pictureBoxSelectServiceButton = new System.Windows.Forms.PictureBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.txtServiceName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelAfterEventDo = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.comboBoxAfterEventDo = new System.Windows.Forms.ComboBox();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.lblStart = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblAction = new System.Windows.Forms.Label();
            this.comboBoxAction = new System.Windows.Forms.ComboBox();
            this.groupBoxTimerType = new System.Windows.Forms.GroupBox();
            this.checkBoxSu = new System.Windows.Forms.CheckBox();
            this.checkBoxSa = new System.Windows.Forms.CheckBox();
            this.checkBoxFr = new System.Windows.Forms.CheckBox();
            this.checkBoxTh = new System.Windows.Forms.CheckBox();
            this.checkBoxWe = new System.Windows.Forms.CheckBox();
            this.checkBoxTu = new System.Windows.Forms.CheckBox();
            this.checkBoxMo = new System.Windows.Forms.CheckBox();
            this.labelDays = new System.Windows.Forms.Label();
            this.comboBoxWeekdayChoice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonRepeateTypeUserDefined = new System.Windows.Forms.RadioButton();
            this.radioButtonRepeateTypeMoFr = new System.Windows.Forms.RadioButton();
            this.radioButtonRepeateTypeWeekly = new System.Windows.Forms.RadioButton();
            this.radioButtonRepeateTypeDaily = new System.Windows.Forms.RadioButton();
            this.radioButtonRepeateTypeOnce = new System.Windows.Forms.RadioButton();
            this.groupBoxAddTimer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectServiceButton)).BeginInit();
            this.groupBoxTimerType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(822, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(732, 265);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBoxAddTimer
            // 
            this.groupBoxAddTimer.Controls.Add(this.pictureBoxSelectServiceButton);
            this.groupBoxAddTimer.Controls.Add(this.textBoxName);
            this.groupBoxAddTimer.Controls.Add(this.txtServiceName);
            this.groupBoxAddTimer.Controls.Add(this.labelName);
            this.groupBoxAddTimer.Controls.Add(this.comboBoxLocation);
            this.groupBoxAddTimer.Controls.Add(this.labelLocation);
            this.groupBoxAddTimer.Controls.Add(this.label2);
            this.groupBoxAddTimer.Controls.Add(this.labelAfterEventDo);
            this.groupBoxAddTimer.Controls.Add(this.textBoxDescription);
            this.groupBoxAddTimer.Controls.Add(this.labelDescription);
            this.groupBoxAddTimer.Controls.Add(this.comboBoxAfterEventDo);
            this.groupBoxAddTimer.Controls.Add(this.dateTimePickerEnd);
            this.groupBoxAddTimer.Controls.Add(this.lblEnd);
            this.groupBoxAddTimer.Controls.Add(this.dateTimePickerStart);
            this.groupBoxAddTimer.Controls.Add(this.lblStart);
            this.groupBoxAddTimer.Controls.Add(this.dateTimePickerDate);
            this.groupBoxAddTimer.Controls.Add(this.lblDate);
            this.groupBoxAddTimer.Controls.Add(this.lblAction);
            this.groupBoxAddTimer.Controls.Add(this.comboBoxAction);
            this.groupBoxAddTimer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxAddTimer.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAddTimer.Name = "groupBoxAddTimer";
            this.groupBoxAddTimer.Size = new System.Drawing.Size(481, 238);
            this.groupBoxAddTimer.TabIndex = 38;
            this.groupBoxAddTimer.TabStop = false;
            this.groupBoxAddTimer.Text = "Timer";
            // 
            // pictureBoxSelectServiceButton
            // 
            this.pictureBoxSelectServiceButton.Image = global::DreamboxManagerSuite.Properties.Resources.Search;
            this.pictureBoxSelectServiceButton.Location = new System.Drawing.Point(314, 157);
            this.pictureBoxSelectServiceButton.Name = "pictureBoxSelectServiceButton";
            this.pictureBoxSelectServiceButton.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSelectServiceButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSelectServiceButton.TabIndex = 70;
            this.pictureBoxSelectServiceButton.TabStop = false;
            this.pictureBoxSelectServiceButton.MouseLeave += new System.EventHandler(this.pictureBoxSelectServiceButton_MouseLeave);
            this.pictureBoxSelectServiceButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSelectServiceButton_MouseDown);
            this.pictureBoxSelectServiceButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSelectServiceButton_MouseUp);
            this.pictureBoxSelectServiceButton.MouseEnter += new System.EventHandler(this.pictureBoxSelectServiceButton_MouseEnter);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(128, 52);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(346, 20);
            this.textBoxName.TabIndex = 12;
            // 
            // txtServiceName
            // 
            this.txtServiceName.BackColor = System.Drawing.SystemColors.Window;
            this.txtServiceName.Location = new System.Drawing.Point(128, 156);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.ReadOnly = true;
            this.txtServiceName.Size = new System.Drawing.Size(200, 20);
            this.txtServiceName.TabIndex = 68;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(19, 56);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 66;
            this.labelName.Text = "Name:";
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxLocation.FormattingEnabled = true;
            this.comboBoxLocation.Location = new System.Drawing.Point(128, 211);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(200, 21);
            this.comboBoxLocation.TabIndex = 14;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(19, 215);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(51, 13);
            this.labelLocation.TabIndex = 59;
            this.labelLocation.Text = "Location:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 67;
            this.label2.Text = "Service:";
            // 
            // labelAfterEventDo
            // 
            this.labelAfterEventDo.AutoSize = true;
            this.labelAfterEventDo.Location = new System.Drawing.Point(19, 186);
            this.labelAfterEventDo.Name = "labelAfterEventDo";
            this.labelAfterEventDo.Size = new System.Drawing.Size(77, 13);
            this.labelAfterEventDo.TabIndex = 65;
            this.labelAfterEventDo.Text = "After event do:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(128, 78);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(346, 20);
            this.textBoxDescription.TabIndex = 13;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(19, 82);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(63, 13);
            this.labelDescription.TabIndex = 56;
            this.labelDescription.Text = "Description:";
            // 
            // comboBoxAfterEventDo
            // 
            this.comboBoxAfterEventDo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAfterEventDo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxAfterEventDo.FormattingEnabled = true;
            this.comboBoxAfterEventDo.Location = new System.Drawing.Point(128, 182);
            this.comboBoxAfterEventDo.Name = "comboBoxAfterEventDo";
            this.comboBoxAfterEventDo.Size = new System.Drawing.Size(200, 21);
            this.comboBoxAfterEventDo.TabIndex = 16;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "HH:mm";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(251, 130);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.ShowUpDown = true;
            this.dateTimePickerEnd.Size = new System.Drawing.Size(79, 20);
            this.dateTimePickerEnd.TabIndex = 4;
            this.dateTimePickerEnd.Value = new System.DateTime(2009, 8, 31, 13, 12, 0, 0);
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(216, 134);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(29, 13);
            this.lblEnd.TabIndex = 44;
            this.lblEnd.Text = "End:";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "HH:mm";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStart.Location = new System.Drawing.Point(128, 130);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.ShowUpDown = true;
            this.dateTimePickerStart.Size = new System.Drawing.Size(79, 20);
            this.dateTimePickerStart.TabIndex = 3;
            this.dateTimePickerStart.Value = new System.DateTime(2009, 8, 31, 13, 12, 0, 0);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(19, 134);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(32, 13);
            this.lblStart.TabIndex = 42;
            this.lblStart.Text = "Start:";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Location = new System.Drawing.Point(128, 104);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerDate.TabIndex = 2;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(19, 108);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(33, 13);
            this.lblDate.TabIndex = 40;
            this.lblDate.Text = "Date:";
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(21, 23);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(63, 13);
            this.lblAction.TabIndex = 39;
            this.lblAction.Text = "Timer Type:";
            // 
            // comboBoxAction
            // 
            this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxAction.FormattingEnabled = true;
            this.comboBoxAction.Location = new System.Drawing.Point(130, 19);
            this.comboBoxAction.Name = "comboBoxAction";
            this.comboBoxAction.Size = new System.Drawing.Size(200, 21);
            this.comboBoxAction.TabIndex = 1;
            this.comboBoxAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxAction_SelectedIndexChanged);
            // 
            // groupBoxTimerType
            // 
            this.groupBoxTimerType.Controls.Add(this.checkBoxSu);
            this.groupBoxTimerType.Controls.Add(this.checkBoxSa);
            this.groupBoxTimerType.Controls.Add(this.checkBoxFr);
            this.groupBoxTimerType.Controls.Add(this.checkBoxTh);
            this.groupBoxTimerType.Controls.Add(this.checkBoxWe);
            this.groupBoxTimerType.Controls.Add(this.checkBoxTu);
            this.groupBoxTimerType.Controls.Add(this.checkBoxMo);
            this.groupBoxTimerType.Controls.Add(this.labelDays);
            this.groupBoxTimerType.Controls.Add(this.comboBoxWeekdayChoice);
            this.groupBoxTimerType.Controls.Add(this.label1);
            this.groupBoxTimerType.Controls.Add(this.radioButtonRepeateTypeUserDefined);
            this.groupBoxTimerType.Controls.Add(this.radioButtonRepeateTypeMoFr);
            this.groupBoxTimerType.Controls.Add(this.radioButtonRepeateTypeWeekly);
            this.groupBoxTimerType.Controls.Add(this.radioButtonRepeateTypeDaily);
            this.groupBoxTimerType.Controls.Add(this.radioButtonRepeateTypeOnce);
            this.groupBoxTimerType.Location = new System.Drawing.Point(499, 12);
            this.groupBoxTimerType.Name = "groupBoxTimerType";
            this.groupBoxTimerType.Size = new System.Drawing.Size(413, 238);
            this.groupBoxTimerType.TabIndex = 39;
            this.groupBoxTimerType.TabStop = false;
            this.groupBoxTimerType.Text = "Repeat Type";
            // 
            // checkBoxSu
            // 
            this.checkBoxSu.AutoSize = true;
            this.checkBoxSu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSu.Location = new System.Drawing.Point(358, 175);
            this.checkBoxSu.Name = "checkBoxSu";
            this.checkBoxSu.Size = new System.Drawing.Size(45, 18);
            this.checkBoxSu.TabIndex = 74;
            this.checkBoxSu.Text = "Su";
            this.checkBoxSu.UseVisualStyleBackColor = true;
            // 
            // checkBoxSa
            // 
            this.checkBoxSa.AutoSize = true;
            this.checkBoxSa.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSa.Location = new System.Drawing.Point(313, 175);
            this.checkBoxSa.Name = "checkBoxSa";
            this.checkBoxSa.Size = new System.Drawing.Size(45, 18);
            this.checkBoxSa.TabIndex = 73;
            this.checkBoxSa.Text = "Sa";
            this.checkBoxSa.UseVisualStyleBackColor = true;
            // 
            // checkBoxFr
            // 
            this.checkBoxFr.AutoSize = true;
            this.checkBoxFr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFr.Location = new System.Drawing.Point(272, 175);
            this.checkBoxFr.Name = "checkBoxFr";
            this.checkBoxFr.Size = new System.Drawing.Size(41, 18);
            this.checkBoxFr.TabIndex = 72;
            this.checkBoxFr.Text = "Fr";
            this.checkBoxFr.UseVisualStyleBackColor = true;
            // 
            // checkBoxTh
            // 
            this.checkBoxTh.AutoSize = true;
            this.checkBoxTh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTh.Location = new System.Drawing.Point(227, 175);
            this.checkBoxTh.Name = "checkBoxTh";
            this.checkBoxTh.Size = new System.Drawing.Size(45, 18);
            this.checkBoxTh.TabIndex = 71;
            this.checkBoxTh.Text = "Th";
            this.checkBoxTh.UseVisualStyleBackColor = true;
            // 
            // checkBoxWe
            // 
            this.checkBoxWe.AutoSize = true;
            this.checkBoxWe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxWe.Location = new System.Drawing.Point(178, 175);
            this.checkBoxWe.Name = "checkBoxWe";
            this.checkBoxWe.Size = new System.Drawing.Size(49, 18);
            this.checkBoxWe.TabIndex = 70;
            this.checkBoxWe.Text = "We";
            this.checkBoxWe.UseVisualStyleBackColor = true;
            // 
            // checkBoxTu
            // 
            this.checkBoxTu.AutoSize = true;
            this.checkBoxTu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTu.Location = new System.Drawing.Point(133, 175);
            this.checkBoxTu.Name = "checkBoxTu";
            this.checkBoxTu.Size = new System.Drawing.Size(45, 18);
            this.checkBoxTu.TabIndex = 69;
            this.checkBoxTu.Text = "Tu";
            this.checkBoxTu.UseVisualStyleBackColor = true;
            // 
            // checkBoxMo
            // 
            this.checkBoxMo.AutoSize = true;
            this.checkBoxMo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMo.Location = new System.Drawing.Point(83, 175);
            this.checkBoxMo.Name = "checkBoxMo";
            this.checkBoxMo.Size = new System.Drawing.Size(47, 18);
            this.checkBoxMo.TabIndex = 68;
            this.checkBoxMo.Text = "Mo";
            this.checkBoxMo.UseVisualStyleBackColor = true;
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new System.Drawing.Point(43, 177);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(34, 13);
            this.labelDays.TabIndex = 75;
            this.labelDays.Text = "Days:";
            // 
            // comboBoxWeekdayChoice
            // 
            this.comboBoxWeekdayChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeekdayChoice.FormattingEnabled = true;
            this.comboBoxWeekdayChoice.Location = new System.Drawing.Point(149, 97);
            this.comboBoxWeekdayChoice.Name = "comboBoxWeekdayChoice";
            this.comboBoxWeekdayChoice.Size = new System.Drawing.Size(174, 21);
            this.comboBoxWeekdayChoice.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 67;
            this.label1.Text = "Choice of Weekday:";
            // 
            // radioButtonRepeateTypeUserDefined
            // 
            this.radioButtonRepeateTypeUserDefined.AutoSize = true;
            this.radioButtonRepeateTypeUserDefined.Location = new System.Drawing.Point(22, 153);
            this.radioButtonRepeateTypeUserDefined.Name = "radioButtonRepeateTypeUserDefined";
            this.radioButtonRepeateTypeUserDefined.Size = new System.Drawing.Size(85, 17);
            this.radioButtonRepeateTypeUserDefined.TabIndex = 5;
            this.radioButtonRepeateTypeUserDefined.Text = "User defined";
            this.radioButtonRepeateTypeUserDefined.UseVisualStyleBackColor = true;
            this.radioButtonRepeateTypeUserDefined.CheckedChanged += new System.EventHandler(this.radioButtonRepeateTypeUserDefined_CheckedChanged);
            // 
            // radioButtonRepeateTypeMoFr
            // 
            this.radioButtonRepeateTypeMoFr.AutoSize = true;
            this.radioButtonRepeateTypeMoFr.Location = new System.Drawing.Point(22, 130);
            this.radioButtonRepeateTypeMoFr.Name = "radioButtonRepeateTypeMoFr";
            this.radioButtonRepeateTypeMoFr.Size = new System.Drawing.Size(133, 17);
            this.radioButtonRepeateTypeMoFr.TabIndex = 4;
            this.radioButtonRepeateTypeMoFr.Text = "Monday through Friday";
            this.radioButtonRepeateTypeMoFr.UseVisualStyleBackColor = true;
            // 
            // radioButtonRepeateTypeWeekly
            // 
            this.radioButtonRepeateTypeWeekly.AutoSize = true;
            this.radioButtonRepeateTypeWeekly.Location = new System.Drawing.Point(22, 76);
            this.radioButtonRepeateTypeWeekly.Name = "radioButtonRepeateTypeWeekly";
            this.radioButtonRepeateTypeWeekly.Size = new System.Drawing.Size(61, 17);
            this.radioButtonRepeateTypeWeekly.TabIndex = 2;
            this.radioButtonRepeateTypeWeekly.Text = "Weekly";
            this.radioButtonRepeateTypeWeekly.UseVisualStyleBackColor = true;
            this.radioButtonRepeateTypeWeekly.CheckedChanged += new System.EventHandler(this.radioButtonRepeateTypeWeekly_CheckedChanged);
            // 
            // radioButtonRepeateTypeDaily
            // 
            this.radioButtonRepeateTypeDaily.AutoSize = true;
            this.radioButtonRepeateTypeDaily.Location = new System.Drawing.Point(22, 52);
            this.radioButtonRepeateTypeDaily.Name = "radioButtonRepeateTypeDaily";
            this.radioButtonRepeateTypeDaily.Size = new System.Drawing.Size(48, 17);
            this.radioButtonRepeateTypeDaily.TabIndex = 1;
            this.radioButtonRepeateTypeDaily.Text = "Daily";
            this.radioButtonRepeateTypeDaily.UseVisualStyleBackColor = true;
            // 
            // radioButtonRepeateTypeOnce
            // 
            this.radioButtonRepeateTypeOnce.AutoSize = true;
            this.radioButtonRepeateTypeOnce.Checked = true;
            this.radioButtonRepeateTypeOnce.Location = new System.Drawing.Point(22, 26);
            this.radioButtonRepeateTypeOnce.Name = "radioButtonRepeateTypeOnce";
            this.radioButtonRepeateTypeOnce.Size = new System.Drawing.Size(51, 17);
            this.radioButtonRepeateTypeOnce.TabIndex = 0;
            this.radioButtonRepeateTypeOnce.TabStop = true;
            this.radioButtonRepeateTypeOnce.Text = "Once";
            this.radioButtonRepeateTypeOnce.UseVisualStyleBackColor = true;
            // 
            // frmAddTimer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(924, 297);
            this.Controls.Add(this.groupBoxTimerType);
            this.Controls.Add(this.groupBoxAddTimer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddTimer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add new timer";
            this.Load += new System.EventHandler(this.frmAddTimer_Load);
            this.groupBoxAddTimer.ResumeLayout(false);
            this.groupBoxAddTimer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelectServiceButton)).EndInit();
            this.groupBoxTimerType.ResumeLayout(false);
            this.groupBoxTimerType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region constructors
        /// <summary>
        /// constructor for default timer
        /// </summary>
        /// <param name="Profile">profile of webinterface</param>
        public frmAddTimer(clsProfile Profile)
        {
            // New empty timer; no service is chosen until the user picks one with the search icon.
            Initialize();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Add new timer");
            cProfile = Profile;
        }

        /// <summary>
        /// constructor for edit existing timer
        /// </summary>
        /// <param name="Profile">profile of webinterface</param>
        /// <param name="E2Timer">information about timer</param>
        public frmAddTimer(clsProfile Profile, clsE2Timer E2Timer)
        {
            // Initialize clears cE2Timer and cEPGData, so the timer must be assigned after it;
            // with the order reversed the form would open as a new timer.
            Initialize();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Edit timer");
            cProfile = Profile;
            cE2Timer = E2Timer;
        }

        /// <summary>
        /// constructor for new timer with detailed information about epg event data
        /// </summary>
        /// <param name="Profile">profile of webinterface</param>
        /// <param name="EPGData">epg event data</param>
        public frmAddTimer(clsProfile Profile, clsEPGData EPGData)
        {
            Initialize();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Add new timer");
            cProfile = Profile;
            // Set after Initialize for the same reason; Load then copies the event's service, id,
            // times and texts into the form.
            cEPGData = EPGData;
        }
        #endregion

        /// <summary>
        /// Shared setup for every constructor: builds the controls, fills the three lists in the
        /// index order the rest of the form relies on, and resets per-timer state.
        /// </summary>
        private void Initialize()
        {            
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);

            #region initialize as new timer
            //save information
            savedTimer = false;

            // Index 0 is Record and 1 is Zap; the index is stored directly as JustPlay and
            // restored from it, so the order must not change.
            comboBoxAction.Items.Add(clsLanguage.GetString("Record"));
            comboBoxAction.Items.Add(clsLanguage.GetString("Zap"));
            comboBoxAction.SelectedIndex=0;

            // The index 0 to 3 is saved as AfterEvent and restored from it on edit, so this order
            // must match the timer's values.
            comboBoxAfterEventDo.Items.Add(clsLanguage.GetString("Nothing"));
            comboBoxAfterEventDo.Items.Add(clsLanguage.GetString("Standby"));
            comboBoxAfterEventDo.Items.Add(clsLanguage.GetString("Deepstandby"));
            comboBoxAfterEventDo.Items.Add(clsLanguage.GetString("Auto"));
            comboBoxAfterEventDo.SelectedIndex = 0;

            // Monday comes first so the selected index equals the bit that setRepeated sets for a
            // weekly timer.
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Monday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Tuesday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Wednesday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Thursday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Friday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Saturday"));
            comboBoxWeekdayChoice.Items.Add(clsLanguage.GetString("Sunday"));
            comboBoxWeekdayChoice.SelectedIndex = 0;
            // Only checking the Weekly radio button enables this list.
            comboBoxWeekdayChoice.Enabled = false;

            //create checkboxlist
            checkBoxDayList.Add(checkBoxMo);
            checkBoxDayList.Add(checkBoxTu);
            checkBoxDayList.Add(checkBoxWe);
            checkBoxDayList.Add(checkBoxTh);
            checkBoxDayList.Add(checkBoxFr);
            checkBoxDayList.Add(checkBoxSa);
            checkBoxDayList.Add(checkBoxSu);

            //inizialize defaults
            Repeated = 0;
            // Empty means no service has been chosen yet; btnSave_Click tests its length.
            ServiceReference = "";
            EventID = 0;
            cE2Timer = null;
            cEPGData = null;
            #endregion
        }

        #region window management



        /// <summary>
        /// Fills the form from an EPG event if one was given, otherwise from an existing timer,
        /// then starts the location download.
        /// </summary>
        private void frmAddTimer_Load(object sender, EventArgs e)
        {
            #region picturebox position fix
            // Reparenting the icon into the read-only service box and docking it right draws it
            // inside the box at its right edge.
            pictureBoxSelectServiceButton.Parent = txtServiceName;
            pictureBoxSelectServiceButton.Dock = DockStyle.Right;

            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.pictureBoxSelectServiceButton, clsLanguage.GetString("Select service"));
            #endregion

            #region with epg entry
            // EPG data takes priority over an existing timer if both were set.
            if (cEPGData != null)
            {
                ServiceReference = cEPGData.E2EventServiceReference;
                EventID = Convert.ToInt32(cEPGData.E2EventID);

                dateTimePickerDate.Value = cEPGData.E2EventStartDate;
                // The same start value feeds both the date picker and the HH:mm start picker; each
                // one shows only its own part.
                dateTimePickerStart.Value = cEPGData.E2EventStartDate;
                dateTimePickerEnd.Value = cEPGData.E2EventEndDate;

                txtServiceName.Text = cEPGData.E2EventServiceName;
                textBoxName.Text = cEPGData.E2EventTitle;
                textBoxDescription.Text = cEPGData.E2EventDescription;

                // The day check boxes stay disabled while the repeat choice keeps its Once
                // default.
                setCheckBoxDayState(false);
            #endregion
            #region exist timer
            }else if (cE2Timer != null)
            {
                ServiceReference = cE2Timer.ServiceReference;
                EventID = cE2Timer.EventID;

                dateTimePickerDate.Value = cE2Timer.E2EventStartDate;
                dateTimePickerStart.Value= cE2Timer.E2EventStartDate;
                dateTimePickerEnd.Value = cE2Timer.E2EventEndDate;

                txtServiceName.Text = cE2Timer.ServiceName;
                textBoxName.Text = cE2Timer.Name;
                textBoxDescription.Text = cE2Timer.Description;

                // Setting the action index fires comboBoxAction_SelectedIndexChanged, which hides
                // the end time for Zap.
                comboBoxAction.SelectedIndex = cE2Timer.JustPlay;
                comboBoxAfterEventDo.SelectedIndex=cE2Timer.AfterEvent;

                // Known masks map straight to radio buttons: 31 to Monday through Friday and 127
                // to Daily. Any other nonzero mask is decoded bit by bit.
                if (cE2Timer.Repeated != 0)
                {
                    if (cE2Timer.Repeated == 31)
                        radioButtonRepeateTypeMoFr.Checked = true;
                    else if (cE2Timer.Repeated == 127)
                        radioButtonRepeateTypeDaily.Checked = true;
                    else
                    {
                        Byte repeatedByte = cE2Timer.Repeated;
                        int NumberOfDays = 0;
                        int weekDay = 0;
                        List<int> Days = new List<int>();
                        // Walks bits 0 to 6, shifting right on each pass. Days collects every set
                        // bit, and weekDay records the pass where only one bit is left, which is
                        // the highest set day. Example: 4 shifts as 4, 2, 1, giving weekDay 2
                        // (Wednesday) and Days [2]. For 5, Days is [0, 2].
                        for (int bitTest = 0; bitTest < 7; bitTest++)
                        {
                            if (repeatedByte == 1)
                                weekDay = bitTest;
                            if ((repeatedByte & 1) == 1)
                            {
                                Days.Add(bitTest);
                                NumberOfDays++;
                            }
                            repeatedByte =Convert.ToByte(repeatedByte>>1);
                        }

                        // A single day becomes Weekly with that day selected. Several days become
                        // User defined with the matching check boxes ticked.
                        if (NumberOfDays == 1)
                        {
                            radioButtonRepeateTypeWeekly.Checked = true;
                            comboBoxWeekdayChoice.SelectedIndex = weekDay;
                        }
                        else
                        {
                            radioButtonRepeateTypeUserDefined.Checked = true;
                            for (int i = 0; i < Days.Count; i++)
                                checkBoxDayList[Days[i]].Checked = true;
                        }
                    }
                }
            }
            #endregion

            // The wait cursor is set before the asynchronous request and cleared in the completion
            // handler.
            clsWebDreamboxClient cWebClient = new clsWebDreamboxClient(cProfile, "/web/getlocations");
            cWebClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(DownloadLocationsCompletedEventHandler);
            this.UseWaitCursor = true;
            cWebClient.DownloadStringAsync();
        }

        /// <summary>
        /// On success, binds the parsed locations and, for an edit, tries to select the timer's
        /// folder. On error, shows the message. Save is enabled in both cases.
        /// </summary>
        private void DownloadLocationsCompletedEventHandler(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                //parse xml data
                clsLocationList cLocations = new clsLocationList();
                comboBoxLocation.DisplayMember = "E2Location";
                comboBoxLocation.ValueMember = "E2Location";

                // Both members are E2Location, so comboBoxLocation.Text is the folder name that
                // Save stores as DirName.
                comboBoxLocation.DataSource = cLocations.getLocationList(e.Result);

                if (cE2Timer != null)
                {
                    // Any exception from selecting the old folder is ignored, leaving the
                    // selection the binding made.
                    try
                    {
                        comboBoxLocation.Text = cE2Timer.DirName;
                    }
                    catch { }
                }
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }

            // Reached on both success and error, so saving stays possible even without a location
            // list.
            btnSave.Enabled = true;
            this.UseWaitCursor = false;
        }
       
        #endregion

        #region buttons

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a new timer object from the controls and sends it either as an add or as a change
        /// of the edited timer. The dialog closes only when the web interface accepts it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ServiceReference.Length != 0)
            {
                clsE2Timer cNewTimer = new clsE2Timer();

                // Repeated is rebuilt from the radio buttons on every click, so bits from an
                // earlier failed attempt do not carry over.
                resetRepeated();
                if (radioButtonRepeateTypeDaily.Checked == true)
                {
                    for (int day = 0; day < 7; day++)
                        setRepeated(day);
                }
                else if (radioButtonRepeateTypeMoFr.Checked == true)
                {
                    // Sets bits 0 to 4, Monday through Friday, giving 31.
                    for (int day = 0; day < 5; day++)
                        setRepeated(day);
                }
                else if (radioButtonRepeateTypeWeekly.Checked == true)
                {
                    // Index 0 is Monday, so the selected index is the bit to set.
                    setRepeated(comboBoxWeekdayChoice.SelectedIndex);
                }
                else if (radioButtonRepeateTypeUserDefined.Checked == true)
                {
                    for (int day = 0; day < checkBoxDayList.Count; day++)
                    {
                        if (checkBoxDayList[day].Checked == true)
                            setRepeated(day);
                    }
                }
                else
                {
                    Repeated = 0;
                }

                string strDate=dateTimePickerDate.Text;
                string strStart=dateTimePickerStart.Text;
                string strEnd = dateTimePickerEnd.Text;

                // Date and time texts are joined and parsed as local time, then converted to UTC
                // before the seconds since the epoch are taken.
                DateTime DateTimeBase = Convert.ToDateTime(strDate + " " + strStart).ToUniversalTime();
                TimeSpan tsStart = DateTimeBase.Subtract(JAN_01_1970);

                TimeSpan tsBaseToEnd = Convert.ToDateTime(strDate + " " + strEnd).ToUniversalTime() - DateTimeBase;
                TimeSpan tsEnd;
                // An end earlier than the start means the event runs past midnight, so the end is
                // taken on the next day. Example: start 23:30 and end 00:45 give a negative span,
                // so the end becomes 00:45 the following day, 75 minutes after the start.
                if (tsBaseToEnd.TotalSeconds < 0)
                {
                    DateTime dateNewDay = Convert.ToDateTime(strDate).AddDays(1);

                    DateTime date1 = Convert.ToDateTime(dateNewDay.ToShortDateString() + " " + strEnd).ToUniversalTime();
                    tsEnd = date1.Subtract(JAN_01_1970);
                }
                else
                {
                    tsEnd = Convert.ToDateTime(strDate + " " + strEnd).ToUniversalTime().Subtract(JAN_01_1970);
                }

                cNewTimer.Repeated = Repeated;
                cNewTimer.TimeBegin = Convert.ToInt32(tsStart.TotalSeconds);
                cNewTimer.TimeEnd = Convert.ToInt32(tsEnd.TotalSeconds);
                cNewTimer.ServiceReference = ServiceReference;
                cNewTimer.Name = textBoxName.Text;
                cNewTimer.Description = textBoxDescription.Text;
                cNewTimer.DirName = comboBoxLocation.Text;
                cNewTimer.JustPlay = comboBoxAction.SelectedIndex;
                cNewTimer.AfterEvent = comboBoxAfterEventDo.SelectedIndex;
                cNewTimer.EventID = EventID;
                // An edited timer keeps its disabled flag; a new timer gets false.
                cNewTimer.Disabled = cE2Timer != null && cE2Timer.Disabled;

                this.UseWaitCursor = true;
                // The change call receives the original service reference and begin and end times,
                // which identify the timer being replaced.
                if (cE2Timer != null)
                    savedTimer = cNewTimer.ChangeTimer(cProfile, cE2Timer.ServiceReference, cE2Timer.TimeBegin, cE2Timer.TimeEnd);
                else
                    savedTimer = cNewTimer.AddTimer(cProfile);
                this.UseWaitCursor = false;
                // The web interface's response text is shown either way, with an information or
                // warning icon depending on the result.
                MessageBox.Show(string.Format("{0}\n\n{1}",clsLanguage.GetString("Webinterface response:"), cNewTimer.GetTimerAddResultString), "DreamboxManagerSuite", MessageBoxButtons.OK, savedTimer ? MessageBoxIcon.Information : MessageBoxIcon.Warning);

                // On failure the dialog stays open so the user can adjust the values and retry.
                if (savedTimer==true)
                    Close();
            }
            else
            {
                MessageBox.Show(clsLanguage.GetString("You have to select a valid service for timer-recording."),"DreamboxManagerSuite",MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Index 0 (Record) shows the end time and enables the location; Zap hides the end time and
        /// disables the location.
        /// </summary>
        private void comboBoxAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblEnd.Visible = comboBoxAction.SelectedIndex == 0;
            dateTimePickerEnd.Visible = comboBoxAction.SelectedIndex == 0;
            comboBoxLocation.Enabled = comboBoxAction.SelectedIndex == 0;
        }

        #endregion

        #region methods for format string of repeated
        /// <summary>
        /// ORs in the bit worth 2^day; for example, day 4 (Friday) adds 16.
        /// </summary>
        private void setRepeated(int day)
        {
            Repeated = Convert.ToByte(Repeated | Convert.ToByte(Math.Pow(2, day)));
        }

        private void resetRepeated()
        {
            Repeated = 0;
        }

        /// <summary>
        /// Enables or disables all seven day check boxes together.
        /// </summary>
        private void setCheckBoxDayState(bool value)
        {
            for(int i=0; i<checkBoxDayList.Count; i++)
                checkBoxDayList[i].Enabled = value;
        }
        #endregion

        #region radioButton radioButtonRepeateTypeWeekly
        /// <summary>
        /// The weekday list is usable only while Weekly is checked.
        /// </summary>
        private void radioButtonRepeateTypeWeekly_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxWeekdayChoice.Enabled = radioButtonRepeateTypeWeekly.Checked;
        }
        #endregion

        #region radioButton radioButtonRepeateTypeUserDefined
        /// <summary>
        /// The day check boxes are editable only while User defined is checked.
        /// </summary>
        private void radioButtonRepeateTypeUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            setCheckBoxDayState(radioButtonRepeateTypeUserDefined.Checked);
        }
        #endregion

        #region picturebox
        /// <summary>
        /// Enter, press and leave swap the icon images so the picture box looks like a button.
        /// </summary>
        private void pictureBoxSelectServiceButton_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxSelectServiceButton.Cursor = Cursors.Default;
            pictureBoxSelectServiceButton.Image = Properties.Resources.SearchEnter;
        }

        private void pictureBoxSelectServiceButton_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxSelectServiceButton.Image = Properties.Resources.Search;
        }

        private void pictureBoxSelectServiceButton_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBoxSelectServiceButton.Image = Properties.Resources.SearchDown;
        }

        /// <summary>
        /// Releasing the mouse opens the service picker. On OK, its reference replaces
        /// ServiceReference, which Save requires, and its name fills the service box.
        /// </summary>
        private void pictureBoxSelectServiceButton_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBoxSelectServiceButton.Image = Properties.Resources.SearchEnter;

            frmSelectService cSelectService = new frmSelectService(cProfile);
            if(cSelectService.ShowDialog(this)==DialogResult.OK)
            {
                ServiceReference = cSelectService.ServiceReference;
                txtServiceName.Text=cSelectService.ServiceName;
            }
        }
        #endregion
    }
}
