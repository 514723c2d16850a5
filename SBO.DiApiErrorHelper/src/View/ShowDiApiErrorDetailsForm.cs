/*
 * Shows a DI-API error to the user, with a grid of possible reasons and solutions that they can
 * tick off as checked or tried. The constructor sorts the exception's solutions into view-model
 * rows, fills the connection header fields and marks rows the controller reports as already tried.
 * Load then binds those same rows to the grid and sets up its columns. When the form closes, the
 * GUIDs of all ticked rows are saved back through the controller under the same source, error code
 * and database name. The link labels open further help in the default browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SBO.DiApiErrorHelper.Control;
using SBO.DiApiErrorHelper.Model;

namespace SBO.DiApiErrorHelper.View
{
    public class ShowDiApiErrorDetailsForm : XtraForm
    {
        public DiApiErrorException Exception { get; }

        public string Source { get; }

        public string DatabaseName { get; }

        public string ConnectionDescription { get; }

        /// <summary>
        /// Grid rows shared across the form's lifecycle: filled and pre-ticked in the constructor,
        /// bound in Load, and read for ticked GUIDs in FormClosing.
        /// </summary>
        private readonly List<SolutionViewModel> _dataSource;
        /// <summary>
        /// Stores and retrieves the tried-reason GUIDs, keyed by source, error code and database
        /// name.
        /// </summary>
        private readonly DiApiErrorController _diApiErrorController;

        private IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelMoreInfo;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraGrid.GridControl gridControlReasons;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReasons;
        private System.Windows.Forms.LinkLabel linkLabelSapNotes;
        private System.Windows.Forms.LinkLabel linkLabelGoogle;
        private System.Windows.Forms.Label label4;
        private SimpleButton buttonOK;
        private TextEdit textBoxErrorCode;
        private TextEdit textBoxErrorDescription;
        private System.Windows.Forms.Label label5;
        private TextEdit textEditServername;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private TextEdit textEditDbType;
        private TextEdit textEditDbUser;
        private TextEdit textEditSapUser;

        /// <summary>
        /// The four optional connection values default to "" and are shown as "?" in the header.
        /// </summary>
        public ShowDiApiErrorDetailsForm(DiApiErrorException exception, string source, string databaseName, string connectionDescription, string servername = "",
            string dbType = "", string databaseUser = "", string sapUser = "")
        {
            this.Exception = exception;
            this.Source = source;
            this.DatabaseName = databaseName;
            this.ConnectionDescription = connectionDescription;

            InitializeComponent();
            this._diApiErrorController = new DiApiErrorController();

            // Most likely reasons come first. OrderByDescending is stable, so solutions with equal
            // likelihood keep their incoming order.
            var possibleSolutions = this.Exception.ErrorDetails.Solutions.OrderByDescending(x => x.LikelihoodOfThisBeingTheReason).ToList();
            this._dataSource =
                possibleSolutions.Select(x => new SolutionViewModel(x.Guid, x.Reason, x.ReasonDetails, x.Solution))
                    .ToList();

            // The header fields are filled before the load, so a failed load leaves them as given.
            this.textEditServername.Text = String.IsNullOrWhiteSpace(servername) ? "?" : servername;
            // Null, empty and whitespace-only values all become "?". For example, "  " is
            // displayed as "?".
            this.textEditDbType.Text = String.IsNullOrWhiteSpace( dbType ) ? "?" : dbType;
            this.textEditSapUser.Text = String.IsNullOrWhiteSpace( sapUser ) ? "?" : sapUser;
            this.textEditDbUser.Text = String.IsNullOrWhiteSpace( databaseUser ) ? "?" : databaseUser;

            try
            {
                // A saved GUID with no matching row is ignored. If two rows shared a GUID, only
                // the first would be ticked.
                foreach (var triedReasonGuid in this._diApiErrorController.LoadCheckedAndTriedReasonGuids(source, exception.ErrorDetails.ErrorCode, databaseName))
                {
                    var tried = this._dataSource.FirstOrDefault(x => x.Guid == triedReasonGuid);
                    if (tried != null)
                    {
                        tried.Done = true;
                    }
                }
            }
            catch
            {
                // We don't really care if this fails.  Probably means we can't connect to the database, but
                // might also mean we can't read/write to the server/database.
            }
        }

        private void ShowDiApiErrorDetailsForm_Load(object sender, EventArgs e)
        {
            // The title set by the designer is replaced here, appending the connection
            // description.
            this.Text = "Error connecting to DI-API: " + this.ConnectionDescription;

            this.textBoxErrorCode.Text = this.Exception.ErrorDetails.ErrorCode;
            this.textBoxErrorDescription.Text = this.Exception.ErrorDetails.ErrorDescription;

            // The grid builds its columns from SolutionViewModel's public properties. Because of
            // that, the Columns["..."] lookups below depend on those exact property names.
            gridControlReasons.DataSource = _dataSource;

            // Each row's ReasonDetails text is drawn as an indented preview line beneath the row.
            gridViewReasons.PreviewFieldName = "ReasonDetails";
            gridViewReasons.PreviewIndent = 15;

            var solutionColumn = this.gridViewReasons.Columns["Solution"];
            // A memo editor lets long solution text wrap, together with RowAutoHeight below.
            solutionColumn.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            solutionColumn.OptionsColumn.AllowEdit = false;

            var possibleReasonColumn = this.gridViewReasons.Columns["Reason"];
            possibleReasonColumn.Caption = "Possible reason";

            // Reason and Solution are made read-only, and ReasonDetails and Guid are hidden. That
            // leaves this checkbox as the only thing the user can edit.
            var doneColumn = this.gridViewReasons.Columns["Done"];
            doneColumn.Caption = "Checked/Tried this";
            doneColumn.MaxWidth = 100;

            // Disable the other no-editable columns.
            possibleReasonColumn.OptionsColumn.AllowEdit = false;

            this.gridViewReasons.OptionsView.RowAutoHeight = true;
            this.gridViewReasons.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewReasons.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gridViewReasons.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewReasons.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridViewReasons.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.gridViewReasons.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewReasons.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewReasons.OptionsCustomization.AllowFilter = false;
            this.gridViewReasons.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewReasons.OptionsCustomization.AllowGroup = false;
            this.gridViewReasons.OptionsCustomization.AllowQuickHideColumns = false;

            // We display these in the Preview instead.
            this.gridViewReasons.Columns["ReasonDetails"].Visible = false;

            // We need the guid to be able to match and save the checked/done fields, but
            // we're not interested in seeing it.
            this.gridViewReasons.Columns["Guid"].Visible = false;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabelMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the URL from the error details to the operating system, which opens it in the
            // default handler.
            Process.Start(this.Exception.ErrorDetails.MoreInfoUrl);
        }

        private void ShowDiApiErrorDetailsForm_Shown(object sender, EventArgs e)
        {
            // We need to call BestFit after the window has been rendered, otherwise it won't properly take the window size into
            // account when we resize the "Solution" column in the grid below.
            this.gridViewReasons.Columns["Reason"].BestFit();
        }

        private void linkLabelSapNotes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Jump to the SAP note search page
            Process.Start("https://www.vendor.example/Link/SapNotes");
        }

        /// <summary>
        /// Error code and description are URL-escaped as one query. For example, code -4008 with
        /// description "X" becomes "SAP%20Business%20One%20DI-API%20Error%20-4008%20X".
        /// </summary>
        private void linkLabelGoogle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Jump to the Google search page
            Process.Start("https://www.google.com/search?q=" + Uri.EscapeDataString("SAP Business One DI-API Error " + this.Exception.ErrorDetails.ErrorCode + " " +
                          this.Exception.ErrorDetails.ErrorDescription));
        }

        /// <summary>
        /// Runs on every close, whether by OK, Escape or the window's close box. It saves only the
        /// GUIDs of rows whose Done is true, so unticking a row drops it from the saved set.
        /// </summary>
        private void ShowDiApiErrorDetailsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._diApiErrorController.SaveCheckedAndTriedReasons(this.Source, this.Exception.ErrorDetails.ErrorCode, this.DatabaseName, _dataSource.Where(x => x.Done).Select(x => x.Guid).ToList());
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls and wires the Load, Shown, FormClosing and link
        /// handlers. buttonOK is both AcceptButton and CancelButton with DialogResult.Cancel, so
        /// Enter and Escape both close the form and trigger the save.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelMoreInfo = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.gridControlReasons = new DevExpress.XtraGrid.GridControl();
            this.gridViewReasons = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.linkLabelSapNotes = new System.Windows.Forms.LinkLabel();
            this.linkLabelGoogle = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonOK = new SimpleButton();
            this.textBoxErrorCode = new TextEdit();
            this.textBoxErrorDescription = new TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.textEditServername = new TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textEditDbType = new TextEdit();
            this.textEditDbUser = new TextEdit();
            this.textEditSapUser = new TextEdit();
            ((ISupportInitialize)this.gridControlReasons).BeginInit();
            ((ISupportInitialize)this.gridViewReasons).BeginInit();
            ((ISupportInitialize)this.textBoxErrorCode.Properties).BeginInit();
            ((ISupportInitialize)this.textBoxErrorDescription.Properties).BeginInit();
            ((ISupportInitialize)this.textEditServername.Properties).BeginInit();
            ((ISupportInitialize)this.textEditDbType.Properties).BeginInit();
            ((ISupportInitialize)this.textEditDbUser.Properties).BeginInit();
            ((ISupportInitialize)this.textEditSapUser.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "SAP Error Code:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(302, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Description:";
            // 
            // linkLabelMoreInfo
            // 
            this.linkLabelMoreInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLabelMoreInfo.AutoSize = true;
            this.linkLabelMoreInfo.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabelMoreInfo.Location = new Point(12, 470);
            this.linkLabelMoreInfo.Name = "linkLabelMoreInfo";
            this.linkLabelMoreInfo.Size = new Size(258, 16);
            this.linkLabelMoreInfo.TabIndex = 8;
            this.linkLabelMoreInfo.TabStop = true;
            this.linkLabelMoreInfo.Text = "Learn more about this error and how to fix it";
            this.linkLabelMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelMoreInfo_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 70);
            this.label3.Name = "label3";
            this.label3.Size = new Size(223, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Possible reasons and solutions how to fix this";
            // 
            // gridControlReasons
            // 
            this.gridControlReasons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlReasons.Location = new Point(12, 86);
            this.gridControlReasons.MainView = this.gridViewReasons;
            this.gridControlReasons.Name = "gridControlReasons";
            this.gridControlReasons.Size = new Size(874, 378);
            this.gridControlReasons.TabIndex = 7;
            this.gridControlReasons.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewReasons });
            // 
            // gridViewReasons
            // 
            this.gridViewReasons.Appearance.EvenRow.BackColor = Color.WhiteSmoke;
            this.gridViewReasons.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewReasons.Appearance.OddRow.BackColor = Color.White;
            this.gridViewReasons.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewReasons.Appearance.Row.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.gridViewReasons.Appearance.Row.Options.UseFont = true;
            this.gridViewReasons.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewReasons.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewReasons.GridControl = this.gridControlReasons;
            this.gridViewReasons.Name = "gridViewReasons";
            this.gridViewReasons.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewReasons.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewReasons.OptionsView.ShowGroupPanel = false;
            this.gridViewReasons.OptionsView.ShowIndicator = false;
            this.gridViewReasons.OptionsView.ShowPreview = true;
            // 
            // linkLabelSapNotes
            // 
            this.linkLabelSapNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLabelSapNotes.AutoSize = true;
            this.linkLabelSapNotes.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabelSapNotes.Location = new Point(294, 470);
            this.linkLabelSapNotes.Name = "linkLabelSapNotes";
            this.linkLabelSapNotes.Size = new Size(210, 16);
            this.linkLabelSapNotes.TabIndex = 9;
            this.linkLabelSapNotes.TabStop = true;
            this.linkLabelSapNotes.Text = "Search for this error on SAP Notes";
            this.linkLabelSapNotes.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSapNotes_LinkClicked);
            // 
            // linkLabelGoogle
            // 
            this.linkLabelGoogle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLabelGoogle.AutoSize = true;
            this.linkLabelGoogle.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabelGoogle.Location = new Point(525, 470);
            this.linkLabelGoogle.Name = "linkLabelGoogle";
            this.linkLabelGoogle.Size = new Size(189, 16);
            this.linkLabelGoogle.TabIndex = 10;
            this.linkLabelGoogle.TabStop = true;
            this.linkLabelGoogle.Text = "Search for this error on Google";
            this.linkLabelGoogle.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelGoogle_LinkClicked);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Maroon;
            this.label4.Location = new Point(509, 70);
            this.label4.Name = "label4";
            this.label4.Size = new Size(373, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Please go through each of the possible reason and mark them as tried below";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.Cancel;
            this.buttonOK.Location = new Point(811, 470);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOk_Click);
            // 
            // textBoxErrorCode
            // 
            this.textBoxErrorCode.Location = new Point(105, 32);
            this.textBoxErrorCode.Name = "textBoxErrorCode";
            this.textBoxErrorCode.Properties.ReadOnly = true;
            this.textBoxErrorCode.Size = new Size(191, 20);
            this.textBoxErrorCode.TabIndex = 2;
            // 
            // textBoxErrorDescription
            // 
            this.textBoxErrorDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxErrorDescription.Location = new Point(372, 32);
            this.textBoxErrorDescription.Name = "textBoxErrorDescription";
            this.textBoxErrorDescription.Properties.ReadOnly = true;
            this.textBoxErrorDescription.Size = new Size(510, 20);
            this.textBoxErrorDescription.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 9);
            this.label5.Name = "label5";
            this.label5.Size = new Size(69, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Servername:";
            // 
            // textEditServername
            // 
            this.textEditServername.Location = new Point(105, 6);
            this.textEditServername.Name = "textEditServername";
            this.textEditServername.Properties.ReadOnly = true;
            this.textEditServername.Size = new Size(191, 20);
            this.textEditServername.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(492, 9);
            this.label6.Name = "label6";
            this.label6.Size = new Size(49, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "DB User:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(687, 9);
            this.label7.Name = "label7";
            this.label7.Size = new Size(55, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "SAP User:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(302, 9);
            this.label8.Name = "label8";
            this.label8.Size = new Size(51, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "DB Type:";
            // 
            // textEditDbType
            // 
            this.textEditDbType.Location = new Point(372, 6);
            this.textEditDbType.Name = "textEditDbType";
            this.textEditDbType.Properties.ReadOnly = true;
            this.textEditDbType.Size = new Size(114, 20);
            this.textEditDbType.TabIndex = 2;
            // 
            // textEditDbUser
            // 
            this.textEditDbUser.Location = new Point(547, 6);
            this.textEditDbUser.Name = "textEditDbUser";
            this.textEditDbUser.Properties.ReadOnly = true;
            this.textEditDbUser.Size = new Size(134, 20);
            this.textEditDbUser.TabIndex = 2;
            // 
            // textEditSapUser
            // 
            this.textEditSapUser.Location = new Point(748, 6);
            this.textEditSapUser.Name = "textEditSapUser";
            this.textEditSapUser.Properties.ReadOnly = true;
            this.textEditSapUser.Size = new Size(134, 20);
            this.textEditSapUser.TabIndex = 2;
            // 
            // ShowDiApiErrorDetailsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(898, 505);
            this.Controls.Add(this.textBoxErrorDescription);
            this.Controls.Add(this.textEditSapUser);
            this.Controls.Add(this.textEditDbUser);
            this.Controls.Add(this.textEditDbType);
            this.Controls.Add(this.textEditServername);
            this.Controls.Add(this.textBoxErrorCode);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridControlReasons);
            this.Controls.Add(this.linkLabelGoogle);
            this.Controls.Add(this.linkLabelSapNotes);
            this.Controls.Add(this.linkLabelMoreInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new Size(886, 393);
            this.Name = "ShowDiApiErrorDetailsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Error connecting to DI-API";
            this.FormClosing += new FormClosingEventHandler(this.ShowDiApiErrorDetailsForm_FormClosing);
            this.Load += new EventHandler(this.ShowDiApiErrorDetailsForm_Load);
            this.Shown += new EventHandler(this.ShowDiApiErrorDetailsForm_Shown);
            ((ISupportInitialize)this.gridControlReasons).EndInit();
            ((ISupportInitialize)this.gridViewReasons).EndInit();
            ((ISupportInitialize)this.textBoxErrorCode.Properties).EndInit();
            ((ISupportInitialize)this.textBoxErrorDescription.Properties).EndInit();
            ((ISupportInitialize)this.textEditServername.Properties).EndInit();
            ((ISupportInitialize)this.textEditDbType.Properties).EndInit();
            ((ISupportInitialize)this.textEditDbUser.Properties).EndInit();
            ((ISupportInitialize)this.textEditSapUser.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One grid row per possible solution. Its property names double as the grid column names
        /// used in Load.
        /// </summary>
        private class SolutionViewModel
        {
            public string Guid { get; }

            public string Reason { get; }

            public string ReasonDetails { get; }

            public string Solution { get; }

            /// <summary>
            /// The only settable property, written both from saved GUIDs in the constructor and by
            /// the grid checkbox.
            /// </summary>
            public bool Done { get; set; }

            public SolutionViewModel(String guid, string reason, string reasonDetails, string solution)
            {
                this.Guid = guid;
                this.Reason = reason;
                this.ReasonDetails = reasonDetails;
                this.Solution = solution;
            }
        }
    }
}
