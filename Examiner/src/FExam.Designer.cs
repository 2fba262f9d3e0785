namespace Examiner
{
    partial class FExam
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
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkTraining = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddTopic = new System.Windows.Forms.Button();
            this.btnRemoveTopic = new System.Windows.Forms.Button();
            this.lvwTopics = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTopicName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.nudNumberOfQuestions = new System.Windows.Forms.NumericUpDown();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfQuestions)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.Text = "Название:";
            this.label1.TabIndex = 0;
            this.txtName.Location = new System.Drawing.Point(110, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(398, 20);
            this.txtName.TabIndex = 1;
            this.chkTraining.AutoSize = true;
            this.chkTraining.Location = new System.Drawing.Point(110, 38);
            this.chkTraining.Name = "chkTraining";
            this.chkTraining.Size = new System.Drawing.Size(103, 17);
            this.chkTraining.Text = "Тренировочный";
            this.chkTraining.UseVisualStyleBackColor = true;
            this.chkTraining.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(12, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.Text = "Темы";
            this.label2.TabIndex = 3;
            this.btnAddTopic.Location = new System.Drawing.Point(352, 62);
            this.btnAddTopic.Name = "btnAddTopic";
            this.btnAddTopic.Size = new System.Drawing.Size(75, 23);
            this.btnAddTopic.Text = "Добавить";
            this.btnAddTopic.UseVisualStyleBackColor = true;
            this.btnAddTopic.TabIndex = 4;
            this.btnAddTopic.Click += new System.EventHandler(this.btnAddTopic_Click);
            this.btnRemoveTopic.Location = new System.Drawing.Point(433, 62);
            this.btnRemoveTopic.Name = "btnRemoveTopic";
            this.btnRemoveTopic.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveTopic.Text = "Удалить";
            this.btnRemoveTopic.UseVisualStyleBackColor = true;
            this.btnRemoveTopic.TabIndex = 5;
            this.btnRemoveTopic.Click += new System.EventHandler(this.btnRemoveTopic_Click);
            this.lvwTopics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwTopics.FullRowSelect = true;
            this.lvwTopics.HideSelection = false;
            this.lvwTopics.Location = new System.Drawing.Point(12, 91);
            this.lvwTopics.Name = "lvwTopics";
            this.lvwTopics.MultiSelect = false;
            this.lvwTopics.Size = new System.Drawing.Size(496, 130);
            this.lvwTopics.UseCompatibleStateImageBehavior = false;
            this.lvwTopics.View = System.Windows.Forms.View.Details;
            this.lvwTopics.TabIndex = 6;
            this.lvwTopics.SelectedIndexChanged += new System.EventHandler(this.lvwTopics_SelectedIndexChanged);
            this.columnHeader1.Text = "Тема";
            this.columnHeader1.Width = 170;
            this.columnHeader2.Text = "Файл вопросов";
            this.columnHeader2.Width = 240;
            this.columnHeader3.Text = "Вопросов";
            this.columnHeader3.Width = 70;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.Text = "Тема:";
            this.label3.TabIndex = 7;
            this.txtTopicName.Location = new System.Drawing.Point(110, 230);
            this.txtTopicName.Name = "txtTopicName";
            this.txtTopicName.Size = new System.Drawing.Size(398, 20);
            this.txtTopicName.TabIndex = 8;
            this.txtTopicName.TextChanged += new System.EventHandler(this.txtTopicName_TextChanged);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 259);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.Text = "Файл вопросов:";
            this.label4.TabIndex = 9;
            this.txtFileName.Location = new System.Drawing.Point(110, 256);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(362, 20);
            this.txtFileName.TabIndex = 10;
            this.btnBrowse.Location = new System.Drawing.Point(478, 255);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.TabIndex = 11;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 285);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.Text = "Вопросов:";
            this.label5.TabIndex = 12;
            this.nudNumberOfQuestions.Location = new System.Drawing.Point(110, 282);
            this.nudNumberOfQuestions.Name = "nudNumberOfQuestions";
            this.nudNumberOfQuestions.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudNumberOfQuestions.Size = new System.Drawing.Size(60, 20);
            this.nudNumberOfQuestions.TabIndex = 13;
            this.nudNumberOfQuestions.ValueChanged += new System.EventHandler(this.nudNumberOfQuestions_ValueChanged);
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(190, 285);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(100, 13);
            this.lblTotal.Text = "";
            this.lblTotal.TabIndex = 14;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(352, 314);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.TabIndex = 15;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(433, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.TabIndex = 16;
            this.openFileDialog1.Filter = "Файлы вопросов (*.xml)|*.xml|Все файлы (*.*)|*.*";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 349);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.chkTraining);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAddTopic);
            this.Controls.Add(this.btnRemoveTopic);
            this.Controls.Add(this.lvwTopics);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTopicName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudNumberOfQuestions);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FExam";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Экзамен";
            this.Load += new System.EventHandler(this.FExam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfQuestions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkTraining;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddTopic;
        private System.Windows.Forms.Button btnRemoveTopic;
        private System.Windows.Forms.ListView lvwTopics;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTopicName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudNumberOfQuestions;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
