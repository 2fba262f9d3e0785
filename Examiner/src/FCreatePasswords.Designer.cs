namespace Examiner
{
    partial class FCreatePasswords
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
            this.txtDictionary = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbnAllUsers = new System.Windows.Forms.RadioButton();
            this.rbnGroup = new System.Windows.Forms.RadioButton();
            this.rbnUser = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Символы:";
            this.txtDictionary.Location = new System.Drawing.Point(110, 12);
            this.txtDictionary.Name = "txtDictionary";
            this.txtDictionary.Size = new System.Drawing.Size(330, 20);
            this.txtDictionary.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Длина пароля:";
            this.txtLength.Location = new System.Drawing.Point(110, 38);
            this.txtLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(60, 20);
            this.txtLength.TabIndex = 3;
            this.txtLength.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.groupBox1.Controls.Add(this.rbnAllUsers);
            this.groupBox1.Controls.Add(this.rbnGroup);
            this.groupBox1.Controls.Add(this.rbnUser);
            this.groupBox1.Location = new System.Drawing.Point(12, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 93);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Создать пароли";
            this.rbnAllUsers.AutoSize = true;
            this.rbnAllUsers.Location = new System.Drawing.Point(12, 20);
            this.rbnAllUsers.Name = "rbnAllUsers";
            this.rbnAllUsers.Size = new System.Drawing.Size(140, 17);
            this.rbnAllUsers.TabIndex = 0;
            this.rbnAllUsers.Text = "всем пользователям";
            this.rbnAllUsers.UseVisualStyleBackColor = true;
            this.rbnGroup.AutoSize = true;
            this.rbnGroup.Location = new System.Drawing.Point(12, 43);
            this.rbnGroup.Name = "rbnGroup";
            this.rbnGroup.Size = new System.Drawing.Size(200, 17);
            this.rbnGroup.TabIndex = 1;
            this.rbnGroup.Text = "пользователям выбранной группы";
            this.rbnGroup.UseVisualStyleBackColor = true;
            this.rbnUser.AutoSize = true;
            this.rbnUser.Location = new System.Drawing.Point(12, 66);
            this.rbnUser.Name = "rbnUser";
            this.rbnUser.Size = new System.Drawing.Size(180, 17);
            this.rbnUser.TabIndex = 2;
            this.rbnUser.Text = "выбранному пользователю";
            this.rbnUser.UseVisualStyleBackColor = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(284, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(365, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(452, 205);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDictionary);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCreatePasswords";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Создание паролей";
            ((System.ComponentModel.ISupportInitialize)(this.txtLength)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtDictionary;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown txtLength;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbnAllUsers;
        public System.Windows.Forms.RadioButton rbnGroup;
        public System.Windows.Forms.RadioButton rbnUser;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
