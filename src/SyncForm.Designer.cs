namespace Tessitura_MailChimp
{
    partial class SyncForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MailChimpList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TessituraLogin = new System.Windows.Forms.Button();
            this.TessituraUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TessituraUserGroup = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TessituraPassword = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TessituraList = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SyncEmails = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.MailChimpSegment = new System.Windows.Forms.ComboBox();
            this.LastSyncDate = new System.Windows.Forms.MonthCalendar();
            this.label12 = new System.Windows.Forms.Label();
            this.SubscribeTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.EMarketSubscribe = new System.Windows.Forms.ComboBox();
            this.EMarketIndicator = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.EMarketUnsubscribe = new System.Windows.Forms.ComboBox();
            this.NewSegment = new System.Windows.Forms.Button();
            this.KeywordBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SubscriptionValue = new System.Windows.Forms.TextBox();
            this.KeywordSubscribes = new System.Windows.Forms.ComboBox();
            this.UnsubscriptionValue = new System.Windows.Forms.TextBox();
            this.UnsubscriptionKeyword = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.SyncWorker = new System.ComponentModel.BackgroundWorker();
            this.ProgressReport = new System.Windows.Forms.TextBox();
            this.ListLoader = new System.ComponentModel.BackgroundWorker();
            this.EMarketIndicator.SuspendLayout();
            this.KeywordBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MailChimpList
            // 
            this.MailChimpList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MailChimpList.Enabled = false;
            this.MailChimpList.FormattingEnabled = true;
            this.MailChimpList.Location = new System.Drawing.Point(146, 16);
            this.MailChimpList.Name = "MailChimpList";
            this.MailChimpList.Size = new System.Drawing.Size(413, 21);
            this.MailChimpList.TabIndex = 3;
            this.MailChimpList.SelectedIndexChanged += new System.EventHandler(this.MailChimpList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "MailChimp List:";
            // 
            // TessituraLogin
            // 
            this.TessituraLogin.Location = new System.Drawing.Point(565, 120);
            this.TessituraLogin.Name = "TessituraLogin";
            this.TessituraLogin.Size = new System.Drawing.Size(75, 23);
            this.TessituraLogin.TabIndex = 7;
            this.TessituraLogin.Text = "Login";
            this.TessituraLogin.UseVisualStyleBackColor = true;
            this.TessituraLogin.Click += new System.EventHandler(this.TessituraLogin_Click);
            // 
            // TessituraUserName
            // 
            this.TessituraUserName.Location = new System.Drawing.Point(146, 70);
            this.TessituraUserName.Name = "TessituraUserName";
            this.TessituraUserName.Size = new System.Drawing.Size(413, 20);
            this.TessituraUserName.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Tessitura UserName:";
            // 
            // TessituraUserGroup
            // 
            this.TessituraUserGroup.Location = new System.Drawing.Point(146, 96);
            this.TessituraUserGroup.Name = "TessituraUserGroup";
            this.TessituraUserGroup.Size = new System.Drawing.Size(413, 20);
            this.TessituraUserGroup.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Tessitura User Group:";
            // 
            // TessituraPassword
            // 
            this.TessituraPassword.Location = new System.Drawing.Point(146, 122);
            this.TessituraPassword.Name = "TessituraPassword";
            this.TessituraPassword.PasswordChar = '*';
            this.TessituraPassword.Size = new System.Drawing.Size(413, 20);
            this.TessituraPassword.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Tessitura Password:";
            // 
            // TessituraList
            // 
            this.TessituraList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TessituraList.Enabled = false;
            this.TessituraList.FormattingEnabled = true;
            this.TessituraList.Location = new System.Drawing.Point(146, 148);
            this.TessituraList.Name = "TessituraList";
            this.TessituraList.Size = new System.Drawing.Size(413, 21);
            this.TessituraList.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 151);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Tessitura List:";
            // 
            // SyncEmails
            // 
            this.SyncEmails.Location = new System.Drawing.Point(293, 355);
            this.SyncEmails.Name = "SyncEmails";
            this.SyncEmails.Size = new System.Drawing.Size(75, 23);
            this.SyncEmails.TabIndex = 18;
            this.SyncEmails.Text = "Sync!";
            this.SyncEmails.UseVisualStyleBackColor = true;
            this.SyncEmails.Click += new System.EventHandler(this.SyncEmails_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "MailChimp Segment:";
            // 
            // MailChimpSegment
            // 
            this.MailChimpSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MailChimpSegment.Enabled = false;
            this.MailChimpSegment.FormattingEnabled = true;
            this.MailChimpSegment.Location = new System.Drawing.Point(146, 43);
            this.MailChimpSegment.Name = "MailChimpSegment";
            this.MailChimpSegment.Size = new System.Drawing.Size(413, 21);
            this.MailChimpSegment.TabIndex = 19;
            // 
            // LastSyncDate
            // 
            this.LastSyncDate.Location = new System.Drawing.Point(146, 181);
            this.LastSyncDate.MaxSelectionCount = 1;
            this.LastSyncDate.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.LastSyncDate.Name = "LastSyncDate";
            this.LastSyncDate.TabIndex = 25;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 181);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Last Sync Date:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(154, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "Subscribe Those with Emarket:";
            this.SubscribeTooltip.SetToolTip(this.label10, "Only constituents with the selected e-market indicator will be subscribed to the MailChimp list and segment.");
            // 
            // EMarketSubscribe
            // 
            this.EMarketSubscribe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EMarketSubscribe.Enabled = false;
            this.EMarketSubscribe.FormattingEnabled = true;
            this.EMarketSubscribe.Location = new System.Drawing.Point(174, 27);
            this.EMarketSubscribe.Name = "EMarketSubscribe";
            this.EMarketSubscribe.Size = new System.Drawing.Size(413, 21);
            this.EMarketSubscribe.TabIndex = 39;
            this.SubscribeTooltip.SetToolTip(this.EMarketSubscribe, "Only constituents with the selected e-market indicator will be subscribed to the MailChimp list and segment.");
            // 
            // EMarketIndicator
            // 
            this.EMarketIndicator.Controls.Add(this.label10);
            this.EMarketIndicator.Controls.Add(this.EMarketSubscribe);
            this.EMarketIndicator.Controls.Add(this.label11);
            this.EMarketIndicator.Controls.Add(this.EMarketUnsubscribe);
            this.EMarketIndicator.Location = new System.Drawing.Point(11, 19);
            this.EMarketIndicator.Name = "EMarketIndicator";
            this.EMarketIndicator.Size = new System.Drawing.Size(632, 115);
            this.EMarketIndicator.TabIndex = 37;
            this.EMarketIndicator.TabStop = false;
            this.EMarketIndicator.Text = "Electronic Market Indicators";
            this.EMarketIndicator.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(162, 13);
            this.label11.TabIndex = 38;
            this.label11.Text = "Assign Unsubscribes to Emarket:";
            // 
            // EMarketUnsubscribe
            // 
            this.EMarketUnsubscribe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EMarketUnsubscribe.Enabled = false;
            this.EMarketUnsubscribe.FormattingEnabled = true;
            this.EMarketUnsubscribe.Location = new System.Drawing.Point(174, 62);
            this.EMarketUnsubscribe.Name = "EMarketUnsubscribe";
            this.EMarketUnsubscribe.Size = new System.Drawing.Size(413, 21);
            this.EMarketUnsubscribe.TabIndex = 37;
            // 
            // NewSegment
            // 
            this.NewSegment.Location = new System.Drawing.Point(565, 41);
            this.NewSegment.Name = "NewSegment";
            this.NewSegment.Size = new System.Drawing.Size(75, 23);
            this.NewSegment.TabIndex = 39;
            this.NewSegment.Text = "New";
            this.NewSegment.UseVisualStyleBackColor = true;
            this.NewSegment.Click += new System.EventHandler(this.NewSegment_Click);
            // 
            // KeywordBox
            // 
            this.KeywordBox.Controls.Add(this.label3);
            this.KeywordBox.Controls.Add(this.label1);
            this.KeywordBox.Controls.Add(this.EMarketIndicator);
            this.KeywordBox.Controls.Add(this.SubscriptionValue);
            this.KeywordBox.Controls.Add(this.KeywordSubscribes);
            this.KeywordBox.Controls.Add(this.UnsubscriptionValue);
            this.KeywordBox.Controls.Add(this.UnsubscriptionKeyword);
            this.KeywordBox.Controls.Add(this.label20);
            this.KeywordBox.Controls.Add(this.label19);
            this.KeywordBox.Location = new System.Drawing.Point(388, 181);
            this.KeywordBox.Name = "KeywordBox";
            this.KeywordBox.Size = new System.Drawing.Size(632, 122);
            this.KeywordBox.TabIndex = 41;
            this.KeywordBox.TabStop = false;
            this.KeywordBox.Text = "Keywords";
            this.KeywordBox.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(339, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "with value...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 62;
            this.label1.Text = "with value...";
            // 
            // SubscriptionValue
            // 
            this.SubscriptionValue.Location = new System.Drawing.Point(11, 88);
            this.SubscriptionValue.Name = "SubscriptionValue";
            this.SubscriptionValue.Size = new System.Drawing.Size(280, 20);
            this.SubscriptionValue.TabIndex = 61;
            // 
            // KeywordSubscribes
            // 
            this.KeywordSubscribes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeywordSubscribes.Enabled = false;
            this.KeywordSubscribes.FormattingEnabled = true;
            this.KeywordSubscribes.Location = new System.Drawing.Point(9, 43);
            this.KeywordSubscribes.Name = "KeywordSubscribes";
            this.KeywordSubscribes.Size = new System.Drawing.Size(280, 21);
            this.KeywordSubscribes.TabIndex = 60;
            // 
            // UnsubscriptionValue
            // 
            this.UnsubscriptionValue.Location = new System.Drawing.Point(342, 88);
            this.UnsubscriptionValue.Name = "UnsubscriptionValue";
            this.UnsubscriptionValue.Size = new System.Drawing.Size(280, 20);
            this.UnsubscriptionValue.TabIndex = 59;
            // 
            // UnsubscriptionKeyword
            // 
            this.UnsubscriptionKeyword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnsubscriptionKeyword.Enabled = false;
            this.UnsubscriptionKeyword.FormattingEnabled = true;
            this.UnsubscriptionKeyword.Location = new System.Drawing.Point(342, 43);
            this.UnsubscriptionKeyword.Name = "UnsubscriptionKeyword";
            this.UnsubscriptionKeyword.Size = new System.Drawing.Size(280, 21);
            this.UnsubscriptionKeyword.TabIndex = 56;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(339, 27);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(158, 13);
            this.label20.TabIndex = 58;
            this.label20.Text = "Set Unsubscriptions to Attribute:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(157, 13);
            this.label19.TabIndex = 57;
            this.label19.Text = "Subscribe People with Attribute:";
            // 
            // SyncWorker
            // 
            this.SyncWorker.WorkerReportsProgress = true;
            this.SyncWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SyncWorker_DoWork);
            this.SyncWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SyncWorker_ProgressChanged);
            this.SyncWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SyncWorker_RunWorkerCompleted);
            // 
            // ProgressReport
            // 
            this.ProgressReport.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgressReport.Location = new System.Drawing.Point(32, 155);
            this.ProgressReport.Multiline = true;
            this.ProgressReport.Name = "ProgressReport";
            this.ProgressReport.Size = new System.Drawing.Size(594, 83);
            this.ProgressReport.TabIndex = 43;
            this.ProgressReport.Visible = false;
            this.ProgressReport.DoubleClick += new System.EventHandler(this.ProgressReport_DoubleClick);
            // 
            // ListLoader
            // 
            this.ListLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ListLoader_DoWork);
            // 
            // SyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 393);
            this.Controls.Add(this.ProgressReport);
            this.Controls.Add(this.KeywordBox);
            this.Controls.Add(this.NewSegment);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.LastSyncDate);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.MailChimpSegment);
            this.Controls.Add(this.SyncEmails);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.TessituraList);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.TessituraPassword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TessituraUserGroup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TessituraUserName);
            this.Controls.Add(this.TessituraLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.MailChimpList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SyncForm";
            this.Text = "Tessitura-MailChimp";
            this.Load += new System.EventHandler(this.SyncForm_Load);
            this.EMarketIndicator.ResumeLayout(false);
            this.EMarketIndicator.PerformLayout();
            this.KeywordBox.ResumeLayout(false);
            this.KeywordBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox MailChimpList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button TessituraLogin;
        private System.Windows.Forms.TextBox TessituraUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TessituraUserGroup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TessituraPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox TessituraList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button SyncEmails;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox MailChimpSegment;
        private System.Windows.Forms.MonthCalendar LastSyncDate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolTip SubscribeTooltip;
        private System.Windows.Forms.GroupBox EMarketIndicator;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox EMarketUnsubscribe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox EMarketSubscribe;
        private System.Windows.Forms.Button NewSegment;
        private System.Windows.Forms.GroupBox KeywordBox;
        private System.Windows.Forms.ComboBox UnsubscriptionKeyword;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox KeywordSubscribes;
        private System.Windows.Forms.TextBox UnsubscriptionValue;
        private System.Windows.Forms.TextBox SubscriptionValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker SyncWorker;
        private System.Windows.Forms.TextBox ProgressReport;
        private System.ComponentModel.BackgroundWorker ListLoader;
    }
}
