/*
 * UI tests that drive Form1 by clicking its menu items, then read labelResult, the progress bar
 * and the files the commands write. Every test gets a new Form1, which the constructor also stores
 * in App.f1. Compute works in the background, so WaitForCompute pumps window messages until the
 * run settles. Other tests point the paths and problem variant at specific data files through
 * SetSetting before they click.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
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
        // Up to 6000 polls of 10 ms, about a minute; the loop ends once the worker is idle and the
        // label no longer shows "Computing..." or an iteration, and a timeout returns whatever is
        // shown.
        for (int i = 0; i < 6000 && (form.BW1.IsBusy || form.labelResult.Text.StartsWith("Comput") || form.labelResult.Text.StartsWith("Iter")); i++)
        {
            // The worker's progress and completion handlers run on this thread, so without pumping
            // messages the label would never change.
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
        // The log lives next to the data file, with the .log extension.
        Assert.Contains("GetCPLEXNetworkFlow(" + Sample + ", SolutionVariant.AbsoluteExacted)", log);
        Assert.Contains("SetRelaxedRoundingRobustMinimalCostFlow(SolutionVariant.RelativeRelaxedRounding)", log);
        Assert.Contains("SetRobustMinimalCostFlow(LocalSearchInitializationType.FlowCentering, SolutionVariant.AbsoluteApproximated)", log);
        Assert.Contains("SetRobustMinimalCostFlow(FlowCrossingOperationType.FlowCentering, FlowMutatingOperationType.FlowPerturbing, FlowMutatingInitializationType.FlowPerturbing, SolutionVariant.RelativeApproximated)", log);
        // No log line may contain a tab followed by an exclamation mark.
        Assert.DoesNotContain("\t!", log);
    }

    // The log takes the data file's place only in its extension.
    [Fact]
    public void ComputeKeepsADataFileWithAnotherExtension()
    {
        File.Copy(Sample, "data/RMCF-F_2-s_2-v_4-a_4.txt");
        SetSetting("paths", new[] { "data/RMCF-F_2-s_2-v_4-a_4.txt" });
        Assert.Equal("TotalResult: True", WaitForCompute());
        // The data file must come out byte for byte unchanged.
        Assert.Equal(File.ReadAllText(Sample), File.ReadAllText("data/RMCF-F_2-s_2-v_4-a_4.txt"));
        Assert.True(File.Exists("data/RMCF-F_2-s_2-v_4-a_4.log"));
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
        Assert.Equal("TotalResult: False", WaitForCompute());
        form.checkToolStripMenuItem.PerformClick();
        // Trim removes the newline that Check appends after each path.
        Assert.Equal("data/RMCF-F_2-s_2-v_9-a_4.dat: False", form.labelResult.Text.Trim());
    }

    [Fact]
    public void GenerateWritesTheDataFiles()
    {
        form.numericUpDownFlowVal.Value = 3;
        form.numericUpDownScenariosNum.Value = 2;
        form.numericUpDownVerticesNum.Value = 5;
        form.checkBoxLayeredNet.Checked = true;
        form.generateToolStripMenuItem.PerformClick();
        // The file name encodes 2 scenarios, 5 vertices and the layered flag, so exactly one
        // generated file matches.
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

        // The solver writes a decimal point, whatever the culture.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The culture is restored in finally, so a failed assert does not leak it into other
        // tests.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            form.checkToolStripMenuItem.PerformClick();
            Assert.Equal(Sample + ": True", form.labelResult.Text.Trim());
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    // A generalized file holds the capacities of every scenario before the minimal ones, and
    // its scenario optima in SolutionOptG.
    [Fact]
    public void CheckAnswersForAGeneralizedFile()
    {
        string[] lines = File.ReadAllLines(Sample);
        string[] capacity = lines.Skip(5).Take(4).ToArray();
        const string path = "data/RMCF-F_2-s_2-v_4-a_4-G.dat";
        // The header's five lines, then the four capacity lines twice, then the original rest, so
        // those four lines appear three times in a row.
        File.WriteAllLines(path, lines.Take(5).Concat(capacity).Concat(capacity).Concat(lines.Skip(5)));
        SetSetting("paths", new[] { path });
        SetSetting("pVar", CPLEXNetwork.ProblemVariant.GeneralizedRobustMinimalCostFlow);
        form.checkToolStripMenuItem.PerformClick();
        Assert.Equal(path + ": True", form.labelResult.Text.Trim());
    }

    [Fact]
    public void FormatRewritesTheFile()
    {
        string before = File.ReadAllText(Sample);
        form.formatToolStripMenuItem.PerformClick();
        string after = File.ReadAllText(Sample);
        // Format must change the sample's text, not just rewrite it as it was.
        Assert.NotEqual(before, after);
        form.formatSolutionToolStripMenuItem.PerformClick();
        Assert.Equal("Solution formatted", form.labelResult.Text);
    }
}
