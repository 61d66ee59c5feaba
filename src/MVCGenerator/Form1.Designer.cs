namespace MVCGenerator
{
    partial class Form1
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
            this.cboModelClass = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cboEntityClass = new System.Windows.Forms.ComboBox();
            this.cboProject = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.grd = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdShowInMasterView = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cboDetailStatus = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cmdCheckForValidation = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAddLinkToViewIndex = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // cboModelClass
            // 
            this.cboModelClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModelClass.FormattingEnabled = true;
            this.cboModelClass.Location = new System.Drawing.Point(158, 60);
            this.cboModelClass.Name = "cboModelClass";
            this.cboModelClass.Size = new System.Drawing.Size(310, 21);
            this.cboModelClass.TabIndex = 0;
            this.cboModelClass.SelectedIndexChanged += new System.EventHandler(this.cboModelClass_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(158, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(310, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Generate";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cboEntityClass
            // 
            this.cboEntityClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntityClass.FormattingEnabled = true;
            this.cboEntityClass.Location = new System.Drawing.Point(158, 36);
            this.cboEntityClass.Name = "cboEntityClass";
            this.cboEntityClass.Size = new System.Drawing.Size(310, 21);
            this.cboEntityClass.TabIndex = 2;
            this.cboEntityClass.SelectedIndexChanged += new System.EventHandler(this.cboEntityClass_SelectedIndexChanged);
            // 
            // cboProject
            // 
            this.cboProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProject.FormattingEnabled = true;
            this.cboProject.Location = new System.Drawing.Point(158, 12);
            this.cboProject.Name = "cboProject";
            this.cboProject.Size = new System.Drawing.Size(310, 21);
            this.cboProject.TabIndex = 3;
            this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(504, 9);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(506, 116);
            this.textBox1.TabIndex = 4;
            // 
            // grd
            // 
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.AllowUserToResizeRows = false;
            this.grd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.cmdShowInMasterView,
            this.cboDetailStatus,
            this.Column2,
            this.Column5,
            this.Column3,
            this.Column6});
            this.grd.Location = new System.Drawing.Point(0, 160);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(1022, 350);
            this.grd.TabIndex = 5;
            this.grd.CurrentCellDirtyStateChanged += new System.EventHandler(this.grd_CurrentCellDirtyStateChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Field Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Data Type";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // cmdShowInMasterView
            // 
            this.cmdShowInMasterView.HeaderText = "Show in Master View";
            this.cmdShowInMasterView.Name = "cmdShowInMasterView";
            // 
            // cboDetailStatus
            // 
            this.cboDetailStatus.HeaderText = "Show in Detail View";
            this.cboDetailStatus.Name = "cboDetailStatus";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Is Searchable";
            this.Column2.Name = "Column2";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Combo Box Column";
            this.Column5.Name = "Column5";
            this.Column5.Width = 150;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Key";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 150;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Display Field";
            this.Column6.Name = "Column6";
            this.Column6.Width = 150;
            // 
            // cmdCheckForValidation
            // 
            this.cmdCheckForValidation.Location = new System.Drawing.Point(800, 131);
            this.cmdCheckForValidation.Name = "cmdCheckForValidation";
            this.cmdCheckForValidation.Size = new System.Drawing.Size(210, 23);
            this.cmdCheckForValidation.TabIndex = 8;
            this.cmdCheckForValidation.Text = "Check Shared _Layout for Javascript";
            this.cmdCheckForValidation.UseVisualStyleBackColor = true;
            this.cmdCheckForValidation.Click += new System.EventHandler(this.cmdCheckForValidation_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "1.) Choose Project";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "2.) Choose Entity Container";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "3.) Choose Entity  Type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "4.) Generate";
            // 
            // chkAddLinkToViewIndex
            // 
            this.chkAddLinkToViewIndex.AutoSize = true;
            this.chkAddLinkToViewIndex.Location = new System.Drawing.Point(158, 131);
            this.chkAddLinkToViewIndex.Name = "chkAddLinkToViewIndex";
            this.chkAddLinkToViewIndex.Size = new System.Drawing.Size(149, 17);
            this.chkAddLinkToViewIndex.TabIndex = 12;
            this.chkAddLinkToViewIndex.Text = "Add a Link on View/Index";
            this.chkAddLinkToViewIndex.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 510);
            this.Controls.Add(this.chkAddLinkToViewIndex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCheckForValidation);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.cboProject);
            this.Controls.Add(this.cboEntityClass);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cboModelClass);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboModelClass;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cboEntityClass;
        private System.Windows.Forms.ComboBox cboProject;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridView grd;
        private System.Windows.Forms.Button cmdCheckForValidation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cmdShowInMasterView;
        private System.Windows.Forms.DataGridViewComboBoxColumn cboDetailStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column6;
        private System.Windows.Forms.CheckBox chkAddLinkToViewIndex;
    }
}
