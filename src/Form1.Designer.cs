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
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.computeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.checkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.formatSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.labelFlowVal = new System.Windows.Forms.Label();
        this.numericUpDownFlowVal = new System.Windows.Forms.NumericUpDown();
        this.labelScenariosNum = new System.Windows.Forms.Label();
        this.numericUpDownScenariosNum = new System.Windows.Forms.NumericUpDown();
        this.labelVerticesNum = new System.Windows.Forms.Label();
        this.numericUpDownVerticesNum = new System.Windows.Forms.NumericUpDown();
        this.checkBoxLayeredNet = new System.Windows.Forms.CheckBox();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.labelResult = new System.Windows.Forms.Label();
        this.BW1 = new System.ComponentModel.BackgroundWorker();
        this.menuStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowVal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScenariosNum)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerticesNum)).BeginInit();
        this.SuspendLayout();
        // 
        // menuStrip1
        // 
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.computeToolStripMenuItem,
        this.generateToolStripMenuItem,
        this.checkToolStripMenuItem,
        this.formatToolStripMenuItem,
        this.formatSolutionToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(464, 24);
        this.menuStrip1.TabIndex = 0;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // computeToolStripMenuItem
        // 
        this.computeToolStripMenuItem.Name = "computeToolStripMenuItem";
        this.computeToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
        this.computeToolStripMenuItem.Text = "Compute";
        this.computeToolStripMenuItem.Click += new System.EventHandler(this.computeToolStripMenuItem_Click);
        // 
        // generateToolStripMenuItem
        // 
        this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
        this.generateToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
        this.generateToolStripMenuItem.Text = "Generate";
        this.generateToolStripMenuItem.Click += new System.EventHandler(this.generateToolStripMenuItem_Click);
        // 
        // checkToolStripMenuItem
        // 
        this.checkToolStripMenuItem.Name = "checkToolStripMenuItem";
        this.checkToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
        this.checkToolStripMenuItem.Text = "Check";
        this.checkToolStripMenuItem.Click += new System.EventHandler(this.checkToolStripMenuItem_Click);
        // 
        // formatToolStripMenuItem
        // 
        this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
        this.formatToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
        this.formatToolStripMenuItem.Text = "Format";
        this.formatToolStripMenuItem.Click += new System.EventHandler(this.formatToolStripMenuItem_Click);
        // 
        // formatSolutionToolStripMenuItem
        // 
        this.formatSolutionToolStripMenuItem.Name = "formatSolutionToolStripMenuItem";
        this.formatSolutionToolStripMenuItem.Size = new System.Drawing.Size(103, 20);
        this.formatSolutionToolStripMenuItem.Text = "Format solution";
        this.formatSolutionToolStripMenuItem.Click += new System.EventHandler(this.formatSolutionToolStripMenuItem_Click);
        // 
        // labelFlowVal
        // 
        this.labelFlowVal.AutoSize = true;
        this.labelFlowVal.Location = new System.Drawing.Point(12, 38);
        this.labelFlowVal.Name = "labelFlowVal";
        this.labelFlowVal.Size = new System.Drawing.Size(59, 13);
        this.labelFlowVal.TabIndex = 1;
        this.labelFlowVal.Text = "Flow value";
        // 
        // numericUpDownFlowVal
        // 
        this.numericUpDownFlowVal.Location = new System.Drawing.Point(120, 36);
        this.numericUpDownFlowVal.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.numericUpDownFlowVal.Name = "numericUpDownFlowVal";
        this.numericUpDownFlowVal.Size = new System.Drawing.Size(80, 20);
        this.numericUpDownFlowVal.TabIndex = 2;
        this.numericUpDownFlowVal.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
        // 
        // labelScenariosNum
        // 
        this.labelScenariosNum.AutoSize = true;
        this.labelScenariosNum.Location = new System.Drawing.Point(12, 64);
        this.labelScenariosNum.Name = "labelScenariosNum";
        this.labelScenariosNum.Size = new System.Drawing.Size(54, 13);
        this.labelScenariosNum.TabIndex = 3;
        this.labelScenariosNum.Text = "Scenarios";
        // 
        // numericUpDownScenariosNum
        // 
        this.numericUpDownScenariosNum.Location = new System.Drawing.Point(120, 62);
        this.numericUpDownScenariosNum.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numericUpDownScenariosNum.Name = "numericUpDownScenariosNum";
        this.numericUpDownScenariosNum.Size = new System.Drawing.Size(80, 20);
        this.numericUpDownScenariosNum.TabIndex = 4;
        this.numericUpDownScenariosNum.Value = new decimal(new int[] {
        3,
        0,
        0,
        0});
        // 
        // labelVerticesNum
        // 
        this.labelVerticesNum.AutoSize = true;
        this.labelVerticesNum.Location = new System.Drawing.Point(12, 90);
        this.labelVerticesNum.Name = "labelVerticesNum";
        this.labelVerticesNum.Size = new System.Drawing.Size(45, 13);
        this.labelVerticesNum.TabIndex = 5;
        this.labelVerticesNum.Text = "Vertices";
        // 
        // numericUpDownVerticesNum
        // 
        this.numericUpDownVerticesNum.Location = new System.Drawing.Point(120, 88);
        this.numericUpDownVerticesNum.Minimum = new decimal(new int[] {
        2,
        0,
        0,
        0});
        this.numericUpDownVerticesNum.Name = "numericUpDownVerticesNum";
        this.numericUpDownVerticesNum.Size = new System.Drawing.Size(80, 20);
        this.numericUpDownVerticesNum.TabIndex = 6;
        this.numericUpDownVerticesNum.Value = new decimal(new int[] {
        5,
        0,
        0,
        0});
        // 
        // checkBoxLayeredNet
        // 
        this.checkBoxLayeredNet.AutoSize = true;
        this.checkBoxLayeredNet.Location = new System.Drawing.Point(120, 114);
        this.checkBoxLayeredNet.Name = "checkBoxLayeredNet";
        this.checkBoxLayeredNet.Size = new System.Drawing.Size(110, 17);
        this.checkBoxLayeredNet.TabIndex = 7;
        this.checkBoxLayeredNet.Text = "Layered network";
        this.checkBoxLayeredNet.UseVisualStyleBackColor = true;
        // 
        // progressBar1
        // 
        this.progressBar1.Location = new System.Drawing.Point(12, 144);
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(440, 23);
        this.progressBar1.TabIndex = 8;
        // 
        // labelResult
        // 
        this.labelResult.Location = new System.Drawing.Point(12, 176);
        this.labelResult.Name = "labelResult";
        this.labelResult.Size = new System.Drawing.Size(440, 80);
        this.labelResult.TabIndex = 9;
        // 
        // BW1
        // 
        this.BW1.WorkerReportsProgress = true;
        this.BW1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW1_DoWork);
        this.BW1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BW1_ProgressChanged);
        this.BW1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW1_RunWorkerCompleted);
        // 
        // Form1
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(464, 266);
        this.Controls.Add(this.labelResult);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.checkBoxLayeredNet);
        this.Controls.Add(this.numericUpDownVerticesNum);
        this.Controls.Add(this.labelVerticesNum);
        this.Controls.Add(this.numericUpDownScenariosNum);
        this.Controls.Add(this.labelScenariosNum);
        this.Controls.Add(this.numericUpDownFlowVal);
        this.Controls.Add(this.labelFlowVal);
        this.Controls.Add(this.menuStrip1);
        this.MainMenuStrip = this.menuStrip1;
        this.Name = "Form1";
        this.Text = "Robust minimal cost flow";
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowVal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScenariosNum)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerticesNum)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip menuStrip1;
    internal System.Windows.Forms.ToolStripMenuItem computeToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem checkToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem formatSolutionToolStripMenuItem;
    private System.Windows.Forms.Label labelFlowVal;
    internal System.Windows.Forms.NumericUpDown numericUpDownFlowVal;
    private System.Windows.Forms.Label labelScenariosNum;
    internal System.Windows.Forms.NumericUpDown numericUpDownScenariosNum;
    private System.Windows.Forms.Label labelVerticesNum;
    internal System.Windows.Forms.NumericUpDown numericUpDownVerticesNum;
    internal System.Windows.Forms.CheckBox checkBoxLayeredNet;
    internal System.Windows.Forms.ProgressBar progressBar1;
    internal System.Windows.Forms.Label labelResult;
    public System.ComponentModel.BackgroundWorker BW1;
}
