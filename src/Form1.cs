/*
 * Main window that offers the robust minimal cost flow tools as menu commands. Compute runs
 * Network.AreNetworkFlowsFeasible on the BackgroundWorker BW1, whose ProgressChanged and
 * RunWorkerCompleted handlers update the bar and the result label. Generate, Check, Format and
 * Format solution call CPLEXNetwork directly and block the window until they return. The
 * constructor styles progressBar1 from App settings, so InitializeComponent must run first to
 * create it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Form1 : Form
{
    public Form1()
    {
        InitializeComponent();

        progressBar1.BackColor = Color.FromName(App.PB1BackColor);
        progressBar1.ForeColor = Color.FromName(App.PB1ForeColor);
        progressBar1.Maximum = App.PB1Maximum;
    }

    // Runs every path of App.config's Paths in BW1, which the robust procedures report to.
    private void computeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // RunWorkerAsync throws while a run is in progress, so a second click is ignored instead.
        if (BW1.IsBusy) return;
        labelResult.Text = "Computing...";
        progressBar1.Value = 0;
        BW1.RunWorkerAsync();
    }

    private void BW1_DoWork(object sender, DoWorkEventArgs e)
    {
        // The returned bool is dropped; the completion handler shows Network.TotalResult, and an
        // exception thrown here arrives there as e.Error.
        Network.AreNetworkFlowsFeasible();
    }

    // The first argument tells only whether a step improved the flow (-1, 0 or 1), so the bar
    // follows the iteration count.
    private void BW1_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        var state = (object[])e.UserState;
        // Assigning more than Maximum throws, so the iteration is clamped: with Maximum 5,
        // iteration 7 shows a full bar.
        progressBar1.Value = Math.Min(Convert.ToInt32(state[0]), progressBar1.Maximum);
        labelResult.Text = "Iteration " + state[0] + ", repetition " + state[1] + ", best " + (state[2] ?? "-");
    }

    private void BW1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        progressBar1.Value = progressBar1.Maximum;
        labelResult.Text = e.Error != null ? "Failed: " + e.Error.Message : "TotalResult: " + Network.TotalResult;
    }

    private void generateToolStripMenuItem_Click(object sender, EventArgs e)
    {
        CPLEXNetwork.WriteCPLEXNetwork((int)numericUpDownFlowVal.Value, (int)numericUpDownScenariosNum.Value,
            (int)numericUpDownVerticesNum.Value, null, null, checkBoxLayeredNet.Checked, null);
        labelResult.Text = "Generated";
    }

    private void checkToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Cleared first because every path then appends its own line.
        labelResult.Text = "";
        foreach (string path in App.Paths)
            labelResult.Text += path + ": " + CPLEXNetwork.AreCPLEXNetworkFlowsFeasibleAndSolutionsAdmissible(path) + Environment.NewLine;
    }

    private void formatToolStripMenuItem_Click(object sender, EventArgs e)
    {
        foreach (string path in App.Paths) CPLEXNetwork.FormatCPLEXNetwork(path);
        labelResult.Text = "Formatted";
    }

    private void formatSolutionToolStripMenuItem_Click(object sender, EventArgs e)
    {
        foreach (string path in App.Paths) CPLEXNetwork.FormatCPLEXNetworkSolution(path);
        labelResult.Text = "Solution formatted";
    }
}
