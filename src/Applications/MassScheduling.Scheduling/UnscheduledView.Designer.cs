namespace Qualerex.MassScheduling.Scheduling
{
    partial class UnscheduledView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("01b1e5c6-8a40-42ee-b5cc-b55209ded525"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("347691cd-dd8f-4dcf-a2b4-55c56713a9c1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("01b1e5c6-8a40-42ee-b5cc-b55209ded525"), -1);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ugbModalities = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugModalities = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblDurationValue = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblStudy = new System.Windows.Forms.Label();
            this.cboSPS = new System.Windows.Forms.ComboBox();
            this.lblDuration = new System.Windows.Forms.Label();
            this.ugbDetails = new Infragistics.Win.Misc.UltraGroupBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.distributeCtr = new Qualerex.MassScheduling.Common.UI.DistributeMassSchedulingCallInLettersControl();
            this.ckbPrint = new System.Windows.Forms.CheckBox();
            this.ugTimeSlots = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblDurationException = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.dtSchedStartDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtSchedEndTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtSchedEndDate = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker();
            this.dtSchedStartTime = new System.Windows.Forms.DateTimePicker();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnScheduleSingle = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnScheduleSelected = new System.Windows.Forms.Button();
            this.toolTipMgr = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.UnscheduledPatientsDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.ProceduresDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.DefaultTimeslotsDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.UnscheduledPresenterSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabSmartPartInfo1 = new Microsoft.Practices.CompositeUI.WinForms.TabSmartPartInfo();
            this.buttonGuiAction1 = new Velneto.RISr2.Datastore.WebReference.ButtonGuiAction();
            this.infoProvider = new Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider();
            this.ugbPatientList = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugPatientList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._UnscheduledViewUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UnscheduledViewUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UnscheduledViewUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UnscheduledViewUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._UnscheduledViewAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbModalities)).BeginInit();
            this.ugbModalities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugModalities)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbDetails)).BeginInit();
            this.ugbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugTimeSlots)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UnscheduledPatientsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProceduresDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultTimeslotsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnscheduledPresenterSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGuiAction1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPatientList)).BeginInit();
            this.ugbPatientList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugPatientList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitContainer1.Location = new System.Drawing.Point(0, 18);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ugbModalities);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ugbDetails);
            this.splitContainer1.Panel2.Controls.Add(this.panel8);
            this.splitContainer1.Size = new System.Drawing.Size(491, 653);
            this.splitContainer1.SplitterDistance = 223;
            this.splitContainer1.TabIndex = 0;
            // 
            // ugbModalities
            // 
            this.ugbModalities.Controls.Add(this.ugModalities);
            this.ugbModalities.Controls.Add(this.panel3);
            this.ugbModalities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbModalities.Location = new System.Drawing.Point(0, 0);
            this.ugbModalities.Name = "ugbModalities";
            this.ugbModalities.Size = new System.Drawing.Size(491, 223);
            this.ugbModalities.TabIndex = 21;
            this.ugbModalities.Text = "Study and Modality";
            // 
            // ugModalities
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugModalities.DisplayLayout.Appearance = appearance1;
            this.ugModalities.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugModalities.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugModalities.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugModalities.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugModalities.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugModalities.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugModalities.DisplayLayout.MaxColScrollRegions = 1;
            this.ugModalities.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugModalities.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugModalities.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ugModalities.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugModalities.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ugModalities.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugModalities.DisplayLayout.Override.CellAppearance = appearance8;
            this.ugModalities.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.ugModalities.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugModalities.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ugModalities.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ugModalities.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugModalities.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ugModalities.DisplayLayout.Override.RowAppearance = appearance11;
            this.ugModalities.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugModalities.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugModalities.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugModalities.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugModalities.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugModalities.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugModalities.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ugModalities.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugModalities.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugModalities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugModalities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugModalities.Location = new System.Drawing.Point(3, 74);
            this.ugModalities.Name = "ugModalities";
            this.ugModalities.Size = new System.Drawing.Size(485, 146);
            this.ugModalities.TabIndex = 10;
            this.ugModalities.Text = "ultraGrid1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblDurationValue);
            this.panel3.Controls.Add(this.lblMinutes);
            this.panel3.Controls.Add(this.lblStudy);
            this.panel3.Controls.Add(this.cboSPS);
            this.panel3.Controls.Add(this.lblDuration);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(485, 58);
            this.panel3.TabIndex = 14;
            // 
            // lblDurationValue
            // 
            this.lblDurationValue.Location = new System.Drawing.Point(322, 28);
            this.lblDurationValue.Name = "lblDurationValue";
            this.lblDurationValue.Size = new System.Drawing.Size(35, 13);
            this.lblDurationValue.TabIndex = 12;
            this.lblDurationValue.Text = "label2";
            this.lblDurationValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(354, 28);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 13;
            this.lblMinutes.Text = "minutes";
            // 
            // lblStudy
            // 
            this.lblStudy.AccessibleName = "JustTranslate";
            this.lblStudy.AutoSize = true;
            this.lblStudy.Location = new System.Drawing.Point(3, 9);
            this.lblStudy.Name = "lblStudy";
            this.lblStudy.Size = new System.Drawing.Size(37, 13);
            this.lblStudy.TabIndex = 10;
            this.lblStudy.Text = "Study:";
            // 
            // cboSPS
            // 
            this.cboSPS.FormattingEnabled = true;
            this.cboSPS.Location = new System.Drawing.Point(6, 25);
            this.cboSPS.Name = "cboSPS";
            this.cboSPS.Size = new System.Drawing.Size(231, 21);
            this.cboSPS.TabIndex = 3;
            this.cboSPS.SelectedIndexChanged += new System.EventHandler(this.cboSPS_SelectedIndexChanged);
            this.cboSPS.MouseHover += new System.EventHandler(this.cboSPS_MouseHover);
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Location = new System.Drawing.Point(273, 28);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(50, 13);
            this.lblDuration.TabIndex = 11;
            this.lblDuration.Text = "Durarion:";
            // 
            // ugbDetails
            // 
            this.ugbDetails.Controls.Add(this.splitContainer3);
            this.ugbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbDetails.Location = new System.Drawing.Point(0, 0);
            this.ugbDetails.Name = "ugbDetails";
            this.ugbDetails.Size = new System.Drawing.Size(491, 402);
            this.ugbDetails.TabIndex = 19;
            this.ugbDetails.Text = "Details";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 16);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.ultraExpandableGroupBox1);
            this.splitContainer3.Panel1.Controls.Add(this.ckbPrint);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.ugTimeSlots);
            this.splitContainer3.Panel2.Controls.Add(this.lblDurationException);
            this.splitContainer3.Panel2.Controls.Add(this.panel1);
            this.splitContainer3.Size = new System.Drawing.Size(485, 383);
            this.splitContainer3.SplitterDistance = 242;
            this.splitContainer3.TabIndex = 0;
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(485, 225);
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 17);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(485, 225);
            this.ultraExpandableGroupBox1.StyleSetName = "Mass Scheduling";
            this.ultraExpandableGroupBox1.TabIndex = 19;
            this.ultraExpandableGroupBox1.Text = "Distribution Parameters";
            this.ultraExpandableGroupBox1.ExpandedStateChanged += new System.EventHandler(this.ultraExpandableGroupBox1_ExpandedStateChanged);
            this.ultraExpandableGroupBox1.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.ultraExpandableGroupBox1_ExpandedStateChanging);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.distributeCtr);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(479, 203);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // distributeCtr
            // 
            this.distributeCtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributeCtr.Location = new System.Drawing.Point(0, 0);
            this.distributeCtr.Name = "distributeCtr";
            this.distributeCtr.Size = new System.Drawing.Size(479, 203);
            this.distributeCtr.TabIndex = 0;
            // 
            // ckbPrint
            // 
            this.ckbPrint.AutoSize = true;
            this.ckbPrint.Checked = true;
            this.ckbPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbPrint.Location = new System.Drawing.Point(0, 0);
            this.ckbPrint.Name = "ckbPrint";
            this.ckbPrint.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ckbPrint.Size = new System.Drawing.Size(485, 17);
            this.ckbPrint.TabIndex = 18;
            this.ckbPrint.Text = "Distribute Letters";
            this.ckbPrint.UseVisualStyleBackColor = true;
            this.ckbPrint.CheckedChanged += new System.EventHandler(this.ckbPrint_CheckedChanged);
            // 
            // ugTimeSlots
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugTimeSlots.DisplayLayout.Appearance = appearance13;
            this.ugTimeSlots.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugTimeSlots.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ugTimeSlots.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugTimeSlots.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ugTimeSlots.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugTimeSlots.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ugTimeSlots.DisplayLayout.MaxColScrollRegions = 1;
            this.ugTimeSlots.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugTimeSlots.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugTimeSlots.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ugTimeSlots.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugTimeSlots.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ugTimeSlots.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugTimeSlots.DisplayLayout.Override.CellAppearance = appearance20;
            this.ugTimeSlots.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.ugTimeSlots.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ugTimeSlots.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ugTimeSlots.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ugTimeSlots.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugTimeSlots.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ugTimeSlots.DisplayLayout.Override.RowAppearance = appearance23;
            this.ugTimeSlots.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugTimeSlots.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugTimeSlots.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugTimeSlots.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugTimeSlots.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugTimeSlots.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugTimeSlots.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ugTimeSlots.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugTimeSlots.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugTimeSlots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugTimeSlots.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugTimeSlots.Location = new System.Drawing.Point(0, 93);
            this.ugTimeSlots.Name = "ugTimeSlots";
            this.ugTimeSlots.Size = new System.Drawing.Size(485, 44);
            this.ugTimeSlots.TabIndex = 15;
            this.ugTimeSlots.Text = "ultraGrid1";
            // 
            // lblDurationException
            // 
            this.lblDurationException.AutoSize = true;
            this.lblDurationException.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDurationException.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDurationException.Location = new System.Drawing.Point(0, 75);
            this.lblDurationException.Name = "lblDurationException";
            this.lblDurationException.Size = new System.Drawing.Size(125, 18);
            this.lblDurationException.TabIndex = 16;
            this.lblDurationException.Text = "Duration Exception";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDateRange);
            this.panel1.Controls.Add(this.dtSchedStartDate);
            this.panel1.Controls.Add(this.lblEndDate);
            this.panel1.Controls.Add(this.dtSchedEndTime);
            this.panel1.Controls.Add(this.lblStartDate);
            this.panel1.Controls.Add(this.dtSchedEndDate);
            this.panel1.Controls.Add(this.dtSchedStartTime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 75);
            this.panel1.TabIndex = 13;
            // 
            // lblDateRange
            // 
            this.lblDateRange.AccessibleName = "JustTranslate";
            this.lblDateRange.AutoSize = true;
            this.lblDateRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDateRange.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateRange.Location = new System.Drawing.Point(0, 0);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(154, 18);
            this.lblDateRange.TabIndex = 17;
            this.lblDateRange.Text = "Scheduling Dates Range";
            // 
            // dtSchedStartDate
            // 
            this.dtSchedStartDate.Location = new System.Drawing.Point(80, 23);
            this.dtSchedStartDate.Name = "dtSchedStartDate";
            this.dtSchedStartDate.Size = new System.Drawing.Size(167, 20);
            this.dtSchedStartDate.TabIndex = 4;
            this.dtSchedStartDate.Value = new System.DateTime(2014, 7, 30, 0, 0, 0, 0);
            this.dtSchedStartDate.ValueChanged += new System.EventHandler(this.dtSchedStartDate_ValueChanged);
            // 
            // lblEndDate
            // 
            this.lblEndDate.AccessibleName = "JustTranslate";
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(3, 49);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(55, 13);
            this.lblEndDate.TabIndex = 12;
            this.lblEndDate.Text = "End Date:";
            // 
            // dtSchedEndTime
            // 
            this.dtSchedEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtSchedEndTime.Location = new System.Drawing.Point(260, 46);
            this.dtSchedEndTime.Name = "dtSchedEndTime";
            this.dtSchedEndTime.ShowUpDown = true;
            this.dtSchedEndTime.Size = new System.Drawing.Size(167, 20);
            this.dtSchedEndTime.TabIndex = 5;
            this.dtSchedEndTime.Value = new System.DateTime(2014, 7, 30, 0, 0, 0, 0);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AccessibleName = "JustTranslate";
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(3, 24);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(58, 13);
            this.lblStartDate.TabIndex = 11;
            this.lblStartDate.Text = "Start Date:";
            // 
            // dtSchedEndDate
            // 
            this.dtSchedEndDate.Location = new System.Drawing.Point(80, 46);
            this.dtSchedEndDate.Name = "dtSchedEndDate";
            this.dtSchedEndDate.Size = new System.Drawing.Size(167, 20);
            this.dtSchedEndDate.TabIndex = 5;
            this.dtSchedEndDate.Value = new System.DateTime(2014, 7, 30, 0, 0, 0, 0);
            // 
            // dtSchedStartTime
            // 
            this.dtSchedStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtSchedStartTime.Location = new System.Drawing.Point(260, 23);
            this.dtSchedStartTime.Name = "dtSchedStartTime";
            this.dtSchedStartTime.ShowUpDown = true;
            this.dtSchedStartTime.Size = new System.Drawing.Size(167, 20);
            this.dtSchedStartTime.TabIndex = 4;
            this.dtSchedStartTime.Value = new System.DateTime(2014, 7, 30, 0, 0, 0, 0);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnScheduleSingle);
            this.panel8.Controls.Add(this.btnClose);
            this.panel8.Controls.Add(this.btnScheduleSelected);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 402);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(491, 24);
            this.panel8.TabIndex = 17;
            // 
            // btnScheduleSingle
            // 
            this.btnScheduleSingle.Location = new System.Drawing.Point(147, 0);
            this.btnScheduleSingle.Name = "btnScheduleSingle";
            this.btnScheduleSingle.Size = new System.Drawing.Size(135, 23);
            this.btnScheduleSingle.TabIndex = 16;
            this.btnScheduleSingle.Text = "Search Single";
            this.btnScheduleSingle.UseVisualStyleBackColor = true;
            this.btnScheduleSingle.Click += new System.EventHandler(this.btnScheduleSingle_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(292, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(135, 23);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnScheduleSelected
            // 
            this.btnScheduleSelected.Location = new System.Drawing.Point(0, 0);
            this.btnScheduleSelected.Name = "btnScheduleSelected";
            this.btnScheduleSelected.Size = new System.Drawing.Size(135, 23);
            this.btnScheduleSelected.TabIndex = 14;
            this.btnScheduleSelected.Text = "Schedule Selected";
            this.btnScheduleSelected.UseVisualStyleBackColor = true;
            this.btnScheduleSelected.Click += new System.EventHandler(this.btnScheduleSelected_Click);
            // 
            // toolTipMgr
            // 
            this.toolTipMgr.ContainingControl = this;
            this.toolTipMgr.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(430, 152);
            this.panel2.TabIndex = 18;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // tabSmartPartInfo1
            // 
            this.tabSmartPartInfo1.Description = "";
            this.tabSmartPartInfo1.Title = "";
            this.infoProvider.Items.Add(this.tabSmartPartInfo1);
            // 
            // buttonGuiAction1
            // 
            this.buttonGuiAction1.DataSetName = "ButtonGuiAction";
            this.buttonGuiAction1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ugbPatientList
            // 
            this.ugbPatientList.Controls.Add(this.ugPatientList);
            this.ugbPatientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbPatientList.Location = new System.Drawing.Point(0, 0);
            this.ugbPatientList.Name = "ugbPatientList";
            this.ugbPatientList.Size = new System.Drawing.Size(683, 671);
            this.ugbPatientList.TabIndex = 20;
            this.ugbPatientList.Text = "Patients";
            // 
            // ugPatientList
            // 
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugPatientList.DisplayLayout.Appearance = appearance25;
            this.ugPatientList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugPatientList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.ugPatientList.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugPatientList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.ugPatientList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugPatientList.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.ugPatientList.DisplayLayout.MaxColScrollRegions = 1;
            this.ugPatientList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugPatientList.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugPatientList.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ugPatientList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugPatientList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ugPatientList.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugPatientList.DisplayLayout.Override.CellAppearance = appearance32;
            this.ugPatientList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugPatientList.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ugPatientList.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.ugPatientList.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.ugPatientList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugPatientList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.ugPatientList.DisplayLayout.Override.RowAppearance = appearance35;
            this.ugPatientList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugPatientList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugPatientList.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugPatientList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            this.ugPatientList.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugPatientList.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.ugPatientList.DisplayLayout.RowSelectorImages.DataChangedImage = null;
            this.ugPatientList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugPatientList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugPatientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugPatientList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugPatientList.Location = new System.Drawing.Point(3, 16);
            this.ugPatientList.Name = "ugPatientList";
            this.ugPatientList.Size = new System.Drawing.Size(677, 652);
            this.ugPatientList.TabIndex = 10;
            this.ugPatientList.Text = "ultraGrid1";
            this.ugPatientList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugPatientList_InitializeLayout);
            this.ugPatientList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugPatientList_MouseDown);
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.CompressUnpinnedTabs = false;
            dockableControlPane1.Control = this.splitContainer1;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(581, 0, 598, 671);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Scheduling Details";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(491, 671);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this.ultraDockManager1.HostControl = this;
            // 
            // _UnscheduledViewUnpinnedTabAreaLeft
            // 
            this._UnscheduledViewUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._UnscheduledViewUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this._UnscheduledViewUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._UnscheduledViewUnpinnedTabAreaLeft.Name = "_UnscheduledViewUnpinnedTabAreaLeft";
            this._UnscheduledViewUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._UnscheduledViewUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 671);
            this._UnscheduledViewUnpinnedTabAreaLeft.TabIndex = 21;
            // 
            // _UnscheduledViewUnpinnedTabAreaRight
            // 
            this._UnscheduledViewUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._UnscheduledViewUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this._UnscheduledViewUnpinnedTabAreaRight.Location = new System.Drawing.Point(1179, 0);
            this._UnscheduledViewUnpinnedTabAreaRight.Name = "_UnscheduledViewUnpinnedTabAreaRight";
            this._UnscheduledViewUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._UnscheduledViewUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 671);
            this._UnscheduledViewUnpinnedTabAreaRight.TabIndex = 22;
            // 
            // _UnscheduledViewUnpinnedTabAreaTop
            // 
            this._UnscheduledViewUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._UnscheduledViewUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this._UnscheduledViewUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._UnscheduledViewUnpinnedTabAreaTop.Name = "_UnscheduledViewUnpinnedTabAreaTop";
            this._UnscheduledViewUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._UnscheduledViewUnpinnedTabAreaTop.Size = new System.Drawing.Size(1179, 0);
            this._UnscheduledViewUnpinnedTabAreaTop.TabIndex = 23;
            // 
            // _UnscheduledViewUnpinnedTabAreaBottom
            // 
            this._UnscheduledViewUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._UnscheduledViewUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this._UnscheduledViewUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 671);
            this._UnscheduledViewUnpinnedTabAreaBottom.Name = "_UnscheduledViewUnpinnedTabAreaBottom";
            this._UnscheduledViewUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._UnscheduledViewUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1179, 0);
            this._UnscheduledViewUnpinnedTabAreaBottom.TabIndex = 24;
            // 
            // _UnscheduledViewAutoHideControl
            // 
            this._UnscheduledViewAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this._UnscheduledViewAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._UnscheduledViewAutoHideControl.Name = "_UnscheduledViewAutoHideControl";
            this._UnscheduledViewAutoHideControl.Owner = this.ultraDockManager1;
            this._UnscheduledViewAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._UnscheduledViewAutoHideControl.TabIndex = 25;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.windowDockingArea1.Location = new System.Drawing.Point(683, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(496, 671);
            this.windowDockingArea1.TabIndex = 26;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.splitContainer1);
            this.dockableWindow1.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(491, 671);
            this.dockableWindow1.TabIndex = 27;
            // 
            // UnscheduledView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._UnscheduledViewAutoHideControl);
            this.Controls.Add(this.ugbPatientList);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._UnscheduledViewUnpinnedTabAreaBottom);
            this.Controls.Add(this._UnscheduledViewUnpinnedTabAreaTop);
            this.Controls.Add(this._UnscheduledViewUnpinnedTabAreaRight);
            this.Controls.Add(this._UnscheduledViewUnpinnedTabAreaLeft);
            this.Name = "UnscheduledView";
            this.Size = new System.Drawing.Size(1179, 671);
            this.Load += new System.EventHandler(this.UnscheduledView_Load);
            this.VisibleChanged += new System.EventHandler(this.UnscheduledView_VisibleChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbModalities)).EndInit();
            this.ugbModalities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugModalities)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbDetails)).EndInit();
            this.ugbDetails.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugTimeSlots)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UnscheduledPatientsDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProceduresDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultTimeslotsDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnscheduledPresenterSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGuiAction1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPatientList)).EndInit();
            this.ugbPatientList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugPatientList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.BindingSource UnscheduledPatientsDataSource;
        private System.Windows.Forms.BindingSource ProceduresDataSource;
        private System.Windows.Forms.BindingSource DefaultTimeslotsDataSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.BindingSource UnscheduledPresenterSource;
        private Microsoft.Practices.CompositeUI.WinForms.TabSmartPartInfo tabSmartPartInfo1;
        private Velneto.RISr2.Datastore.WebReference.ButtonGuiAction buttonGuiAction1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipMgr;
        private Infragistics.Win.Misc.UltraGroupBox ugbPatientList;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugPatientList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox ugbModalities;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugModalities;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblDurationValue;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblStudy;
        private System.Windows.Forms.ComboBox cboSPS;
        private System.Windows.Forms.Label lblDuration;
        private Infragistics.Win.Misc.UltraGroupBox ugbDetails;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panel1;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker dtSchedStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtSchedEndTime;
        private System.Windows.Forms.Label lblStartDate;
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.VelnetoDateTimePicker dtSchedEndDate;
        private System.Windows.Forms.DateTimePicker dtSchedStartTime;
        private Qualerex.MassScheduling.Common.UI.DistributeMassSchedulingCallInLettersControl distributeCtr;
        private System.Windows.Forms.CheckBox ckbPrint;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugTimeSlots;
        private System.Windows.Forms.Label lblDurationException;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnScheduleSingle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnScheduleSelected;
        private Infragistics.Win.UltraWinDock.AutoHideControl _UnscheduledViewAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UnscheduledViewUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UnscheduledViewUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UnscheduledViewUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UnscheduledViewUnpinnedTabAreaLeft;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.Label lblDateRange;
        private Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider infoProvider;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
    }
}
