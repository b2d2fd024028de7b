namespace Chrome_Search_Importer
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

	partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer spltMain;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView lvwQuicksearches;
		private System.Windows.Forms.ColumnHeader chdrName;
		private System.Windows.Forms.ColumnHeader chdrKeyword;
		private System.Windows.Forms.ColumnHeader chdrUrl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBrowseBookmarks;
		private System.Windows.Forms.TextBox tbBookmarkFile;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListView lvwSearchEngines;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbWebDataFile;
		private System.Windows.Forms.Button btnBrowseWebData;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Button btnImport;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.spltMain = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvwQuicksearches = new System.Windows.Forms.ListView();
            this.chdrName = new System.Windows.Forms.ColumnHeader();
            this.chdrKeyword = new System.Windows.Forms.ColumnHeader();
            this.chdrUrl = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowseBookmarks = new System.Windows.Forms.Button();
            this.tbBookmarkFile = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvwSearchEngines = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbWebDataFile = new System.Windows.Forms.TextBox();
            this.btnBrowseWebData = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.spltMain.Panel1.SuspendLayout();
            this.spltMain.Panel2.SuspendLayout();
            this.spltMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // spltMain
            // 
            this.spltMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltMain.Location = new System.Drawing.Point(0, 0);
            this.spltMain.Name = "spltMain";
            this.spltMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spltMain.Panel1
            // 
            this.spltMain.Panel1.Controls.Add(this.groupBox1);
            // 
            // spltMain.Panel2
            // 
            this.spltMain.Panel2.Controls.Add(this.groupBox2);
            this.spltMain.Size = new System.Drawing.Size(575, 377);
            this.spltMain.SplitterDistance = 187;
            this.spltMain.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvwQuicksearches);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnBrowseBookmarks);
            this.groupBox1.Controls.Add(this.tbBookmarkFile);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(575, 187);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import From";
            // 
            // lvwQuicksearches
            // 
            this.lvwQuicksearches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwQuicksearches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdrName,
            this.chdrKeyword,
            this.chdrUrl});
            this.lvwQuicksearches.Location = new System.Drawing.Point(6, 81);
            this.lvwQuicksearches.Name = "lvwQuicksearches";
            this.lvwQuicksearches.Size = new System.Drawing.Size(557, 100);
            this.lvwQuicksearches.TabIndex = 2;
            this.lvwQuicksearches.UseCompatibleStateImageBehavior = false;
            this.lvwQuicksearches.View = System.Windows.Forms.View.Details;
            this.lvwQuicksearches.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwQuicksearches_ColumnClick);
            // 
            // chdrName
            // 
            this.chdrName.Text = "Name";
            this.chdrName.Width = 221;
            // 
            // chdrKeyword
            // 
            this.chdrKeyword.Text = "Keyword";
            this.chdrKeyword.Width = 114;
            // 
            // chdrUrl
            // 
            this.chdrUrl.Text = "URL";
            this.chdrUrl.Width = 427;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Quicksearches Found in File (duplicate keywords ignored):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Del.icio.us Bookmark Backup Filename:";
            // 
            // btnBrowseBookmarks
            // 
            this.btnBrowseBookmarks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseBookmarks.Location = new System.Drawing.Point(277, 35);
            this.btnBrowseBookmarks.Name = "btnBrowseBookmarks";
            this.btnBrowseBookmarks.Size = new System.Drawing.Size(92, 23);
            this.btnBrowseBookmarks.TabIndex = 1;
            this.btnBrowseBookmarks.Text = "Browse...";
            this.btnBrowseBookmarks.UseVisualStyleBackColor = true;
            this.btnBrowseBookmarks.Click += new System.EventHandler(this.btnBrowseBookmarks_Click);
            // 
            // tbBookmarkFile
            // 
            this.tbBookmarkFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBookmarkFile.Location = new System.Drawing.Point(6, 37);
            this.tbBookmarkFile.Name = "tbBookmarkFile";
            this.tbBookmarkFile.Size = new System.Drawing.Size(265, 20);
            this.tbBookmarkFile.TabIndex = 1;
            this.tbBookmarkFile.TextChanged += new System.EventHandler(this.tbBookmarkFile_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lvwSearchEngines);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbWebDataFile);
            this.groupBox2.Controls.Add(this.btnBrowseWebData);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(572, 186);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Write To";
            // 
            // lvwSearchEngines
            // 
            this.lvwSearchEngines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwSearchEngines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwSearchEngines.Location = new System.Drawing.Point(6, 74);
            this.lvwSearchEngines.Name = "lvwSearchEngines";
            this.lvwSearchEngines.Size = new System.Drawing.Size(557, 106);
            this.lvwSearchEngines.TabIndex = 18;
            this.lvwSearchEngines.UseCompatibleStateImageBehavior = false;
            this.lvwSearchEngines.View = System.Windows.Forms.View.Details;
            this.lvwSearchEngines.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSearchEngines_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 221;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Keyword";
            this.columnHeader2.Width = 114;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "URL";
            this.columnHeader3.Width = 427;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(562, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Existing Google Chrome search engines (Note: Existing search engine will be overw" +
                "ritten on import if keywords match):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Google Chrome Web Data filename:";
            // 
            // tbWebDataFile
            // 
            this.tbWebDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWebDataFile.Location = new System.Drawing.Point(6, 32);
            this.tbWebDataFile.Name = "tbWebDataFile";
            this.tbWebDataFile.Size = new System.Drawing.Size(262, 20);
            this.tbWebDataFile.TabIndex = 14;
            this.tbWebDataFile.TextChanged += new System.EventHandler(this.tbWebDataFile_TextChanged);
            // 
            // btnBrowseWebData
            // 
            this.btnBrowseWebData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseWebData.Location = new System.Drawing.Point(277, 30);
            this.btnBrowseWebData.Name = "btnBrowseWebData";
            this.btnBrowseWebData.Size = new System.Drawing.Size(89, 23);
            this.btnBrowseWebData.TabIndex = 15;
            this.btnBrowseWebData.Text = "Browse...";
            this.btnBrowseWebData.UseVisualStyleBackColor = true;
            this.btnBrowseWebData.Click += new System.EventHandler(this.btnBrowseWebData_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.spltMain);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(575, 377);
            this.mainPanel.TabIndex = 8;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Location = new System.Drawing.Point(488, 393);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click_1);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 428);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.mainPanel);
            this.MinimumSize = new System.Drawing.Size(583, 457);
            this.Name = "Form1";
            this.Text = "Chrome Search Importer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.spltMain.Panel1.ResumeLayout(false);
            this.spltMain.Panel2.ResumeLayout(false);
            this.spltMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
