namespace Qualerex.MassScheduling.Scheduling
{
    partial class SinglePatientSchedulingView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabSmartPartInfo1 = new Microsoft.Practices.CompositeUI.WinForms.TabSmartPartInfo();
            this.infoProvider = new Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnEditPatient = new System.Windows.Forms.Button();
            this.btnRemoveFromGroup = new System.Windows.Forms.Button();
            this.btnAddToGroup = new System.Windows.Forms.Button();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnPrintCallInLetter = new System.Windows.Forms.Button();
            this.ugbPatientScreeningGroupList = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugPatientScreeningGroupList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.PatientSchedulingDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPatientScreeningGroupList)).BeginInit();
            this.ugbPatientScreeningGroupList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugPatientScreeningGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatientSchedulingDataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSmartPartInfo1
            // 
            this.tabSmartPartInfo1.Description = "";
            this.tabSmartPartInfo1.Title = "";
            // 
            // infoProvider
            // 
            this.infoProvider.Items.Add(this.tabSmartPartInfo1);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonsPanel.Controls.Add(this.btnClose);
            this.buttonsPanel.Controls.Add(this.btnEditPatient);
            this.buttonsPanel.Controls.Add(this.btnRemoveFromGroup);
            this.buttonsPanel.Controls.Add(this.btnAddToGroup);
            this.buttonsPanel.Controls.Add(this.btnPrintReport);
            this.buttonsPanel.Controls.Add(this.btnPrintCallInLetter);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonsPanel.Location = new System.Drawing.Point(597, 0);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(160, 561);
            this.buttonsPanel.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(18, 526);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(124, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnEditPatient
            // 
            this.btnEditPatient.Location = new System.Drawing.Point(18, 165);
            this.btnEditPatient.Name = "btnEditPatient";
            this.btnEditPatient.Size = new System.Drawing.Size(124, 23);
            this.btnEditPatient.TabIndex = 4;
            this.btnEditPatient.Text = "Edit Patient";
            this.btnEditPatient.UseVisualStyleBackColor = true;
            this.btnEditPatient.Click += new System.EventHandler(this.btnEditPatient_Click);
            // 
            // btnRemoveFromGroup
            // 
            this.btnRemoveFromGroup.Location = new System.Drawing.Point(18, 117);
            this.btnRemoveFromGroup.Name = "btnRemoveFromGroup";
            this.btnRemoveFromGroup.Size = new System.Drawing.Size(124, 23);
            this.btnRemoveFromGroup.TabIndex = 3;
            this.btnRemoveFromGroup.Text = "Remove From Group";
            this.btnRemoveFromGroup.UseVisualStyleBackColor = true;
            this.btnRemoveFromGroup.Click += new System.EventHandler(this.btnRemoveFromGroup_Click);
            // 
            // btnAddToGroup
            // 
            this.btnAddToGroup.Location = new System.Drawing.Point(18, 88);
            this.btnAddToGroup.Name = "btnAddToGroup";
            this.btnAddToGroup.Size = new System.Drawing.Size(124, 23);
            this.btnAddToGroup.TabIndex = 2;
            this.btnAddToGroup.Text = "Add to Group";
            this.btnAddToGroup.UseVisualStyleBackColor = true;
            this.btnAddToGroup.Click += new System.EventHandler(this.btnAddToGroup_Click);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Location = new System.Drawing.Point(18, 42);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(124, 23);
            this.btnPrintReport.TabIndex = 1;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnPrintCallInLetter
            // 
            this.btnPrintCallInLetter.Location = new System.Drawing.Point(18, 13);
            this.btnPrintCallInLetter.Name = "btnPrintCallInLetter";
            this.btnPrintCallInLetter.Size = new System.Drawing.Size(124, 23);
            this.btnPrintCallInLetter.TabIndex = 0;
            this.btnPrintCallInLetter.Text = "Print Call-in Letter";
            this.btnPrintCallInLetter.UseVisualStyleBackColor = true;
            this.btnPrintCallInLetter.Click += new System.EventHandler(this.btnPrintCallInLetter_Click);
            // 
            // ugbPatientScreeningGroupList
            // 
            this.ugbPatientScreeningGroupList.Controls.Add(this.ugPatientScreeningGroupList);
            this.ugbPatientScreeningGroupList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbPatientScreeningGroupList.Location = new System.Drawing.Point(0, 0);
            this.ugbPatientScreeningGroupList.Name = "ugbPatientScreeningGroupList";
            this.ugbPatientScreeningGroupList.Size = new System.Drawing.Size(597, 561);
            this.ugbPatientScreeningGroupList.TabIndex = 21;
            this.ugbPatientScreeningGroupList.Text = "Study and Modality";
            // 
            // ugPatientScreeningGroupList
            // 
            this.ugPatientScreeningGroupList.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugPatientScreeningGroupList.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugPatientScreeningGroupList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugPatientScreeningGroupList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugPatientScreeningGroupList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugPatientScreeningGroupList.Location = new System.Drawing.Point(3, 16);
            this.ugPatientScreeningGroupList.Name = "ugPatientScreeningGroupList";
            this.ugPatientScreeningGroupList.Size = new System.Drawing.Size(591, 542);
            this.ugPatientScreeningGroupList.TabIndex = 0;
            this.ugPatientScreeningGroupList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugPatientScreeningGroupList_MouseDown);
            // 
            // SinglePatientSchedulingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugbPatientScreeningGroupList);
            this.Controls.Add(this.buttonsPanel);
            this.Name = "SinglePatientSchedulingView";
            this.Size = new System.Drawing.Size(757, 561);
            this.buttonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbPatientScreeningGroupList)).EndInit();
            this.ugbPatientScreeningGroupList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugPatientScreeningGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatientSchedulingDataSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel buttonsPanel;
        private System.Windows.Forms.Button btnEditPatient;
        private System.Windows.Forms.Button btnRemoveFromGroup;
        private System.Windows.Forms.Button btnAddToGroup;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnPrintCallInLetter;
        private Infragistics.Win.Misc.UltraGroupBox ugbPatientScreeningGroupList;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugPatientScreeningGroupList;
        private System.Windows.Forms.BindingSource PatientSchedulingDataSource;
        private System.Windows.Forms.Button btnClose;
        private Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider infoProvider;
    }
}
