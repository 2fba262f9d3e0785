/*
 * Administers an exam database file through a Windows Forms window. It opens or creates the file,
 * shows user groups, users and their passwords in a tree, and lets the administrator manage
 * groups, users, exams and which exams each examinee has pending. Each tree node's Tag holds its
 * model object: a group at the root, a user below it, and a password leaf tagged with the same
 * user. Most handlers walk up from the selected node to reach that user or group. Passwords come
 * from a cryptographic random source and can be printed page by page, and the report tab lists,
 * sorts and exports passed exams. Starting the exam server publishes the open database over .NET
 * Remoting and then blocks opening or creating another file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Examiner
{
    public partial class FAdministrator : Form
    {
        /// <summary>
        /// Starts as an unopened instance so that OpenDatabase can call Close on it before any file
        /// has been opened. OpenDatabase replaces it when a new file is created.
        /// </summary>
        private ExamDatabase _examDatabase = new ExamDatabase();

        /// <summary>
        /// Cryptographic source of the random indexes used to pick password characters.
        /// </summary>
        private RandomNumberGenerator _random = RandomNumberGenerator.Create();
        /// <summary>
        /// Alphabet for generated passwords: 10 digits and 26 upper- and 26 lower-case letters, 62
        /// characters in all. The create-passwords dialog can replace it with any non-empty text.
        /// </summary>
        private String _passwordDictionary = "1234567890" +
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
            "abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// Default password length; it is updated from the create-passwords dialog so that the next
        /// use starts from the last value chosen.
        /// </summary>
        private int _passwordLength = 6;

        /// <summary>
        /// Groups and users chosen for password printing, filled by the three print menu handlers
        /// and read by the PrintPage handler.
        /// </summary>
        Dictionary<UserGroup, List<User>> _toPrint = null;
        /// <summary>
        /// Working copy consumed page by page while printing. It is null between print jobs, so the
        /// first page of each job rebuilds it from _toPrint.
        /// </summary>
        Dictionary<UserGroup, List<User>> _toPrintCopy = null;

        /// <summary>
        /// Report sorter. It is created in the constructor but only attached to the list on the
        /// first column click.
        /// </summary>
        private ColumnSorter.ListViewColumnSorter lvSorter;

        private void SetFormTitle(string fileName)
        {
            // A null or empty name gives the title without a file prefix, as the constructor uses
            // at startup.
            if (fileName != null && fileName.Length > 0)
            {
                Text = fileName + " - Администрирование - Экзаменатор";
            }
            else
            {
                Text = "Администрирование - Экзаменатор";
            }
        }

        private void OpenDatabase(string fileName, bool clearContents)
        {
            // Releases the previous file before either path opens another one.
            _examDatabase.Close();

            // A new file gets a fresh in-memory database written out by CreateDataBase, so nothing
            // from the previously open file carries over.
            if (clearContents)
            {
                _examDatabase = new ExamDatabase();
                ExamDatabase.CreateDataBase(fileName, _examDatabase);
            }
            else
            {
                _examDatabase.Open(fileName);
            }

            // Every view is rebuilt from the newly opened database, and the tabs and the server
            // command only become usable once a file is open.
            SetFormTitle(fileName);
            ShowUsers();
            ShowExams();

            tabControl1.Visible = true;
            mnuToolsStartExamServer.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the user tree from the database as three levels: a group node, a node for each
        /// of its users, and under each user a single password leaf. The leaf is tagged with the
        /// same User, so handlers can treat a selected leaf as its user, and
        /// btnEditUserOrGroup_Click relies on it being the user's first child.
        /// </summary>
        private void ShowUsers()
        {
            tvwUsers.Nodes.Clear();
            lvwPendingExams.Items.Clear();
            lvwPassedExams.Items.Clear();

            IList<UserGroup> userGroups = _examDatabase.GetUserGroups();
            foreach (UserGroup userGroup in userGroups)
            {
                TreeNode userGroupNode = tvwUsers.Nodes.Add(userGroup.Text);
                userGroupNode.Tag = userGroup;

                IList<User> users = _examDatabase.GetUsers(userGroup.Guid);
                foreach (User user in users)
                {
                    TreeNode node = userGroupNode.Nodes.Add(user.Text);
                    node.Tag = user;
                    TreeNode passwordNode;
                    // An empty password is shown as the no-password label rather than as an empty
                    // value after the password prefix.
                    if (user.Password != "")
                    {
                        passwordNode = node.Nodes.Add("Пароль: " + user.Password);
                    }
                    else
                    {
                        passwordNode = node.Nodes.Add("Пароль отсутствует");
                    }
                    passwordNode.Tag = user;
                }
            }

            if (tvwUsers.Nodes.Count > 0)
            {
                // Setting SelectedNode raises AfterSelect, which fills the pending and passed exam
                // lists for the first group.
                tvwUsers.SelectedNode = tvwUsers.Nodes[0];
            }
            else
            {
                lvwPassedExams.Items.Clear();
                lvwPendingExams.Items.Clear();
            }
        }

        /// <summary>
        /// Fills both exam lists for the selected node. Group, user and password-leaf tags are all
        /// read as Examinee, so a password leaf shows its user's exams.
        /// </summary>
        private void ShowExamineeExams()
        {
            lvwPendingExams.Items.Clear();

            if (tvwUsers.SelectedNode != null)
            {
                foreach (Exam exam in (tvwUsers.SelectedNode.Tag as Examinee).PendingExams.Values)
                {
                    ListViewItem item = new ListViewItem(exam.Text);
                    item.Tag = exam;
                    lvwPendingExams.Items.Add(item);
                    item.SubItems.Add(exam.Training ? "Да" : "Нет");
                }
            }

            // Recomputes the pending-exam button states, since the refill leaves nothing selected.
            lvwPendingExams_SelectedIndexChanged(this, EventArgs.Empty);

            lvwPassedExams.Items.Clear();

            if (tvwUsers.SelectedNode == null)
            {
                return;
            }

            foreach (KeyValuePair<Guid, PassedExam> passedExam in (tvwUsers.SelectedNode.Tag as Examinee).PassedExams)
            {
                // Each passed-exam row shows the exam name, the end date and the begin-to-end time
                // range, and carries the PassedExam for the results dialog.
                ListViewItem item = new ListViewItem(passedExam.Value.Exam.Text);
                item.Tag = passedExam.Value;
                item.SubItems.Add(passedExam.Value.TimeEnded.ToShortDateString());
                item.SubItems.Add(passedExam.Value.TimeBegun.ToShortTimeString() + " - " +
                    passedExam.Value.TimeEnded.ToShortTimeString());
                lvwPassedExams.Items.Add(item);
            }
        }

        private void ShowExams()
        {
            lvwExams.Items.Clear();

            // The exams that some group or user has pending: a deleted exam stays in the database
            // only for the results registered for it.
            Dictionary<Guid, Exam> exams = new Dictionary<Guid, Exam>();
            // Keying by Guid lists an exam pending for several examinees only once. An exam that
            // no examinee has pending does not appear here.
            foreach (Examinee examinee in _examDatabase.GetExaminees())
            {
                foreach (Exam exam in examinee.PendingExams.Values)
                {
                    exams[exam.Guid] = exam;
                }
            }
            foreach (Exam exam in exams.Values)
            {
                ListViewItem item = new ListViewItem(exam.Text);
                item.Tag = exam;
                item.SubItems.Add(exam.Training ? "Да" : "Нет");
                lvwExams.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns a uniform index in 0..maxValue-1 by rejection sampling. Values at or above the
        /// largest multiple of maxValue are redrawn so that the modulo has no bias. For maxValue
        /// 62, uint.MaxValue % 62 is 3, so limit is 4294967292; the four values from there up are
        /// rejected and the rest split evenly into 62 buckets. A maxValue of 0 or 1 returns 0
        /// without drawing.
        /// </summary>
        private int NextRandomIndex(int maxValue)
        {
            if (maxValue <= 1)
            {
                return 0;
            }

            byte[] buffer = new byte[4];
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint value;
            do
            {
                _random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            }
            while (value >= limit);

            return (int)(value % (uint)maxValue);
        }

        /// <summary>
        /// Builds the password one character at a time, each drawn independently from the current
        /// dictionary. The default length 6 over 62 characters gives 62^6 possible passwords.
        /// </summary>
        private string GeneratePassword(int length)
        {
            string password = "";
            for (int i = 0; i < length; i++)
            {
                password = password + _passwordDictionary[NextRandomIndex(_passwordDictionary.Length)];
            }

            return password;
        }

        public FAdministrator()
        {
            InitializeComponent();
            SetFormTitle("");
            // Index 0 of the date operator keeps the date picker disabled through
            // cboDateOperator_SelectedIndexChanged.
            cboDateOperator.SelectedIndex = 0;

            lvSorter = new ColumnSorter.ListViewColumnSorter();
        }

        private void fileNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The save dialog is used for a new file because OpenDatabase will create the file
                // at the chosen path.
                OpenDatabase(saveFileDialog1.FileName, true);
            }
        }

        private void fileOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                OpenDatabase(openFileDialog1.FileName, false);
            }
        }

        private void fileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds a user to the group of the selected node, which is found by walking up to the root.
        /// The button is enabled only while a node is selected. The user is added to the group's
        /// Users list and to the database's Users without a Commit here. A password leaf is created
        /// as in ShowUsers, and SyncPendingExams then reapplies the listed exams to the groups.
        /// </summary>
        private void btnNewUser_Click(object sender, EventArgs e)
        {
            FUser dlg = new FUser();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                User user = new User();

                TreeNode node = tvwUsers.SelectedNode;
                while (node.Parent != null)
                {
                    node = node.Parent;
                }

                UserGroup ug = (node.Tag as UserGroup);

                user.Text = dlg.UserName;
                user.Password = dlg.UserPassword;
                user.GroupGuid = ug.Guid;

                ug.Users.Add(user.Guid);

                TreeNode userNode = node.Nodes.Add(user.Text);
                userNode.Tag = user;
                _examDatabase.Users.Add(user);

                TreeNode passwordNode;
                if (dlg.UserPassword.Length == 0)
                {
                    passwordNode = userNode.Nodes.Add("Пароль отсутствует");
                }
                else
                {
                    passwordNode = userNode.Nodes.Add("Пароль: " + dlg.UserPassword);
                }
                passwordNode.Tag = user;

                // Selecting the new user node raises AfterSelect, which refreshes the button
                // states and the exam lists.
                tvwUsers.SelectedNode = userNode;

                SyncPendingExams();
            }
        }

        private void btnNewUserGroup_Click(object sender, EventArgs e)
        {
            FUserGroup dlg = new FUserGroup();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                UserGroup userGroup = new UserGroup();
                userGroup.Text = dlg.GroupName;
                _examDatabase.Groups.Add(userGroup);
                TreeNode node = tvwUsers.Nodes.Add(userGroup.Text);
                node.Tag = userGroup;
                tvwUsers.SelectedNode = node;

                SyncPendingExams();
            }
        }

        private void btnRemoveUserOrGroup_Click(object sender, EventArgs e)
        {
            // Removing a group first removes each of its users from the database's Users, then
            // removes the group and its tree node.
            if (tvwUsers.SelectedNode.Tag is UserGroup)
            {
                foreach (Guid id in (tvwUsers.SelectedNode.Tag as UserGroup).Users)
                {
                    _examDatabase.Users.Remove(_examDatabase.GetUser(id));
                }
                _examDatabase.Groups.Remove((UserGroup)tvwUsers.SelectedNode.Tag);
                tvwUsers.Nodes.Remove(tvwUsers.SelectedNode);

                // The tree selects some other node, or none, once the group node is removed, so
                // every selection-dependent command is recomputed from the new selection.
                btnAddExamineeExam.Enabled = tvwUsers.SelectedNode != null && lvwExams.SelectedItems.Count > 0;
                btnNewUser.Enabled = tvwUsers.SelectedNode != null;
                btnEditUserOrGroup.Enabled = tvwUsers.SelectedNode != null;
                btnRemoveUserOrGroup.Enabled = tvwUsers.SelectedNode != null;
                mnuToolsCreatePasswords.Enabled = tvwUsers.SelectedNode != null;
                printUserPasswordToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null && tvwUsers.SelectedNode.Tag is User;
                printUserGroupPasswordsToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null;
                printAllUsersPasswordsToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null;
            }
            else
            {
                // Walks up to the user node, whose parent is the group. From a user node this loop
                // does not move; from a password leaf it moves up one level.
                TreeNode node = tvwUsers.SelectedNode;
                while (!(node.Parent.Tag is UserGroup))
                {
                    node = node.Parent;
                }

                // A selected password leaf only clears the password; the user itself is removed
                // when the user node was selected.
                if (node != tvwUsers.SelectedNode && tvwUsers.SelectedNode.Text.StartsWith("Пароль"))
                {
                    (node.Tag as User).Password = "";
                    tvwUsers.SelectedNode.Text = "Пароль отсутствует";
                }
                else
                {
                    (node.Parent.Tag as UserGroup).Users.Remove((node.Tag as User).Guid);
                    _examDatabase.Users.Remove((User)node.Tag);
                    // Unlike the group branch, removing a single user is committed at once.
                    _examDatabase.Commit();

                    // Selection moves to the next sibling, else to the previous one, else to the
                    // group, before the node is removed, so the tree never keeps a selection on
                    // the removed node.
                    if (node.NextNode != null)
                    {
                        tvwUsers.SelectedNode = node.NextNode;
                    }
                    else
                        if (node.PrevNode != null)
                        {
                            tvwUsers.SelectedNode = node.PrevNode;
                        }
                        else
                        {
                            tvwUsers.SelectedNode = node.Parent;
                        }

                    node.Remove();
                }
            }
        }

        /// <summary>
        /// Enables the user commands only while a node is selected. Printing a single password also
        /// needs the node to be tagged with a User, which is true for user nodes and password
        /// leaves.
        /// </summary>
        private void tvwUsers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            btnNewUser.Enabled = tvwUsers.SelectedNode != null;
            btnAddExamineeExam.Enabled = tvwUsers.SelectedNode != null && lvwExams.SelectedItems.Count > 0;
            btnRemoveUserOrGroup.Enabled = tvwUsers.SelectedNode != null;
            btnEditUserOrGroup.Enabled = tvwUsers.SelectedNode != null;
            mnuToolsCreatePasswords.Enabled = tvwUsers.SelectedNode != null;
            printAllUsersPasswordsToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null;
            printUserGroupPasswordsToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null;
            printUserPasswordToolStripMenuItem.Enabled = tvwUsers.SelectedNode != null && tvwUsers.SelectedNode.Tag is User;
            if(tvwUsers.SelectedNode != null)
            {
                ShowExamineeExams();
            }
            else
            {
                lvwPendingExams.Items.Clear();
                lvwPassedExams.Items.Clear();
            }

            btnRemoveExamineeExam.Enabled = lvwPendingExams.SelectedItems.Count > 0;
            // The passed-exam list has just been refilled with nothing selected, so there are no
            // results to open.
            btnExamResults.Enabled = false;
        }

        /// <summary>
        /// Edits a copy made with Assign, so cancelling the dialog leaves the exam untouched. On OK
        /// the changes are assigned back into the same Exam object held in the examinee's
        /// PendingExams, and the row text is updated to match. It expects exactly one selected row,
        /// which is the only case where btnEditExam is enabled.
        /// </summary>
        private void btnEditExam_Click(object sender, EventArgs e)
        {
            ListViewItem item = lvwPendingExams.SelectedItems[0];

            FExam dlg = new FExam();
            dlg.Exam = new Exam();
            dlg.Exam.Assign(item.Tag as Exam);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                item.Text = dlg.Exam.Text;
                item.SubItems[1].Text = dlg.Exam.Training ? "Да" : "Нет";

                (item.Tag as Exam).Assign(dlg.Exam);
            }
        }

        private void btnRemoveExamineeExam_Click(object sender, EventArgs e)
        {
            // Removes the selected exams only from the selected examinee's pending list; other
            // examinees keep them.
            foreach (ListViewItem item in lvwPendingExams.SelectedItems)
            {
                lvwPendingExams.Items.Remove(item);
                (tvwUsers.SelectedNode.Tag as Examinee).PendingExams.Remove((item.Tag as Exam).Guid);
            }
        }

        private void lvwPendingExams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removing, unassigning and creating paper tests accept several selected pending
            // exams, while editing needs exactly one.
            btnRemoveExam.Enabled = lvwPendingExams.SelectedItems.Count > 0;
            btnRemoveExamineeExam.Enabled = lvwPendingExams.SelectedItems.Count > 0;
            btnEditExam.Enabled = lvwPendingExams.SelectedItems.Count == 1;
            mnuToolsCreatePaperTests.Enabled = lvwPendingExams.SelectedItems.Count > 0;
        }

        private void lvwPassedExams_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnExamResults.Enabled = lvwPassedExams.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Opens the selected passed exam's results with its user and that user's group, found by
        /// walking up to the root. The selected node's Tag is cast straight to User, so a group
        /// node selection would make that cast throw.
        /// </summary>
        private void btnExamResults_Click(object sender, EventArgs e)
        {
            FExamResults dlg = new FExamResults();
            dlg.ExamResults = lvwPassedExams.SelectedItems[0].Tag as PassedExam;
            dlg.User = (User)tvwUsers.SelectedNode.Tag;
            TreeNode node = tvwUsers.SelectedNode;
            while (!(node.Tag is UserGroup))
            {
                node = node.Parent;
            }
            dlg.UserGroup = (node.Tag as UserGroup);
            dlg.ShowDialog(this);
        }

        private void lvwPassedExams_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnExamResults_Click(sender, e);
        }

        private void lvwPendingExams_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnEditExam_Click(sender, e);
        }

        private void mnuToolsStartExamServer_Click(object sender, EventArgs e)
        {
            // The remoting server reads the database through this static property, so it must be
            // set before the service type is registered.
            ExamServer.ExamDatabase = _examDatabase;
            // Listens for remote clients on TCP port 8085.
            TcpChannel channel = new TcpChannel(8085);
            ChannelServices.RegisterChannel(channel, false);
            // Registers the server type, loaded by name from the ExaminerCore assembly, under the
            // URI "Examiner" as a Singleton, so all clients share one server instance.
            RemotingConfiguration.RegisterWellKnownServiceType(
                Type.GetType("Examiner.ExamServer, ExaminerCore"),
                "Examiner",
                WellKnownObjectMode.Singleton);

            // Opening or creating another file would replace _examDatabase while the server keeps
            // the object set above, so those commands are disabled along with a second start.
            mnuToolsStartExamServer.Enabled = false;
            fileOpenToolStripMenuItem.Enabled = false;
            fileNewToolStripMenuItem.Enabled = false;
            toolStripStatusLabel1.Text = "Экзаменационный сервер запущен!";
        }

        private void mnuToolsCreatePasswords_Click(object sender, EventArgs e)
        {
            FCreatePasswords dlg = new FCreatePasswords();
            dlg.txtDictionary.Text = _passwordDictionary;
            // The single-user option needs a User tag on the selected node, which user nodes and
            // password leaves both have.
            dlg.rbnUser.Enabled = tvwUsers.SelectedNode.Tag is User;
            dlg.rbnAllUsers.Checked = true;
            dlg.txtLength.Value = _passwordLength;
            // An empty dictionary is rejected, because each password character is picked by index
            // into it.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.txtDictionary.Text.Length > 0)
            {
                // Keeps the chosen alphabet and length as the defaults for the next time the
                // dialog opens.
                _passwordDictionary = dlg.txtDictionary.Text;
                _passwordLength = (int)dlg.txtLength.Value;

                if (dlg.rbnAllUsers.Checked)
                {
                    IList<User> users = _examDatabase.GetUsers();
                    foreach (User user in users)
                    {
                        user.Password = GeneratePassword((int)dlg.txtLength.Value);
                    }
                }
                else if (dlg.rbnGroup.Checked)
                {
                    TreeNode node = tvwUsers.SelectedNode;
                    while (!(node.Tag is UserGroup))
                    {
                        node = node.Parent;
                    }
                    // The group is found by walking up to the root from any level of the tree.
                    UserGroup ug = (node.Tag as UserGroup);
                    IList<User> users = _examDatabase.GetUsers(ug.Guid);
                    foreach (User user in users)
                    {
                        user.Password = GeneratePassword((int)dlg.txtLength.Value);
                    }
                }
                else if(dlg.rbnUser.Checked)
                {
                    (tvwUsers.SelectedNode.Tag as User).Password = GeneratePassword((int)dlg.txtLength.Value);
                }
                
                // New passwords are committed together, whichever scope was chosen.
                _examDatabase.Commit();

                // Rebuilding the tree shows the new passwords, and it moves the selection back to
                // the first group.
                ShowUsers();
            }
        }

        private void btnEditUserOrGroup_Click(object sender, EventArgs e)
        {
            if (tvwUsers.SelectedNode.Tag is UserGroup)
            {
                FUserGroup dlg = new FUserGroup();
                // The group's Tag is read through Examinee to get and set its Text.
                dlg.GroupName = (tvwUsers.SelectedNode.Tag as Examinee).Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (tvwUsers.SelectedNode.Tag as Examinee).Text = dlg.GroupName;
                    tvwUsers.SelectedNode.Text = dlg.GroupName;
                }
            }
            else if (tvwUsers.SelectedNode.Tag is User)
            {
                // Finds the user node, whose parent is the group, so that the name and password
                // are written to the user and its node whether the user node or its password leaf
                // was selected.
                TreeNode node = tvwUsers.SelectedNode;
                while (!(node.Parent.Tag is UserGroup))
                {
                    node = node.Parent;
                }

                FUser dlg = new FUser();
                dlg.UserName = (tvwUsers.SelectedNode.Tag as User).Text;
                dlg.UserPassword = (tvwUsers.SelectedNode.Tag as User).Password;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    (node.Tag as User).Text = dlg.UserName;
                    (node.Tag as User).Password = dlg.UserPassword;
                    node.Text = dlg.UserName;
                    if (dlg.UserPassword.Length == 0)
                    {
                        // The password leaf is the user node's first child, as built by ShowUsers
                        // and btnNewUser_Click.
                        node.Nodes[0].Text = "Пароль отсутствует";
                    }
                    else
                    {
                        node.Nodes[0].Text = "Пароль: " + dlg.UserPassword;
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts go through the button handlers only while the matching button is
        /// enabled, so each handler's need for a selected node still holds. Enter edits, Insert
        /// adds a user, Ctrl+Insert adds a group, and Delete removes.
        /// </summary>
        private void tvwUsers_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            if (key == Keys.Return)
            {
                if (btnEditUserOrGroup.Enabled)
                {
                    btnEditUserOrGroup_Click(sender, e);
                }
            }
            else if (key == Keys.Insert)
            {
                if (e.Control)
                {
                    if (btnNewUserGroup.Enabled)
                    {
                        btnNewUserGroup_Click(sender, e);
                    }
                }
                else
                {
                    if (btnNewUser.Enabled)
                    {
                        btnNewUser_Click(sender, e);
                    }
                }
            }
            else if (key == Keys.Delete)
            {
                if (btnRemoveUserOrGroup.Enabled)
                {
                    btnRemoveUserOrGroup_Click(sender, e);
                }
            }
        }

        private void lvwPendingExams_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            if (key == Keys.Delete)
            {
                if (btnRemoveExamineeExam.Enabled)
                {
                    btnRemoveExamineeExam_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Enter opens the selected passed exam's results, the same as a double-click.
        /// </summary>
        private void lvwPassedExams_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            if (key == Keys.Return)
            {
                if (btnExamResults.Enabled)
                {
                    btnExamResults_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Prints one entry: the selected user under its group. A password leaf works as well,
        /// since it is tagged with the same user.
        /// </summary>
        private void printUserPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _toPrint = new Dictionary<UserGroup, List<User>>();

            TreeNode node = tvwUsers.SelectedNode;
            while (!(node.Tag is UserGroup))
            {
                node = node.Parent;
            }

            List<User> selectedUser = new List<User>();
            selectedUser.Add(tvwUsers.SelectedNode.Tag as User);
            _toPrint.Add(node.Tag as UserGroup, selectedUser);
            printPreviewDialog1.ShowDialog(this);
        }

        private void printUserGroupPasswordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _toPrint = new Dictionary<UserGroup, List<User>>();

            TreeNode node = tvwUsers.SelectedNode;
            while (!(node.Tag is UserGroup))
            {
                node = node.Parent;
            }
            UserGroup userGroup = node.Tag as UserGroup;
            // Copies the group's users into a new list, because printing removes entries from its
            // own working copy.
            List<User> selectedUser = new List<User>(_examDatabase.GetUsers(userGroup.Guid));
            _toPrint.Add(userGroup, selectedUser);
            printPreviewDialog1.ShowDialog(this);
        }

        private void printAllUsersPasswordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collects every group with its users, group by group.
            _toPrint = new Dictionary<UserGroup, List<User>>();

            IList<UserGroup> userGroups = _examDatabase.GetUserGroups();
            foreach (UserGroup userGroup in userGroups)
            {
                _toPrint.Add(userGroup, new List<User>(_examDatabase.GetUsers(userGroup.Guid)));
            }
            printPreviewDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Draws as many group, user and password entries as fit on the page and removes each one
        /// drawn from the working copy. Each entry takes five line heights, three text lines and
        /// two blank ones. An entry is only started while vPos + 2*fHeight is within the margin
        /// height. With a height of 1000 and a line height of 25, entries start at 0, 125, …, 875,
        /// giving 8 per page, and the ninth at 1000 is left for the next page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The first page of a job copies _toPrint, including each user list, so that the job
            // can consume entries without changing what a later print or preview will show.
            if (_toPrintCopy == null)
            {
                _toPrintCopy = new Dictionary<UserGroup, List<User>>();
                foreach (KeyValuePair<UserGroup, List<User>> item in _toPrint)
                {
                    _toPrintCopy.Add(item.Key, new List<User>(item.Value));
                }
            }

            Font f = new Font("Times New Roman", 16);

            float vPos = 0;
            float fHeight = f.GetHeight(e.Graphics);
            int pageHeight = e.MarginBounds.Height;

            // The keys and users are copied into arrays because the loops remove entries from the
            // dictionary and its lists, which would break a foreach over those collections.
            UserGroup[] userGroups = new UserGroup[_toPrintCopy.Keys.Count];
            _toPrintCopy.Keys.CopyTo(userGroups, 0);
            foreach (UserGroup ug in userGroups)
            {
                User[] users = new User[_toPrintCopy[ug].Count];
                _toPrintCopy[ug].CopyTo(users);
                foreach (User u in users)
                {
                    if (vPos + 2 * fHeight > pageHeight)
                    {
                        break;
                    }

                    e.Graphics.DrawString("Группа: \t\t" + ug.Text, f, Brushes.Black, 0, vPos);
                    vPos += fHeight;
                    e.Graphics.DrawString("Пользователь: \t" + u.Text, f, Brushes.Black, 0, vPos);
                    vPos += fHeight;
                    e.Graphics.DrawString("Пароль: \t\t" + u.Password, f, Brushes.Black, 0, vPos);
                    vPos += 3 * fHeight;

                    _toPrintCopy[ug].Remove(u);
                }

                // A group with users still left ends the page, so the next page resumes with that
                // group's remaining users.
                if (_toPrintCopy[ug].Count != 0)
                {
                    break;
                }

                _toPrintCopy.Remove(ug);
            }

            f.Dispose();

            // HasMorePages requests another page while entries remain. Once all are drawn, the
            // copy is reset so that the next job starts over from _toPrint.
            if (_toPrintCopy.Count > 0)
            {
                e.HasMorePages = true;
            }
            else
            {
                _toPrintCopy = null;
            }
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Each time the report tab is shown, its filters are rebuilt from the current database and
        /// reset, and the report is run with those cleared filters.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl1.SelectedTab == tabpgReport)
            {
                clbGroups.Items.Clear();
                foreach (UserGroup group in _examDatabase.GetUserGroups())
                {
                    clbGroups.Items.Add(group);
                }

                clbExams.Items.Clear();
                foreach (Exam exam in _examDatabase.GetExams())
                {
                    clbExams.Items.Add(exam);
                }

                cboDateOperator.SelectedIndex = 0;
                chkExamGroups.Checked = false;
                chkExams.Checked = false;

                btnRefreshReport_Click(sender, e);
            }
        }

        /// <summary>
        /// Runs the report query with the checked groups, the checked exams, the index of the date
        /// operator and the date part of the picker. Each row shows a running number, the user, the
        /// group, the exam, the date, the time range and the score. The user and group subitems
        /// carry their objects for btnReportExamResults_Click.
        /// </summary>
        private void btnRefreshReport_Click(object sender, EventArgs e)
        {
            lvwReport.Items.Clear();
            btnReportExamResults.Enabled = false;
            btnExportReport.Enabled = false;

            IList<PassedExam> exams = _examDatabase.GetExamResults(
                clbGroups.CheckedItems,
                clbExams.CheckedItems,
                cboDateOperator.SelectedIndex,
                dtpExamDate.Value.Date);

            int num = 1;
            foreach (PassedExam exam in exams)
            {
                ListViewItem item = new ListViewItem((num++).ToString());
                item.Tag = exam;
                User user = _examDatabase.GetUserOfPassedExam(exam.Guid);
                item.SubItems.Add(user.Text).Tag = user;
                UserGroup group = _examDatabase.GetUserGroup(user.GroupGuid);
                item.SubItems.Add(group.Text).Tag = group;
                item.SubItems.Add(exam.Exam.Text);
                item.SubItems.Add(exam.TimeEnded.ToShortDateString());
                item.SubItems.Add(exam.TimeBegun.ToShortTimeString() + " - " +
                    exam.TimeEnded.ToShortTimeString());

                // The score is the right answers summed over all topics divided by the questions
                // summed over all topics. With topics of 10 and 20 questions and 7 and 15.5 right
                // answers, that is 22.5 / 30 = 0.75. The P format multiplies by 100 and shows it
                // as 75 percent in the current culture's format.
                int questionsCount = 0;
                double rightAnswers = 0;

                foreach(KeyValuePair<Topic,double> topicResult in exam.NumberOfRightAnswers) {
                    questionsCount += topicResult.Key.NumberOfQuestions;
                    rightAnswers += topicResult.Value;
                }
                item.SubItems.Add(string.Format("{0:P}",rightAnswers / questionsCount));


                lvwReport.Items.Add(item);
            }

            // Export needs at least one row. Opening results needs a selected row and is enabled
            // from the selection handler.
            btnExportReport.Enabled = lvwReport.Items.Count > 0;
        }

        private void chkExamGroups_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lvwReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnReportExamResults.Enabled = lvwReport.SelectedItems.Count > 0;
        }

        private void lvwReport_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnReportExamResults_Click(sender, e);
        }

        private void lvwReport_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            if (key == Keys.Return)
            {
                if (btnReportExamResults.Enabled)
                {
                    btnReportExamResults_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Reads the row's PassedExam from the item Tag, the user from subitem 1 and the group from
        /// subitem 2, as tagged in btnRefreshReport_Click.
        /// </summary>
        private void btnReportExamResults_Click(object sender, EventArgs e)
        {
            FExamResults dlg = new FExamResults();
            dlg.ExamResults = lvwReport.SelectedItems[0].Tag as PassedExam;
            dlg.UserGroup = lvwReport.SelectedItems[0].SubItems[2].Tag as UserGroup;
            dlg.User = lvwReport.SelectedItems[0].SubItems[1].Tag as User;
            dlg.ShowDialog(this);
        }

        private void btnExportReport_Click(object sender, EventArgs e)
        {
            // Starts a visible Excel instance through COM interop and fills it from the report
            // list. The workbook is left open for the user and is not saved here.
            Excel.ApplicationClass excel = new Excel.ApplicationClass();
            excel.Visible = true;
            
            // Opens the report.xls template from the program folder as read-only, so the filled
            // sheet has to be saved under another name.
            Excel.Workbook workbook = excel.Workbooks.Open(
                System.Windows.Forms.Application.StartupPath + "\\report.xls",
                0, true, 2, "", "", true, Excel.XlPlatform.xlWindows,
                ",", true, false, 1, false);

            Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets[1];


            // Excel cells are 1-based. Column headers go in row 1 in bold, and list row i goes to
            // sheet row i + 2, so the first item lands in row 2.
            for (int i = 0; i < lvwReport.Columns.Count; i++)
            {
                Excel.Range cell = worksheet.Cells[1, i+1] as Excel.Range;
                cell.Value2 = lvwReport.Columns[i].Text;
                cell.Font.Bold = true;
            }

            for (int i = 0; i < lvwReport.Items.Count; i++)
            {
                for (int j = 0; j < lvwReport.Columns.Count; j++)
                {
                    Excel.Range cell = worksheet.Cells[i + 2, j + 1] as Excel.Range;
                    cell.Value2 = lvwReport.Items[i].SubItems[j].Text;
                }
            }
            
        }

        /// <summary>
        /// Hands the selected pending exams and the options from the dialog to the form that builds
        /// the paper tests.
        /// </summary>
        private void mnuToolsCreatePaperTests_Click(object sender, EventArgs e)
        {
            FCreatePaperTests dlg = new FCreatePaperTests();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FPaperTestCreation paperTestCreation = new FPaperTestCreation();
                foreach (ListViewItem item in lvwPendingExams.SelectedItems)
                {
                    paperTestCreation.Exams.Add(item.Tag as Exam);
                }
                paperTestCreation.CreateRightAnswerList = dlg.CreateRightAnswerList;
                paperTestCreation.SaveTests = dlg.SaveTests;
                paperTestCreation.FolderToSaveTests = dlg.FolderToSaveTests;
                paperTestCreation.NumberOfTestCopies = dlg.NumberOfTestCopies;
                paperTestCreation.ShowDialog(this);
            }
        }

        /// <summary>
        /// Withdraws the selected exams from every examinee's pending list and from the exam list,
        /// then commits. Per the note in ShowExams, an exam no examinee has pending is no longer
        /// listed when the file is reopened.
        /// </summary>
        private void btnRemoveExam_Click(object sender, EventArgs e)
        {
            IList<Examinee> examinees = _examDatabase.GetExaminees();
            foreach (ListViewItem pendingExam in lvwPendingExams.SelectedItems)
            {
                foreach (Examinee examinee in examinees)
                {
                    examinee.PendingExams.Remove((pendingExam.Tag as Exam).Guid);
                }

                foreach (ListViewItem exam in lvwExams.Items)
                {
                    if ((exam.Tag as Exam).Guid == (pendingExam.Tag as Exam).Guid)
                    {
                        lvwExams.Items.Remove(exam);
                        break;
                    }
                }
            }

            _examDatabase.Commit();

            ShowExamineeExams();
        }

        /// <summary>
        /// Assigns each selected exam that the examinee does not already have pending. Newly added
        /// rows are selected in the pending list and deselected in the exam list. Exams that were
        /// already pending stay selected there.
        /// </summary>
        private void btnAddExamineeExam_Click(object sender, EventArgs e)
        {
            lvwPendingExams.SelectedItems.Clear();

            Examinee examinee = tvwUsers.SelectedNode.Tag as Examinee;
            foreach (ListViewItem item in lvwExams.SelectedItems)
            {
                Exam exam = item.Tag as Exam;
                if (!examinee.PendingExams.ContainsKey(exam.Guid))
                {
                    examinee.PendingExams.Add(exam.Guid, exam);

                    ListViewItem pendingItem = new ListViewItem(exam.Text);
                    pendingItem.Tag = exam;
                    pendingItem.SubItems.Add(exam.Training ? "Да" : "Нет");
                    lvwPendingExams.Items.Add(pendingItem);
                    pendingItem.Selected = true;
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Gives every root node, meaning each group, every exam in the exam list that it lacks.
        /// Users are not touched here, so exams reach users only through btnAddExamineeExam_Click.
        /// </summary>
        private void SyncPendingExams()
        {
            for (int i = 0; i < tvwUsers.Nodes.Count; i++)
            {
                Examinee examinee = (Examinee)tvwUsers.Nodes[i].Tag;
                for (int j = 0; j < lvwExams.Items.Count; j++)
                {
                    Exam exam = (Exam)lvwExams.Items[j].Tag;
                    if (!examinee.PendingExams.ContainsKey(exam.Guid))
                    {
                        examinee.PendingExams.Add(exam.Guid, exam);
                    }
                }
            }

            ShowExamineeExams();
        }

        /// <summary>
        /// A new exam is edited directly rather than as a copy, because on cancel it is discarded
        /// unseen.
        /// </summary>
        private void btnNewExam_Click(object sender, EventArgs e)
        {
            Exam exam = new Exam();

            FExam dlg = new FExam();
            dlg.Exam = exam;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem(exam.Text);
                item.Tag = exam;
                lvwExams.Items.Add(item);
                item.SubItems.Add(exam.Training ? "Да" : "Нет");
                // Selecting the new row raises lvwExams_SelectedIndexChanged, which updates the
                // add button for the selected examinee.
                item.Selected = true;

                SyncPendingExams();
            }
        }

        /// <summary>
        /// Enables adding only when a node is selected and at least one selected exam is not yet
        /// pending for that examinee. It then reuses the pending-list handler to refresh the
        /// pending-exam buttons.
        /// </summary>
        private void lvwExams_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnAddExamineeExam.Enabled = tvwUsers.SelectedNode != null && lvwExams.SelectedItems.Count > 0;
            if (btnAddExamineeExam.Enabled)
            {
                bool found = false;
                Examinee examinee = tvwUsers.SelectedNode.Tag as Examinee;
                foreach (ListViewItem item in lvwExams.SelectedItems)
                {
                    Exam exam = item.Tag as Exam;
                    if (!examinee.PendingExams.ContainsKey(exam.Guid))
                    {
                        found = true;
                        break;
                    }
                }
                btnAddExamineeExam.Enabled = found;
            }

            lvwPendingExams_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// ItemCheck is raised before the item's state changes, so CheckedItems still holds the old
        /// count, hence the +1 and -1. With 3 groups and 2 checked, checking the third gives 2 + 1
        /// == 3, so the master box becomes Checked. Unchecking the last checked one gives 1 - 1 ==
        /// 0, so it becomes Unchecked.
        /// </summary>
        private void clbGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                if (clbGroups.CheckedItems.Count + 1 == clbGroups.Items.Count)
                {
                    chkExamGroups.CheckState = CheckState.Checked;
                }
                else
                {
                    chkExamGroups.CheckState = CheckState.Indeterminate;
                }
            }
            else
            {
                if (clbGroups.CheckedItems.Count - 1 == 0)
                {
                    chkExamGroups.CheckState = CheckState.Unchecked;
                }
                else
                {
                    chkExamGroups.CheckState = CheckState.Indeterminate;
                }
            }
        }

        /// <summary>
        /// Sets the master box's state in code so that a click from either unchecked or
        /// indeterminate leads to checked, and a click from checked leads to unchecked. Every exam
        /// is then set to match, which raises clbExams_ItemCheck for the changed items.
        /// </summary>
        private void chkExams_Click(object sender, EventArgs e)
        {
            if (chkExams.CheckState == CheckState.Checked)
            {
                chkExams.CheckState = CheckState.Unchecked;
            }
            else
            {
                chkExams.CheckState = CheckState.Checked;
            }

            bool checkedValue = chkExams.Checked;
            for (int i = 0; i < clbExams.Items.Count; i++)
            {
                clbExams.SetItemChecked(i, checkedValue);
            }
        }

        /// <summary>
        /// Keeps the all-exams box in step with the exam checklist, counting as in
        /// clbGroups_ItemCheck because CheckedItems still shows the state before this change.
        /// </summary>
        private void clbExams_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                if (clbExams.CheckedItems.Count + 1 == clbExams.Items.Count)
                {
                    chkExams.CheckState = CheckState.Checked;
                }
                else
                {
                    chkExams.CheckState = CheckState.Indeterminate;
                }
            }
            else
            {
                if (clbExams.CheckedItems.Count - 1 == 0)
                {
                    chkExams.CheckState = CheckState.Unchecked;
                }
                else
                {
                    chkExams.CheckState = CheckState.Indeterminate;
                }
            }
        }

        /// <summary>
        /// Same toggle as chkExams_Click, applied to the group checklist.
        /// </summary>
        private void chkExamGroups_Click(object sender, EventArgs e)
        {
            if (chkExamGroups.CheckState == CheckState.Checked)
            {
                chkExamGroups.CheckState = CheckState.Unchecked;
            }
            else
            {
                chkExamGroups.CheckState = CheckState.Checked;
            }

            bool checkedValue = chkExamGroups.Checked;
            for (int i = 0; i < clbGroups.Items.Count; i++)
            {
                clbGroups.SetItemChecked(i, checkedValue);
            }
        }

        /// <summary>
        /// Refreshing the report is possible only while at least one group and one exam are
        /// checked, judged by both master boxes.
        /// </summary>
        private void chkExamGroups_CheckStateChanged(object sender, EventArgs e)
        {
            btnRefreshReport.Enabled = chkExamGroups.CheckState != CheckState.Unchecked &&
                chkExams.CheckState != CheckState.Unchecked;
        }

        private void cboDateOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first operator uses no date, so the picker is enabled only for the other
            // operators.
            dtpExamDate.Enabled = cboDateOperator.SelectedIndex != 0;
        }

        private void lvwReport_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView listView = (ListView)sender;

            // Clicking the current sort column reverses the order, and clicking another column
            // sorts by it in ascending order.
            if (e.Column == lvSorter.SortColumn)
            {
                if (lvSorter.Order == SortOrder.Ascending)
                {
                    lvSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvSorter.SortColumn = e.Column;
                lvSorter.Order = SortOrder.Ascending;
            }

            // Set on the first click: under Mono a sorter that is set re-sorts the report on every
            // item added, and with no order yet that would shuffle the rows.
            listView.ListViewItemSorter = lvSorter;
            listView.Sort();
        }
    }
}
