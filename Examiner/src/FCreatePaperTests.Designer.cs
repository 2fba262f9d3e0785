namespace Examiner
{
    partial class FCreatePaperTests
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.nudNumberOfTestCopies = new System.Windows.Forms.NumericUpDown();
            this.chkCreateRightAnswerList = new System.Windows.Forms.CheckBox();
            this.chkSaveTests = new System.Windows.Forms.CheckBox();
            this.txtFolderToSaveTests = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfTestCopies)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Число вариантов:";
            this.nudNumberOfTestCopies.Location = new System.Drawing.Point(130, 12);
            this.nudNumberOfTestCopies.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudNumberOfTestCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfTestCopies.Name = "nudNumberOfTestCopies";
            this.nudNumberOfTestCopies.Size = new System.Drawing.Size(60, 20);
            this.nudNumberOfTestCopies.TabIndex = 1;
            this.nudNumberOfTestCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.chkCreateRightAnswerList.AutoSize = true;
            this.chkCreateRightAnswerList.Checked = true;
            this.chkCreateRightAnswerList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateRightAnswerList.Location = new System.Drawing.Point(15, 40);
            this.chkCreateRightAnswerList.Name = "chkCreateRightAnswerList";
            this.chkCreateRightAnswerList.Size = new System.Drawing.Size(220, 17);
            this.chkCreateRightAnswerList.TabIndex = 2;
            this.chkCreateRightAnswerList.Text = "Создать список правильных ответов";
            this.chkCreateRightAnswerList.UseVisualStyleBackColor = true;
            this.chkSaveTests.AutoSize = true;
            this.chkSaveTests.Location = new System.Drawing.Point(15, 63);
            this.chkSaveTests.Name = "chkSaveTests";
            this.chkSaveTests.Size = new System.Drawing.Size(160, 17);
            this.chkSaveTests.TabIndex = 3;
            this.chkSaveTests.Text = "Сохранить тесты в папку:";
            this.chkSaveTests.UseVisualStyleBackColor = true;
            this.chkSaveTests.CheckedChanged += new System.EventHandler(this.chkSaveTests_CheckedChanged);
            this.txtFolderToSaveTests.Enabled = false;
            this.txtFolderToSaveTests.Location = new System.Drawing.Point(15, 86);
            this.txtFolderToSaveTests.Name = "txtFolderToSaveTests";
            this.txtFolderToSaveTests.Size = new System.Drawing.Size(331, 20);
            this.txtFolderToSaveTests.TabIndex = 4;
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(352, 85);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(226, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(307, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 153);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudNumberOfTestCopies);
            this.Controls.Add(this.chkCreateRightAnswerList);
            this.Controls.Add(this.chkSaveTests);
            this.Controls.Add(this.txtFolderToSaveTests);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCreatePaperTests";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Создание бумажных тестов";
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfTestCopies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudNumberOfTestCopies;
        private System.Windows.Forms.CheckBox chkCreateRightAnswerList;
        private System.Windows.Forms.CheckBox chkSaveTests;
        private System.Windows.Forms.TextBox txtFolderToSaveTests;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
