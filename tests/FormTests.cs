using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class FormTests : Fixture
{
    private readonly Form1 form;

    public FormTests() { form = App.f1 = new Form1(); }

    private string WaitForCompute()
    {
        form.computeToolStripMenuItem.PerformClick();
        for (int i = 0; i < 6000 && (form.BW1.IsBusy || form.labelResult.Text.StartsWith("Comput") || form.labelResult.Text.StartsWith("Iter")); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return form.labelResult.Text;
    }

    [Fact]
    public void StartShowsTheProgressBarAsConfigured()
    {
        Assert.Equal(Color.White, form.progressBar1.BackColor);
        Assert.Equal(Color.Green, form.progressBar1.ForeColor);
        Assert.Equal(5, form.progressBar1.Maximum);
    }

    [Fact]
    public void ComputeLogsEveryRunAndShowsTheOutcome()
    {
        Assert.Equal("TotalResult: True", WaitForCompute());
        string log = File.ReadAllText("data/RMCF-F_2-s_2-v_4-a_4.log");
        Assert.Contains("GetCPLEXNetworkFlow(" + Sample + ", SolutionVariant.AbsoluteExacted)", log);
        Assert.Contains("SetRelaxedRoundingRobustMinimalCostFlow(SolutionVariant.RelativeRelaxedRounding)", log);
        Assert.Contains("SetRobustMinimalCostFlow(LocalSearchInitializationType.FlowCentering, SolutionVariant.AbsoluteApproximated)", log);
        Assert.Contains("SetRobustMinimalCostFlow(FlowCrossingOperationType.FlowCentering, FlowMutatingOperationType.FlowPerturbing, FlowMutatingInitializationType.FlowPerturbing, SolutionVariant.RelativeApproximated)", log);
        Assert.DoesNotContain("\t!", log);
    }

    // A dense generated network: arcs into the source and out of the sink, which no flow may use.
    [Fact]
    public void ComputeOnADenseNetworkSendsNoFlowIntoTheSourceOrOutOfTheSink()
    {
        SetSetting("paths", new[] { "data/RMCF-F_2-s_2-v_4-a_7-rV_10.dat" });
        Assert.Equal("TotalResult: True", WaitForCompute());
        Assert.DoesNotContain("\t!", File.ReadAllText("data/RMCF-F_2-s_2-v_4-a_7-rV_10.log"));
    }

    [Fact]
    public void ComputeOnAMissingFileShowsTheFailure()
    {
        SetSetting("paths", new[] { "data/RMCF-F_2-s_2-v_9-a_4.dat" });
        Assert.StartsWith("Failed: ", WaitForCompute());
        App.ReadConfiguration();
    }

    [Fact]
    public void GenerateWritesTheDataFiles()
    {
        form.numericUpDownFlowVal.Value = 3;
        form.numericUpDownScenariosNum.Value = 2;
        form.numericUpDownVerticesNum.Value = 5;
        form.checkBoxLayeredNet.Checked = true;
        form.generateToolStripMenuItem.PerformClick();
        string[] dat = Directory.GetFiles(".", "RMCF-F_*-s_2-v_5-a_*-lN_*.dat");
        Assert.Single(dat);
        Assert.True(File.Exists(Path.ChangeExtension(dat[0], ".da0")));
        Assert.True(File.Exists(Path.ChangeExtension(dat[0], ".txt")));
        Assert.StartsWith("FlowVal      = 3;", File.ReadAllText(dat[0]));
    }

    [Fact]
    public void CheckAnswersForTheSample()
    {
        form.checkToolStripMenuItem.PerformClick();
        Assert.Equal(Sample + ": True", form.labelResult.Text.Trim());
    }

    [Fact]
    public void FormatRewritesTheFile()
    {
        string before = File.ReadAllText(Sample);
        form.formatToolStripMenuItem.PerformClick();
        string after = File.ReadAllText(Sample);
        Assert.NotEqual(before, after);
        form.formatSolutionToolStripMenuItem.PerformClick();
        Assert.Equal("Solution formatted", form.labelResult.Text);
    }
}
