namespace ZallaLor;

partial class Configurator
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
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configurator));
        Tlp1 = new System.Windows.Forms.TableLayoutPanel();
        DgvApplications = new System.Windows.Forms.DataGridView();
        Tb1 = new System.Windows.Forms.TextBox();
        Lb1 = new System.Windows.Forms.Label();
        Tlp1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)DgvApplications).BeginInit();
        SuspendLayout();
        // 
        // Tlp1
        // 
        Tlp1.ColumnCount = 1;
        Tlp1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        Tlp1.Controls.Add(DgvApplications, 0, 0);
        Tlp1.Controls.Add(Tb1, 0, 1);
        Tlp1.Controls.Add(Lb1, 0, 2);
        Tlp1.Dock = System.Windows.Forms.DockStyle.Fill;
        Tlp1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        Tlp1.Location = new System.Drawing.Point(6, 6);
        Tlp1.Name = "Tlp1";
        Tlp1.RowCount = 3;
        Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        Tlp1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        Tlp1.Size = new System.Drawing.Size(822, 399);
        Tlp1.TabIndex = 0;
        // 
        // DgvApplications
        // 
        DgvApplications.AllowUserToDeleteRows = false;
        DgvApplications.AllowUserToResizeRows = false;
        DgvApplications.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        DgvApplications.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        DgvApplications.BackgroundColor = System.Drawing.Color.FromArgb(0, 175, 216);
        DgvApplications.BorderStyle = System.Windows.Forms.BorderStyle.None;
        DgvApplications.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 151, 186);
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(27, 60, 68);
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        DgvApplications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        DgvApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(0, 175, 216);
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        DgvApplications.DefaultCellStyle = dataGridViewCellStyle2;
        DgvApplications.Dock = System.Windows.Forms.DockStyle.Fill;
        DgvApplications.EnableHeadersVisualStyles = false;
        DgvApplications.Location = new System.Drawing.Point(9, 9);
        DgvApplications.Margin = new System.Windows.Forms.Padding(9);
        DgvApplications.Name = "DgvApplications";
        DgvApplications.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 175, 216);
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        DgvApplications.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        DgvApplications.RowHeadersWidth = 20;
        DgvApplications.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        DgvApplications.ShowCellToolTips = false;
        DgvApplications.Size = new System.Drawing.Size(804, 166);
        DgvApplications.TabIndex = 9;
        DgvApplications.CellEndEdit += Dgv_CellEndEdit;
        DgvApplications.CellEnter += Dgv_CellEnter;
        DgvApplications.CellValidating += Dgv_CellValidating;
        DgvApplications.CellValueChanged += Dgv_CellValueChanged;
        DgvApplications.CurrentCellDirtyStateChanged += Dgv_CurrentCellDirtyStateChanged;
        DgvApplications.DataError += Dgv_DataError;
        DgvApplications.EditingControlShowing += Dgv_EditingControlShowing;
        DgvApplications.RowsAdded += Dgv_RowsAdded;
        DgvApplications.RowsRemoved += Dgv_RowsRemoved;
        DgvApplications.KeyDown += Dgv_KeyDown;
        // 
        // Tb1
        // 
        Tb1.BackColor = System.Drawing.Color.FromArgb(0, 151, 186);
        Tb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        Tb1.Dock = System.Windows.Forms.DockStyle.Fill;
        Tb1.Location = new System.Drawing.Point(9, 193);
        Tb1.Margin = new System.Windows.Forms.Padding(9);
        Tb1.Multiline = true;
        Tb1.Name = "Tb1";
        Tb1.ReadOnly = true;
        Tb1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        Tb1.Size = new System.Drawing.Size(804, 166);
        Tb1.TabIndex = 11;
        Tb1.Text = resources.GetString("Tb1.Text");
        // 
        // Lb1
        // 
        Lb1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        Lb1.AutoSize = true;
        Lb1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
        Lb1.Location = new System.Drawing.Point(3, 380);
        Lb1.Margin = new System.Windows.Forms.Padding(3);
        Lb1.Name = "Lb1";
        Lb1.Size = new System.Drawing.Size(42, 16);
        Lb1.TabIndex = 10;
        Lb1.Text = "label1";
        // 
        // Configurator
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.FromArgb(0, 151, 186);
        ClientSize = new System.Drawing.Size(834, 411);
        Controls.Add(Tlp1);
        Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ForeColor = System.Drawing.SystemColors.ControlText;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Margin = new System.Windows.Forms.Padding(4);
        MinimumSize = new System.Drawing.Size(450, 350);
        Name = "Configurator";
        Padding = new System.Windows.Forms.Padding(6);
        Text = "Configure applications";
        FormClosing += Configurator_FormClosing;
        Load += Configurator_Load;
        KeyDown += Configurator_KeyDown;
        Tlp1.ResumeLayout(false);
        Tlp1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)DgvApplications).EndInit();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel Tlp1;
    private System.Windows.Forms.DataGridView   DgvApplications;
    private System.Windows.Forms.Label          Lb1;
    private System.Windows.Forms.TextBox        Tb1;
}
