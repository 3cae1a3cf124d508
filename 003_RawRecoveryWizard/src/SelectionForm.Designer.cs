namespace RawRecoveryWizard
{
    partial class SelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button select_all_btn;
        private System.Windows.Forms.Button unselect_all_btn;
        private System.Windows.Forms.Button cancel_btn;
        private System.Windows.Forms.Button ok_btn;
        private System.Windows.Forms.GroupBox gbFileTypes;
        private System.Windows.Forms.Panel pnlMain;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionForm));
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gbFileTypes = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.unselect_all_btn = new System.Windows.Forms.Button();
            this.select_all_btn = new System.Windows.Forms.Button();
            this.ok_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.pnlBackground.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.gbFileTypes.SuspendLayout();
            this.SuspendLayout();
            //
            // listView
            //
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView.Location = new System.Drawing.Point(10, 50);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(321, 354);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "File Type";
            this.columnHeader1.Width = 127;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 411;
            //
            // pnlBackground
            //
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.Controls.Add(this.pnlMain);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(351, 502);
            this.pnlBackground.TabIndex = 1;
            //
            // pnlMain
            //
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.gbFileTypes);
            this.pnlMain.Controls.Add(this.ok_btn);
            this.pnlMain.Controls.Add(this.cancel_btn);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(351, 502);
            this.pnlMain.TabIndex = 8;
            //
            // gbFileTypes
            //
            this.gbFileTypes.Controls.Add(this.listView);
            this.gbFileTypes.Controls.Add(this.label1);
            this.gbFileTypes.Controls.Add(this.unselect_all_btn);
            this.gbFileTypes.Controls.Add(this.select_all_btn);
            this.gbFileTypes.Location = new System.Drawing.Point(4, 6);
            this.gbFileTypes.Name = "gbFileTypes";
            this.gbFileTypes.Size = new System.Drawing.Size(340, 452);
            this.gbFileTypes.TabIndex = 7;
            this.gbFileTypes.TabStop = false;
            this.gbFileTypes.Text = "Select File Types";
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(284, 31);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select file types by using the check boxes from the\r\nlist below.";
            //
            // unselect_all_btn
            //
            this.unselect_all_btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("unselect_all_btn.BackgroundImage")));
            this.unselect_all_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.unselect_all_btn.Location = new System.Drawing.Point(13, 412);
            this.unselect_all_btn.Name = "unselect_all_btn";
            this.unselect_all_btn.Size = new System.Drawing.Size(86, 25);
            this.unselect_all_btn.TabIndex = 2;
            this.unselect_all_btn.Text = "Unselect All";
            this.unselect_all_btn.UseVisualStyleBackColor = true;
            this.unselect_all_btn.Click += new System.EventHandler(this.unselect_all_btn_Click);
            //
            // select_all_btn
            //
            this.select_all_btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("select_all_btn.BackgroundImage")));
            this.select_all_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.select_all_btn.Location = new System.Drawing.Point(100, 412);
            this.select_all_btn.Name = "select_all_btn";
            this.select_all_btn.Size = new System.Drawing.Size(81, 25);
            this.select_all_btn.TabIndex = 3;
            this.select_all_btn.Text = "Select All";
            this.select_all_btn.UseVisualStyleBackColor = true;
            this.select_all_btn.Click += new System.EventHandler(this.select_all_btn_Click);
            //
            // ok_btn
            //
            this.ok_btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ok_btn.BackgroundImage")));
            this.ok_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ok_btn.Location = new System.Drawing.Point(204, 465);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(64, 25);
            this.ok_btn.TabIndex = 4;
            this.ok_btn.Text = "OK";
            this.ok_btn.UseVisualStyleBackColor = true;
            this.ok_btn.Click += new System.EventHandler(this.ok_btn_Click);
            //
            // cancel_btn
            //
            this.cancel_btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancel_btn.BackgroundImage")));
            this.cancel_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancel_btn.Location = new System.Drawing.Point(269, 465);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(60, 25);
            this.cancel_btn.TabIndex = 5;
            this.cancel_btn.Text = "Cancel";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            //
            // SelectionForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 502);
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Raw File Types";
            this.Load += new System.EventHandler(this.SelectionForm_Load);
            this.pnlBackground.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.gbFileTypes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
