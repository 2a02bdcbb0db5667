/*
 * Builds in code a fixed-size dialog that lists screening groups and adds the patient to the one
 * picked. The caller calls InitData with the patient and the groups to leave out before showing
 * it; the presenter is created new and injected. OK, or a double-click on a group, writes the
 * membership and closes the dialog with OK. Cancel closes it without any change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Qualerex.MassScheduling.Common;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Qualerex.MassScheduling.Scheduling.SinglePatientScheduling
{
    /// <summary>
    /// Lets the user add the patient to one of the active screening groups of the type that do not hold the patient yet.
    /// </summary>
    public class AddPatientToGroupView : Form
    {
        private AddPatientToGroupPresenter m_Presenter;
        private OpenAddPatientToGroupEventArgs argOpenAddPatientToGroupEventArgs;
        private ListBox lstScreeningGroups = new ListBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        [CreateNew]
        public AddPatientToGroupPresenter Presenter
        {
            get { return m_Presenter; }
            set { m_Presenter = value; }
        }

        public AddPatientToGroupView()
        {
            Text = GUIIntercept.ApplyTranslation("Add To Group");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 260);
            Label lblScreeningGroups = new Label();
            lblScreeningGroups.Text = GUIIntercept.ApplyTranslation("Screening Group");
            lblScreeningGroups.SetBounds(12, 9, 296, 20);
            lstScreeningGroups.SetBounds(12, 32, 296, 180);
            btnOK.Text = GUIIntercept.ApplyTranslation("OK");
            btnOK.SetBounds(152, 224, 75, 25);
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel");
            btnCancel.SetBounds(233, 224, 75, 25);
            // Cancel closes the form through its DialogResult alone, without running a handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblScreeningGroups, lstScreeningGroups, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
            lstScreeningGroups.DoubleClick += btnOK_Click;
        }

        public void InitData(OpenAddPatientToGroupEventArgs openAddPatientToGroupEventArgs)
        {
            argOpenAddPatientToGroupEventArgs = openAddPatientToGroupEventArgs;
            lstScreeningGroups.DisplayMember = "NAME";
            lstScreeningGroups.ValueMember = "MM_SCREEN_GROUP_KEY";
            lstScreeningGroups.DataSource = Presenter.getScreeningGroups(openAddPatientToGroupEventArgs.ScreenGroupKeys);
            // OK stays off when no group is left to offer.
            btnOK.Enabled = lstScreeningGroups.Items.Count > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedValue comes from the bound MM_SCREEN_GROUP_KEY column. With no selection the
            // check fails, nothing is written, and the dialog stays open.
            if (lstScreeningGroups.SelectedValue is decimal)
            {
                Presenter.AddPatientToScreeningGroup(argOpenAddPatientToGroupEventArgs.PatientKey, (decimal)lstScreeningGroups.SelectedValue);
                // Setting DialogResult closes the modal dialog, and this only happens after the
                // membership row has been added.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
