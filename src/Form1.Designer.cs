using ZallaLor.Properties;

namespace ZallaLor;

partial class Form1
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;
        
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
    void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
        this.Tlp1 = new System.Windows.Forms.TableLayoutPanel();
        this.LbDescription = new System.Windows.Forms.Label();
        this.LbHelp = new System.Windows.Forms.LinkLabel();
        this.TbDescription = new System.Windows.Forms.TextBox();
        this.LbSelectOptions = new System.Windows.Forms.Label();
        this.BtConfig = new System.Windows.Forms.Button();
        this.Flp1 = new System.Windows.Forms.FlowLayoutPanel();
        this.LbAdditional = new System.Windows.Forms.Label();
        this.PbAddFiles = new System.Windows.Forms.PictureBox();
        this.PbAddFolders = new System.Windows.Forms.PictureBox();
        this.Pan1 = new System.Windows.Forms.Panel();
        this.DgvAdditionalData = new System.Windows.Forms.DataGridView();
        this.Pbar1 = new System.Windows.Forms.ProgressBar();
        this.LbStatus = new System.Windows.Forms.Label();
        this.BtCreate = new System.Windows.Forms.Button();
        this.Tlp1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.PbAddFiles)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.PbAddFolders)).BeginInit();
        this.Pan1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DgvAdditionalData)).BeginInit();
        this.SuspendLayout();
        // 
        // Tlp1
        // 
        this.Tlp1.AllowDrop = true;
        this.Tlp1.ColumnCount = 4;
        this.Tlp1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.Tlp1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.Tlp1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        this.Tlp1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.Tlp1.Controls.Add(this.LbDescription, 0, 0);
        this.Tlp1.Controls.Add(this.LbHelp, 1, 0);
        this.Tlp1.Controls.Add(this.TbDescription, 0, 1);
        this.Tlp1.Controls.Add(this.LbSelectOptions, 0, 2);
        this.Tlp1.Controls.Add(this.BtConfig, 1, 2);
        this.Tlp1.Controls.Add(this.Flp1, 0, 3);
        this.Tlp1.Controls.Add(this.LbAdditional, 0, 4);
        this.Tlp1.Controls.Add(this.PbAddFiles, 2, 4);
        this.Tlp1.Controls.Add(this.PbAddFolders, 3, 4);
        this.Tlp1.Controls.Add(this.Pan1, 0, 5);
        this.Tlp1.Controls.Add(this.Pbar1, 0, 6);
        this.Tlp1.Controls.Add(this.LbStatus, 0, 7);
        this.Tlp1.Controls.Add(this.BtCreate, 1, 7);
        this.Tlp1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Tlp1.Location = new System.Drawing.Point(6, 6);
        this.Tlp1.Margin = new System.Windows.Forms.Padding(9);
        this.Tlp1.Name = "Tlp1";
        this.Tlp1.RowCount = 8;
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.Tlp1.Size = new System.Drawing.Size(822, 399);
        this.Tlp1.TabIndex = 0;
        this.Tlp1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Dgv1_DragDrop);
        this.Tlp1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Dgv1_DragEnter);
        // 
        // LbDescription
        // 
        this.LbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.LbDescription.AutoSize = true;
        this.LbDescription.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.LbDescription.Location = new System.Drawing.Point(6, 6);
        this.LbDescription.Margin = new System.Windows.Forms.Padding(6);
        this.LbDescription.Name = "LbDescription";
        this.LbDescription.Size = new System.Drawing.Size(173, 18);
        this.LbDescription.TabIndex = 2;
        this.LbDescription.Text = "Problem description (s)";
        // 
        // LbHelp
        // 
        this.LbHelp.AutoSize = true;
        this.Tlp1.SetColumnSpan(this.LbHelp, 3);
        this.LbHelp.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LbHelp.Location = new System.Drawing.Point(718, 6);
        this.LbHelp.Margin = new System.Windows.Forms.Padding(6);
        this.LbHelp.Name = "LbHelp";
        this.LbHelp.Size = new System.Drawing.Size(85, 17);
        this.LbHelp.TabIndex = 14;
        this.LbHelp.TabStop = true;
        this.LbHelp.Text = "Quick guide";
        this.LbHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LbHelp_LinkClicked);
        // 
        // TbDescription
        // 
        this.TbDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(216)))));
        this.TbDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Tlp1.SetColumnSpan(this.TbDescription, 4);
        this.TbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this.TbDescription.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.TbDescription.Location = new System.Drawing.Point(3, 33);
        this.TbDescription.Multiline = true;
        this.TbDescription.Name = "TbDescription";
        this.TbDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.TbDescription.Size = new System.Drawing.Size(816, 58);
        this.TbDescription.TabIndex = 13;
        // 
        // LbSelectOptions
        // 
        this.LbSelectOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.LbSelectOptions.AutoSize = true;
        this.LbSelectOptions.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.LbSelectOptions.Location = new System.Drawing.Point(6, 105);
        this.LbSelectOptions.Margin = new System.Windows.Forms.Padding(6);
        this.LbSelectOptions.Name = "LbSelectOptions";
        this.LbSelectOptions.Size = new System.Drawing.Size(156, 18);
        this.LbSelectOptions.TabIndex = 2;
        this.LbSelectOptions.Text = "Select application (s)";
        // 
        // BtConfig
        // 
        this.BtConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.BtConfig.AutoSize = true;
        this.BtConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BtConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(217)))), ((int)(((byte)(245)))));
        this.Tlp1.SetColumnSpan(this.BtConfig, 3);
        this.BtConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.BtConfig.Location = new System.Drawing.Point(715, 97);
        this.BtConfig.Name = "BtConfig";
        this.BtConfig.Size = new System.Drawing.Size(104, 29);
        this.BtConfig.TabIndex = 3;
        this.BtConfig.Text = "Config";
        this.BtConfig.UseVisualStyleBackColor = false;
        this.BtConfig.Visible = false;
        this.BtConfig.Click += new System.EventHandler(this.BtConfig_Click);
        // 
        // Flp1
        // 
        this.Tlp1.SetColumnSpan(this.Flp1, 4);
        this.Flp1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Flp1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.Flp1.Location = new System.Drawing.Point(3, 132);
        this.Flp1.Name = "Flp1";
        this.Flp1.Size = new System.Drawing.Size(816, 96);
        this.Flp1.TabIndex = 0;
        // 
        // LbAdditional
        // 
        this.LbAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.LbAdditional.AutoSize = true;
        this.LbAdditional.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.LbAdditional.Location = new System.Drawing.Point(6, 242);
        this.LbAdditional.Margin = new System.Windows.Forms.Padding(6);
        this.LbAdditional.Name = "LbAdditional";
        this.LbAdditional.Size = new System.Drawing.Size(280, 18);
        this.LbAdditional.TabIndex = 1;
        this.LbAdditional.Text = "Additional data (files, folders, pictures)";
        // 
        // PbAddFiles
        // 
        this.PbAddFiles.Image = global::ZallaLor.Properties.Resources.AddFile;
        this.PbAddFiles.Location = new System.Drawing.Point(750, 234);
        this.PbAddFiles.Name = "PbAddFiles";
        this.PbAddFiles.Size = new System.Drawing.Size(29, 29);
        this.PbAddFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.PbAddFiles.TabIndex = 10;
        this.PbAddFiles.TabStop = false;
        this.PbAddFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbAddFiles_MouseDown);
        // 
        // PbAddFolders
        // 
        this.PbAddFolders.Image = global::ZallaLor.Properties.Resources.AddFolder;
        this.PbAddFolders.Location = new System.Drawing.Point(790, 234);
        this.PbAddFolders.Name = "PbAddFolders";
        this.PbAddFolders.Size = new System.Drawing.Size(29, 29);
        this.PbAddFolders.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.PbAddFolders.TabIndex = 11;
        this.PbAddFolders.TabStop = false;
        this.PbAddFolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbAddFolders_MouseDown);
        // 
        // Pan1
        // 
        this.Pan1.AllowDrop = true;
        this.Pan1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(60)))), ((int)(((byte)(68)))));
        this.Pan1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Tlp1.SetColumnSpan(this.Pan1, 4);
        this.Pan1.Controls.Add(this.DgvAdditionalData);
        this.Pan1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Pan1.Location = new System.Drawing.Point(3, 269);
        this.Pan1.Name = "Pan1";
        this.Pan1.Padding = new System.Windows.Forms.Padding(1);
        this.Pan1.Size = new System.Drawing.Size(816, 83);
        this.Pan1.TabIndex = 12;
        // 
        // DgvAdditionalData
        // 
        this.DgvAdditionalData.AllowDrop = true;
        this.DgvAdditionalData.AllowUserToAddRows = false;
        this.DgvAdditionalData.AllowUserToDeleteRows = false;
        this.DgvAdditionalData.AllowUserToOrderColumns = true;
        this.DgvAdditionalData.AllowUserToResizeColumns = false;
        this.DgvAdditionalData.AllowUserToResizeRows = false;
        this.DgvAdditionalData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.DgvAdditionalData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.DgvAdditionalData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(216)))));
        this.DgvAdditionalData.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.DgvAdditionalData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.DgvAdditionalData.ColumnHeadersVisible = false;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(216)))));
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.DgvAdditionalData.DefaultCellStyle = dataGridViewCellStyle1;
        this.DgvAdditionalData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.DgvAdditionalData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(60)))), ((int)(((byte)(68)))));
        this.DgvAdditionalData.Location = new System.Drawing.Point(1, 1);
        this.DgvAdditionalData.Name = "DgvAdditionalData";
        this.DgvAdditionalData.ReadOnly = true;
        this.DgvAdditionalData.RowHeadersVisible = false;
        this.DgvAdditionalData.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.DgvAdditionalData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.DgvAdditionalData.Size = new System.Drawing.Size(812, 79);
        this.DgvAdditionalData.TabIndex = 8;
        this.DgvAdditionalData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv1_CellContentClick);
        this.DgvAdditionalData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Dgv1_DataError);
        this.DgvAdditionalData.DragDrop += new System.Windows.Forms.DragEventHandler(this.Dgv1_DragDrop);
        this.DgvAdditionalData.DragEnter += new System.Windows.Forms.DragEventHandler(this.Dgv1_DragEnter);
        this.DgvAdditionalData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dgv1_KeyDown);
        // 
        // Pbar1
        // 
        this.Tlp1.SetColumnSpan(this.Pbar1, 4);
        this.Pbar1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Pbar1.Location = new System.Drawing.Point(3, 356);
        this.Pbar1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
        this.Pbar1.MarqueeAnimationSpeed = 10;
        this.Pbar1.Name = "Pbar1";
        this.Pbar1.Size = new System.Drawing.Size(816, 5);
        this.Pbar1.TabIndex = 5;
        this.Pbar1.Visible = false;
        // 
        // LbStatus
        // 
        this.LbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.LbStatus.AutoSize = true;
        this.LbStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.LbStatus.Location = new System.Drawing.Point(3, 380);
        this.LbStatus.Margin = new System.Windows.Forms.Padding(3);
        this.LbStatus.Name = "LbStatus";
        this.LbStatus.Size = new System.Drawing.Size(41, 16);
        this.LbStatus.TabIndex = 6;
        this.LbStatus.Text = "label1";
        // 
        // BtCreate
        // 
        this.BtCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.BtCreate.AutoSize = true;
        this.BtCreate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BtCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(217)))), ((int)(((byte)(245)))));
        this.Tlp1.SetColumnSpan(this.BtCreate, 3);
        this.BtCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.BtCreate.Location = new System.Drawing.Point(715, 365);
        this.BtCreate.Name = "BtCreate";
        this.BtCreate.Size = new System.Drawing.Size(104, 30);
        this.BtCreate.TabIndex = 3;
        this.BtCreate.Text = "Create data";
        this.BtCreate.UseVisualStyleBackColor = false;
        this.BtCreate.Click += new System.EventHandler(this.BtCreate_Click);
        // 
        // Form1
        // 
        this.AllowDrop = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(151)))), ((int)(((byte)(186)))));
        this.ClientSize = new System.Drawing.Size(834, 411);
        this.Controls.Add(this.Tlp1);
        this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.Margin = new System.Windows.Forms.Padding(4);
        this.MinimumSize = new System.Drawing.Size(450, 350);
        this.Name = "Form1";
        this.Padding = new System.Windows.Forms.Padding(6);
        this.Text = "Reporting";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
        this.Load += new System.EventHandler(this.Form1_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
        this.Tlp1.ResumeLayout(false);
        this.Tlp1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.PbAddFiles)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.PbAddFolders)).EndInit();
        this.Pan1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.DgvAdditionalData)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel Tlp1;
    private FlowLayoutPanel Flp1;
    private Label LbAdditional;
    private Label LbSelectOptions;
    private Button BtCreate;
    private ProgressBar Pbar1;
    private Label LbStatus;
    private DataGridView DgvAdditionalData;
    private PictureBox PbAddFiles;
    private PictureBox PbAddFolders;
    private Panel Pan1;
    private Button BtConfig;
    private Label LbDescription;
    private LinkLabel LbHelp;
    private TextBox TbDescription;
}
