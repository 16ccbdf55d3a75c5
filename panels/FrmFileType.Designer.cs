namespace UndoIt
{
    partial class FrmFileType
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileType));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.transparentLabel1 = new UndoIt.RangeTree.TransparentLabel();
            this.tbfolderbr = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.cbscan = new System.Windows.Forms.CheckBox();
            this.bScanAll = new System.Windows.Forms.Button();
            this.diskTree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbword = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbexcel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbppt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.PDF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbmp3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbmp4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbmore = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbfinetype = new System.Windows.Forms.Label();
            this.ScanAll_Timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.transparentLabel1);
            this.splitContainer1.Panel1.Controls.Add(this.tbfolderbr);
            this.splitContainer1.Panel1.Controls.Add(this.btnBrowser);
            this.splitContainer1.Panel1.Controls.Add(this.cbscan);
            this.splitContainer1.Panel1.Controls.Add(this.bScanAll);
            this.splitContainer1.Panel1.Controls.Add(this.diskTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer1.Size = new System.Drawing.Size(876, 568);
            this.splitContainer1.SplitterDistance = 243;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // transparentLabel1
            // 
            this.transparentLabel1.BackColor = System.Drawing.Color.Transparent;
            this.transparentLabel1.Location = new System.Drawing.Point(12, 10);
            this.transparentLabel1.Name = "transparentLabel1";
            this.transparentLabel1.Opacity = 50;
            this.transparentLabel1.Size = new System.Drawing.Size(58, 413);
            this.transparentLabel1.TabIndex = 41;
            this.transparentLabel1.TransparentBackColor = System.Drawing.Color.Snow;
            this.transparentLabel1.Visible = false;
            // 
            // tbfolderbr
            // 
            this.tbfolderbr.BackColor = System.Drawing.SystemColors.Info;
            this.tbfolderbr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbfolderbr.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbfolderbr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbfolderbr.ForeColor = System.Drawing.Color.Red;
            this.tbfolderbr.Location = new System.Drawing.Point(99, 458);
            this.tbfolderbr.Multiline = true;
            this.tbfolderbr.Name = "tbfolderbr";
            this.tbfolderbr.ReadOnly = true;
            this.tbfolderbr.Size = new System.Drawing.Size(133, 25);
            this.tbfolderbr.TabIndex = 32;
            this.tbfolderbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbfolderbr.MouseLeave += new System.EventHandler(this.tbfolderbr_MouseLeave);
            this.tbfolderbr.MouseHover += new System.EventHandler(this.tbfolderbr_MouseHover);
            // 
            // btnBrowser
            // 
            this.btnBrowser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(150)))), ((int)(((byte)(243)))));
            this.btnBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowser.BackgroundImage")));
            this.btnBrowser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBrowser.FlatAppearance.BorderSize = 0;
            this.btnBrowser.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBrowser.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBrowser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowser.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(150)))), ((int)(((byte)(243)))));
            this.btnBrowser.Location = new System.Drawing.Point(15, 457);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(78, 25);
            this.btnBrowser.TabIndex = 6;
            this.btnBrowser.Text = "Browse...";
            this.btnBrowser.UseVisualStyleBackColor = false;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // cbscan
            // 
            this.cbscan.AutoSize = true;
            this.cbscan.BackColor = System.Drawing.Color.Transparent;
            this.cbscan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbscan.ForeColor = System.Drawing.Color.White;
            this.cbscan.Location = new System.Drawing.Point(16, 432);
            this.cbscan.Name = "cbscan";
            this.cbscan.Size = new System.Drawing.Size(125, 19);
            this.cbscan.TabIndex = 5;
            this.cbscan.Text = "Select All Disks";
            this.cbscan.UseVisualStyleBackColor = false;
            this.cbscan.CheckedChanged += new System.EventHandler(this.cbscan_CheckedChanged);
            // 
            // bScanAll
            // 
            this.bScanAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(150)))), ((int)(((byte)(243)))));
            this.bScanAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bScanAll.BackgroundImage")));
            this.bScanAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bScanAll.FlatAppearance.BorderSize = 0;
            this.bScanAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bScanAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bScanAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bScanAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bScanAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(150)))), ((int)(((byte)(243)))));
            this.bScanAll.Location = new System.Drawing.Point(11, 489);
            this.bScanAll.Name = "bScanAll";
            this.bScanAll.Size = new System.Drawing.Size(220, 75);
            this.bScanAll.TabIndex = 4;
            this.bScanAll.Tag = "0";
            this.bScanAll.Text = "Scan";
            this.bScanAll.UseVisualStyleBackColor = false;
            this.bScanAll.Click += new System.EventHandler(this.bScanAll_Click);
            // 
            // diskTree
            // 
            this.diskTree.BackColor = System.Drawing.Color.White;
            this.diskTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.diskTree.ImageIndex = 0;
            this.diskTree.ImageList = this.imageList1;
            this.diskTree.Location = new System.Drawing.Point(12, 10);
            this.diskTree.Name = "diskTree";
            this.diskTree.SelectedImageIndex = 0;
            this.diskTree.Size = new System.Drawing.Size(220, 416);
            this.diskTree.TabIndex = 0;
            this.diskTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeCheck);
            this.diskTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterCheck);
            this.diskTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeExpand);
            this.diskTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.diskTree_BeforeSelect);
            this.diskTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.diskTree_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder");
            this.imageList1.Images.SetKeyName(1, "HDD");
            this.imageList1.Images.SetKeyName(2, "HDD1");
            this.imageList1.Images.SetKeyName(3, "folder1");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbword);
            this.panel2.Controls.Add(this.cbexcel);
            this.panel2.Controls.Add(this.cbppt);
            this.panel2.Controls.Add(this.PDF);
            this.panel2.Controls.Add(this.cbmp3);
            this.panel2.Controls.Add(this.cbmp4);
            this.panel2.Controls.Add(this.cbmore);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbType);
            this.panel2.Location = new System.Drawing.Point(20, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(594, 46);
            this.panel2.TabIndex = 40;
            this.panel2.Visible = false;
            // 
            // cbword
            // 
            this.cbword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbword.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbword.CheckBoxImageChecked")));
            this.cbword.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbword.CheckBoxImageUnChecked")));
            this.cbword.Checked = true;
            this.cbword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbword.CheckValue = "Y";
            this.cbword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbword.Location = new System.Drawing.Point(76, 3);
            this.cbword.Name = "cbword";
            this.cbword.Size = new System.Drawing.Size(40, 40);
            this.cbword.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbword.TabIndex = 32;
            this.cbword.Text = ".";
            this.cbword.TextColor = System.Drawing.Color.White;
            this.cbword.TextVisible = false;
            this.cbword.CheckedChanged += new System.EventHandler(this.cbword_CheckedChanged);
            this.cbword.MouseLeave += new System.EventHandler(this.cbword_MouseLeave);
            this.cbword.MouseHover += new System.EventHandler(this.cbword_MouseHover);
            // 
            // cbexcel
            // 
            this.cbexcel.BackColor = System.Drawing.Color.Transparent;
            this.cbexcel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbexcel.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbexcel.CheckBoxImageChecked")));
            this.cbexcel.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbexcel.CheckBoxImageUnChecked")));
            this.cbexcel.Location = new System.Drawing.Point(122, 3);
            this.cbexcel.Name = "cbexcel";
            this.cbexcel.Size = new System.Drawing.Size(40, 40);
            this.cbexcel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbexcel.TabIndex = 33;
            this.cbexcel.Text = ".";
            this.cbexcel.TextColor = System.Drawing.Color.White;
            this.cbexcel.TextVisible = false;
            this.cbexcel.CheckedChanged += new System.EventHandler(this.cbexcel_CheckedChanged);
            this.cbexcel.MouseLeave += new System.EventHandler(this.cbexcel_MouseLeave);
            this.cbexcel.MouseHover += new System.EventHandler(this.cbexcel_MouseHover);
            // 
            // cbppt
            // 
            this.cbppt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbppt.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbppt.CheckBoxImageChecked")));
            this.cbppt.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbppt.CheckBoxImageUnChecked")));
            this.cbppt.Location = new System.Drawing.Point(172, 3);
            this.cbppt.Name = "cbppt";
            this.cbppt.Size = new System.Drawing.Size(40, 40);
            this.cbppt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbppt.TabIndex = 34;
            this.cbppt.Text = ".";
            this.cbppt.TextColor = System.Drawing.Color.White;
            this.cbppt.TextVisible = false;
            this.cbppt.CheckedChanged += new System.EventHandler(this.cbppt_CheckedChanged);
            this.cbppt.MouseLeave += new System.EventHandler(this.cbppt_MouseLeave);
            this.cbppt.MouseHover += new System.EventHandler(this.cbppt_MouseHover);
            // 
            // PDF
            // 
            this.PDF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PDF.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("PDF.CheckBoxImageChecked")));
            this.PDF.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("PDF.CheckBoxImageUnChecked")));
            this.PDF.Location = new System.Drawing.Point(222, 3);
            this.PDF.Name = "PDF";
            this.PDF.Size = new System.Drawing.Size(40, 40);
            this.PDF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PDF.TabIndex = 35;
            this.PDF.Text = ".";
            this.PDF.TextColor = System.Drawing.Color.White;
            this.PDF.TextVisible = false;
            this.PDF.CheckedChanged += new System.EventHandler(this.PDF_CheckedChanged);
            this.PDF.MouseLeave += new System.EventHandler(this.PDF_MouseLeave);
            this.PDF.MouseHover += new System.EventHandler(this.PDF_MouseHover);
            // 
            // cbmp3
            // 
            this.cbmp3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cbmp3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbmp3.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbmp3.CheckBoxImageChecked")));
            this.cbmp3.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbmp3.CheckBoxImageUnChecked")));
            this.cbmp3.Location = new System.Drawing.Point(272, 3);
            this.cbmp3.Name = "cbmp3";
            this.cbmp3.Size = new System.Drawing.Size(40, 40);
            this.cbmp3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbmp3.TabIndex = 36;
            this.cbmp3.Text = ".";
            this.cbmp3.TextColor = System.Drawing.Color.White;
            this.cbmp3.TextVisible = false;
            this.cbmp3.CheckedChanged += new System.EventHandler(this.cbmp3_CheckedChanged);
            this.cbmp3.MouseLeave += new System.EventHandler(this.cbmp3_MouseLeave);
            this.cbmp3.MouseHover += new System.EventHandler(this.cbmp3_MouseHover);
            // 
            // cbmp4
            // 
            this.cbmp4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbmp4.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbmp4.CheckBoxImageChecked")));
            this.cbmp4.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbmp4.CheckBoxImageUnChecked")));
            this.cbmp4.Location = new System.Drawing.Point(322, 3);
            this.cbmp4.Name = "cbmp4";
            this.cbmp4.Size = new System.Drawing.Size(40, 40);
            this.cbmp4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbmp4.TabIndex = 38;
            this.cbmp4.Text = ".";
            this.cbmp4.TextColor = System.Drawing.Color.White;
            this.cbmp4.TextVisible = false;
            this.cbmp4.CheckedChanged += new System.EventHandler(this.cbmp4_CheckedChanged);
            this.cbmp4.MouseLeave += new System.EventHandler(this.cbmp4_MouseLeave);
            this.cbmp4.MouseHover += new System.EventHandler(this.cbmp4_MouseHover);
            // 
            // cbmore
            // 
            this.cbmore.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbmore.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbmore.CheckBoxImageChecked")));
            this.cbmore.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbmore.CheckBoxImageUnChecked")));
            this.cbmore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbmore.Location = new System.Drawing.Point(372, 3);
            this.cbmore.Name = "cbmore";
            this.cbmore.Size = new System.Drawing.Size(152, 40);
            this.cbmore.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cbmore.TabIndex = 37;
            this.cbmore.Text = "<font color=\"#ffffff\"><span algn=\"center\">Choose file type: </span></font>";
            this.cbmore.TextColor = System.Drawing.Color.White;
            this.cbmore.CheckedChanged += new System.EventHandler(this.cbmore_CheckedChanged);
            this.cbmore.MouseLeave += new System.EventHandler(this.cbmore_MouseLeave);
            this.cbmore.MouseHover += new System.EventHandler(this.cbmore_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 18);
            this.label1.TabIndex = 25;
            this.label1.Text = "Type:";
            // 
            // cbType
            // 
            this.cbType.BackColor = System.Drawing.Color.White;
            this.cbType.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Enabled = false;
            this.cbType.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(529, 11);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(59, 25);
            this.cbType.TabIndex = 26;
            this.cbType.SelectedValueChanged += new System.EventHandler(this.cbType_SelectedValueChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.White;
            this.progressBar1.Location = new System.Drawing.Point(10, 519);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(593, 34);
            this.progressBar1.TabIndex = 39;
            this.progressBar1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lbfinetype);
            this.panel1.Location = new System.Drawing.Point(0, 570);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(876, 31);
            this.panel1.TabIndex = 1;
            // 
            // lbfinetype
            // 
            this.lbfinetype.AutoSize = true;
            this.lbfinetype.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbfinetype.ForeColor = System.Drawing.Color.White;
            this.lbfinetype.Location = new System.Drawing.Point(10, 6);
            this.lbfinetype.Name = "lbfinetype";
            this.lbfinetype.Size = new System.Drawing.Size(0, 16);
            this.lbfinetype.TabIndex = 0;
            // 
            // ScanAll_Timer
            // 
            this.ScanAll_Timer.Tick += new System.EventHandler(this.ScanAll_Timer_Tick);
            // 
            // FrmFileType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "FrmFileType";
            this.Size = new System.Drawing.Size(879, 604);
            this.Load += new System.EventHandler(this.FrmFileType_Load);
            this.Leave += new System.EventHandler(this.FrmFileType_Leave);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView diskTree;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button bScanAll;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbscan;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox tbfolderbr;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbword;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbexcel;
        private DevComponents.DotNetBar.Controls.CheckBoxX PDF;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbppt;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbmp3;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbmore;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbmp4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbfinetype;
        private System.Windows.Forms.Timer ScanAll_Timer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel2;
        private UndoIt.RangeTree.TransparentLabel transparentLabel1;
    }
}
