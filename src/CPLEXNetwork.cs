/*
 * Generates random scenario-based flow networks, or reads solved ones back from text, and checks
 * the solver's flows and objective values against the network data. The generating constructor
 * fills per-scenario capacity and cost matrices, plain or layered, and derives the minimum
 * capacity and the max, min, average and zero-one cost summaries. It then hands the object to
 * Network for the maximal, cost-based and per-scenario optimal flows and copies each result back
 * into its fields. GetLines and WriteToFile turn the matrices into bracketed data text or compact
 * arc lists; the file names built by GetPath encode the parameters that SetPath reads back. The
 * path constructor parses such a data file with SetLines once its "..." placeholders hold values,
 * and the Is and Are methods recompute balances and costs from those fields. Vertex 0 is the
 * source and vertex verticesNum-1 the sink throughout.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

/// <summary>
/// Represent computation network for the CPLEX flow problems.
/// </summary>
public class CPLEXNetwork
{
    #region fields
    /// <summary>
    /// Amount of flow to send from source vertex 0 to sink vertex verticesNum-1; the generating
    /// constructor accepts 0 to mean the maximal flow value, which SetMaximalFlow then writes in.
    /// </summary>
    private int flowVal;
    /// <summary>
    /// Maximal flow value from the maximal flow run; written next to flowVal in the MCF and robust
    /// data headers.
    /// </summary>
    private int flowValMax;
    private int scenariosNum;
    private int verticesNum;
    private int arcsNum;

    /// <summary>
    /// Per-scenario upper bounds indexed [scenario][from][to]; set to null when a non-generalized
    /// file is read, which WriteToConsole checks.
    /// </summary>
    private int[][][] capacity;
    /// <summary>
    /// Entry-wise minimum of capacity over all scenarios, indexed [from][to]; a positive entry is
    /// what counts as an arc in SetArcsNum and in the arc-list output.
    /// </summary>
    private int[][] capacityMin;
    /// <summary>
    /// Unit costs indexed [scenario][from][to]; every summary matrix below is derived from it.
    /// </summary>
    private int[][][] cost;
    private int[][] costMax;
    private int[][] costMin;
    private int[][] costAvg;
    /// <summary>
    /// Per entry, how many scenarios passed the random threshold test in SetZeroOneCost, so each
    /// value lies between 0 and scenariosNum.
    /// </summary>
    private int[][] cost0_1;

    /// <summary>
    /// Optimal flow of each scenario, indexed [scenario][from][to]; the G variant holds the flows
    /// from the run that is given the per-scenario capacities.
    /// </summary>
    private int[][][] flowOpt;
    private int[][][] flowOptG;
    /// <summary>
    /// Robust flows read back from a solved file: the X fields hold integer matrices, the R fields
    /// float ones; a block reported as a solver error is read as an all-zero matrix.
    /// </summary>
    private int[][] flowAbsX;
    private float[][] flowAbsR;
    private int[][] flowDevX;
    private float[][] flowDevR;
    private int[][] flowRelX;
    private float[][] flowRelR;
    /// <summary>
    /// Flows found against a single cost matrix each: CMax pairs with costMax, CMin with costMin,
    /// CAvg with costAvg and C0_1 with cost0_1, the same pairs the admissibility checks multiply.
    /// </summary>
    private int[][] flowMax;
    private int[][] flowCMax;
    private int[][] flowCMin;
    private int[][] flowCAvg;
    private int[][] flowC0_1;

    /// <summary>
    /// Optimal objective value per scenario; the deviation checks subtract it from each scenario's
    /// cost and the relative checks divide by it.
    /// </summary>
    private int[] solutionOpt;
    private int[] solutionOptG;
    /// <summary>
    /// Robust objective values; when a solved file reports an error for one of them, SetLines
    /// stores 0.
    /// </summary>
    private int solutionAbsX;
    private float solutionAbsR;
    private int[] solutionAbsOpt;
    private int[] solutionAbsOptG;
    private int solutionAbsCMax;
    private int solutionAbsCMin;
    private int solutionAbsCAvg;
    private int solutionAbsC0_1;
    private int solutionDevX;
    private float solutionDevR;
    private int[] solutionDevOpt;
    private int[] solutionDevOptG;
    private int solutionDevCMax;
    private int solutionDevCMin;
    private int solutionDevCAvg;
    private int solutionDevC0_1;
    private float solutionRelX;
    private float solutionRelR;
    private float[] solutionRelOpt;
    private float[] solutionRelOptG;
    private float solutionRelCMax;
    private float solutionRelCMin;
    private float solutionRelCAvg;
    private float solutionRelC0_1;
    private int solutionMax;
    private int solutionCMax;
    private int solutionCMin;
    private int solutionCAvg;
    private int solutionC0_1;

    /// <summary>
    /// Solver run times; TimeOpt and TimeOptG hold one entry per scenario, the others one run each.
    /// </summary>
    private TimeSpan[] timeOpt;
    private TimeSpan[] timeOptG;
    private TimeSpan timeAbsX;
    private TimeSpan timeAbsR;
    private TimeSpan timeDevX;
    private TimeSpan timeDevR;
    private TimeSpan timeRelX;
    private TimeSpan timeRelR;
    private TimeSpan timeMax;
    private TimeSpan timeCMax;
    private TimeSpan timeCMin;
    private TimeSpan timeCAvg;
    private TimeSpan timeC0_1;

    /// <summary>
    /// One generator serves every random draw of this object, so capacities, costs and layers all
    /// come from a single sequence.
    /// </summary>
    private Random random;
    /// <summary>
    /// Digit count of randomVal-1, used as the column width when padding matrix entries; randomVal
    /// 100 gives "99", so a width of 2.
    /// </summary>
    private int randomLen;
    /// <summary>
    /// Percentage chance that a generated entry is kept: an entry is zeroed when randomPer is below
    /// a draw from 1 to 100, so 100 keeps every entry and 30 keeps about 30 percent.
    /// </summary>
    private int randomPer;
    /// <summary>
    /// Exclusive upper bound of generated capacity and cost values.
    /// </summary>
    private int randomVal;

    /// <summary>
    /// When set, arcs only join consecutive layers; layersWid fixes the width of the inner layers,
    /// and null lets SetLayers pick widths at random.
    /// </summary>
    private bool layeredNet;
    private int? layersWid;
    /// <summary>
    /// Vertex indices per layer, consecutive and in order, with layer 0 holding only vertex 0;
    /// starts null and is grown by ResizeLayers.
    /// </summary>
    private int[][] layers;

    /// <summary>
    /// Static, so it holds the outcome of whichever path constructor ran last, across all
    /// instances.
    /// </summary>
    private static bool read;
    #endregion
    #region properties
    /// <summary>
    /// Network flow value of Network object.
    /// </summary>
    public int FlowVal
    {
        get
        {
            return flowVal;
        }
    }
    /// <summary>
    /// Maximal feasible network flow value of Network object.
    /// Maximal feasible network flow value is invariant.
    /// </summary>
    public int FlowValMax
    {
        get
        {
            return flowValMax;
        }
    }
    /// <summary>
    /// Number of scenarios of the CPLEX network.
    /// </summary>
    public int ScenariosNum
    {
        get
        {
            return scenariosNum;
        }
    }
    /// <summary>
    /// Number of vertices of the CPLEX network.
    /// </summary>
    public int VerticesNum
    {
        get
        {
            return verticesNum;
        }
    }
    /// <summary>
    /// Number of arcs of the CPLEX network.
    /// </summary>
    public int ArcsNum
    {
        get
        {
            return arcsNum;
        }
    }
    /// <summary>
    /// Upper bounds (capacity) of arcs (capacity used for MF and GRMCF).
    /// </summary>
    public int[][][] Capacity//MF GRMCF
    {
        // Returns the array itself, so a caller that changes its entries changes this network.
        get
        {
            return capacity;
        }
    }
    /// <summary>
    /// Minimal upper bounds (capacity) of arcs used for MCF, RMCF RRMCF.
    /// </summary>
    public int[][] CapacityMin//MCF RMCF RRMCF
    {
        get
        {
            return capacityMin;
        }
    }
    /// <summary>
    /// Costs of a unit of flow along arcs.
    /// </summary>
    public int[][][] Cost//MCF RMCF RRMCF GRMCF
    {
        get
        {
            return cost;
        }
    }
    /// <summary>
    /// Maximal costs of a unit of flow along arcs among scenarios.
    /// </summary>
    public int[][] CostMax//RMCF RRMCF GRMCF
    {
        get
        {
            return costMax;
        }
    }
    /// <summary>
    /// Minimal costs of a unit of flow along arcs among scenarios.
    /// </summary>
    public int[][] CostMin//RMCF RRMCF GRMCF
    {
        get
        {
            return costMin;
        }
    }
    /// <summary>
    /// Average costs of a unit of flow along arcs among scenarios.
    /// </summary>
    public int[][] CostAvg//RMCF RRMCF GRMCF
    {
        get
        {
            return costAvg;
        }
    }
    /// <summary>
    /// Zero-one costs of a unit of flow along arcs among scenarios.
    /// </summary>
    public int[][] Cost0_1
    {
        get
        {
            return cost0_1;
        }
    }
    /// <summary>
    /// Optimal flow for every scenario along arc.
    /// </summary>
    public int[][][] FlowOpt//RMCF RRMCF
    {
        get
        {
            return flowOpt;
        }
    }
    /// <summary>
    /// Per-scenario optimal flows from the run that receives the per-scenario capacity matrices.
    /// </summary>
    public int[][][] FlowOptG
    {
        get
        {
            return flowOptG;
        }
    }
    /// <summary>
    /// Exact absolute robust flow as read from a solved file, all zeros if the solver reported an
    /// error for it.
    /// </summary>
    public int[][] FlowAbsX
    {
        get
        {
            return flowAbsX;
        }
    }
    public float[][] FlowAbsR
    {
        get
        {
            return flowAbsR;
        }
    }
    public int[][] FlowDevX
    {
        get
        {
            return flowDevX;
        }
    }
    public float[][] FlowDevR
    {
        get
        {
            return flowDevR;
        }
    }
    public int[][] FlowRelX
    {
        get
        {
            return flowRelX;
        }
    }
    public float[][] FlowRelR
    {
        get
        {
            return flowRelR;
        }
    }
    /// <summary>
    /// Maximal flow on the network.
    /// </summary>
    public int[][] FlowMax
    {
        get
        {
            return flowMax;
        }
    }
    public int[][] FlowCMax
    {
        get
        {
            return flowCMax;
        }
    }
    public int[][] FlowCMin
    {
        get
        {
            return flowCMin;
        }
    }
    public int[][] FlowCAvg
    {
        get
        {
            return flowCAvg;
        }
    }
    public int[][] FlowC0_1
    {
        get
        {
            return flowC0_1;
        }
    }
    /// <summary>
    /// Optimal evaluation for every scenario.
    /// </summary>
    public int[] SolutionOpt
    {
        get
        {
            return solutionOpt;
        }
    }
    /// <summary>
    /// Generalized optimal evaluation for every scenario.
    /// </summary>
    public int[] SolutionOptG//GRMCF
    {
        get
        {
            return solutionOptG;
        }
    }
    /// <summary>
    /// Absolute robust deviation solution CPLEXNetwork object.
    /// </summary>
    public int SolutionAbsX
    {
        get
        {
            return solutionAbsX;
        }
    }
    /// <summary>
    /// Approximated absolute robust deviation solution CPLEXNetwork object.
    /// </summary>
    public float SolutionAbsR
    {
        get
        {
            return solutionAbsR;
        }
    }
    public int[] SolutionAbsOpt
    {
        get
        {
            return solutionAbsOpt;
        }
    }
    public int[] SolutionAbsOptG
    {
        get
        {
            return solutionAbsOptG;
        }
    }
    public int SolutionAbsCMax
    {
        get
        {
            return solutionAbsCMax;
        }
    }
    public int SolutionAbsCMin
    {
        get
        {
            return solutionAbsCMin;
        }
    }
    public int SolutionAbsCAvg
    {
        get
        {
            return solutionAbsCAvg;
        }
    }
    public int SolutionAbsC0_1
    {
        get
        {
            return solutionAbsC0_1;
        }
    }
    /// <summary>
    /// Deviation robust deviation solution CPLEXNetwork object.
    /// </summary>
    public int SolutionDevX
    {
        get
        {
            return solutionDevX;
        }
    }
    /// <summary>
    /// Approximated deviation robust deviation solution CPLEXNetwork object.
    /// </summary>
    public float SolutionDevR
    {
        get
        {
            return solutionDevR;
        }
    }
    public int[] SolutionDevOpt
    {
        get
        {
            return solutionDevOpt;
        }
    }
    public int[] SolutionDevOptG
    {
        get
        {
            return solutionDevOptG;
        }
    }
    public int SolutionDevCMax
    {
        get
        {
            return solutionDevCMax;
        }
    }
    public int SolutionDevCMin
    {
        get
        {
            return solutionDevCMin;
        }
    }
    public int SolutionDevCAvg
    {
        get
        {
            return solutionDevCAvg;
        }
    }
    public int SolutionDevC0_1
    {
        get
        {
            return solutionDevC0_1;
        }
    }
    /// <summary>
    /// Relative robust deviation solution CPLEXNetwork object.
    /// </summary>
    public float SolutionRelX
    {
        get
        {
            return solutionRelX;
        }
    }
    /// <summary>
    /// Approximated relative robust deviation solution CPLEXNetwork object.
    /// </summary>
    public float SolutionRelR
    {
        get
        {
            return solutionRelR;
        }
    }
    public float[] SolutionRelOpt
    {
        get
        {
            return solutionRelOpt;
        }
    }
    public float[] SolutionRelOptG
    {
        get
        {
            return solutionRelOptG;
        }
    }
    public float SolutionRelCMax
    {
        get
        {
            return solutionRelCMax;
        }
    }
    public float SolutionRelCMin
    {
        get
        {
            return solutionRelCMin;
        }
    }
    public float SolutionRelCAvg
    {
        get
        {
            return solutionRelCAvg;
        }
    }
    public float SolutionRelC0_1
    {
        get
        {
            return solutionRelC0_1;
        }
    }
    /// <summary>
    /// Maximal flow solution CPLEXNetwork object.
    /// </summary>
    public int SolutionMax
    {
        get
        {
            return solutionMax;
        }
    }
    public int SolutionCMax
    {
        get
        {
            return solutionCMax;
        }
    }
    public int SolutionCMin
    {
        get
        {
            return solutionCMin;
        }
    }
    public int SolutionCAvg
    {
        get
        {
            return solutionCAvg;
        }
    }
    public int SolutionC0_1
    {
        get
        {
            return solutionC0_1;
        }
    }
    /// <summary>
    /// Time spent to find optimal scenarios solutions.
    /// </summary>
    public TimeSpan[] TimeOpt
    {
        get
        {
            return timeOpt;
        }
    }
    /// <summary>
    /// Time spent to find optimal scenarios generalized solutions.
    /// </summary>
    public TimeSpan[] TimeOptG
    {
        get
        {
            return timeOptG;
        }
    }
    /// <summary>
    /// Time spent to find absolute robust deviation solution.
    /// </summary>
    public TimeSpan TimeAbsX
    {
        get
        {
            return timeAbsX;
        }
    }
    /// <summary>
    /// Time spent to find approximated absolute robust deviation solution.
    /// </summary>
    public TimeSpan TimeAbsR
    {
        get
        {
            return timeAbsR;
        }
    }
    /// <summary>
    /// Time spent to find deviation robust deviation solution.
    /// </summary>
    public TimeSpan TimeDevX
    {
        get
        {
            return timeDevX;
        }
    }
    /// <summary>
    /// Time spent to find approximated deviation robust deviation solution.
    /// </summary>
    public TimeSpan TimeDevR
    {
        get
        {
            return timeDevR;
        }
    }
    /// <summary>
    /// Time spent to find relative robust deviation solution.
    /// </summary>
    public TimeSpan TimeRelX
    {
        get
        {
            return timeRelX;
        }
    }
    /// <summary>
    /// Time spent to find approximated relative robust deviation solution.
    /// </summary>
    public TimeSpan TimeRelR
    {
        get
        {
            return timeRelR;
        }
    }
    /// <summary>
    /// Time spent to find maximal flow.
    /// </summary>
    public TimeSpan TimeMax
    {
        get
        {
            return timeMax;
        }
    }
    public TimeSpan TimeCMax
    {
        get
        {
            return timeCMax;
        }
    }
    public TimeSpan TimeCMin
    {
        get
        {
            return timeCMin;
        }
    }
    public TimeSpan TimeCAvg
    {
        get
        {
            return timeCAvg;
        }
    }
    public TimeSpan TimeC0_1
    {
        get
        {
            return timeC0_1;
        }
    }

    public int RandomLen
    {
        get
        {
            return randomLen;
        }
    }
    public int RandomPer
    {
        get
        {
            return randomPer;
        }
    }
    public int RandomVal
    {
        get
        {
            return randomVal;
        }
    }

    public bool LayeredNet
    {
        get
        {
            return layeredNet;
        }
    }
    public int? LayersWid
    {
        get
        {
            return layersWid;
        }
    }
    public int[][] Layers
    {
        get
        {
            return layers;
        }
    }

    public static bool Read
    {
        get
        {
            return read;
        }
    }
    #endregion
    #region constructors
    /// <summary>
    /// GetName maps each value to the file-name prefix MF, MCF, RMCF, GRMCF or RRMCF; GetLines and
    /// SetLines treat the last three alike except where the generalized variant adds per-scenario
    /// capacities.
    /// </summary>
    public enum ProblemVariant
    {
        MaximalFlow,
        MinimalCostFlow,
        RobustMinimalCostFlow,
        GeneralizedRobustMinimalCostFlow,
        RelaxedRobustMinimalCostFlow
    }

    /// <summary>
    /// Construct random CPLEXNetwork object with specified flow value, number of scenarios and 
    /// number of vertices.
    /// </summary>
    /// <param name="flowVal"></param>
    /// <param name="scenariosNum"></param>
    /// <param name="verticesNum"></param>
    public CPLEXNetwork(int flowVal, int scenariosNum, int verticesNum, int? randomPer, int? randomVal, bool layeredNet, int? layersWid)
    {
        // The sizes are stored before anything is allocated, since every Set method below loops
        // over verticesNum and scenariosNum.
        this.flowVal = flowVal;
        this.scenariosNum = scenariosNum;
        this.verticesNum = verticesNum;

        // These per-scenario arrays are passed to Network by SetOptimalFlow and
        // SetGeneralizedOptimalFlow and replaced by what it returns.
        solutionOpt = new int[scenariosNum];
        solutionOptG = new int[scenariosNum];
        timeOpt = new TimeSpan[scenariosNum];
        timeOptG = new TimeSpan[scenariosNum];

        // The parameterless Random constructor picks its own seed and none is stored, so a
        // generated network cannot be rebuilt from its parameters alone.
        random = new Random();
        // Null arguments fall back to 100, which keeps every generated entry and draws values from
        // 0 to 99.
        this.randomPer = randomPer ?? 100;
        this.randomVal = randomVal ?? 100;
        // Computed after the defaults are applied, so a null randomVal still gives a width of 2.
        randomLen = (this.randomVal - 1).ToString().Length;

        this.layeredNet = layeredNet;
        this.layersWid = layersWid;
        // A single vertex is both source and sink and cannot form layers, so it takes the plain
        // random path.
        if (layeredNet && verticesNum > 1)
        {
            SetLayers();
            SetLayeredCapacity();
            SetLayeredCost();
        }
        else
        {
            SetCapacity();
            SetCost();
        }

        // These summaries read capacity and cost as generated; the source-input and sink-output
        // entries are zeroed only afterwards, and only in capacity and cost.
        SetMinimalCapacity();
        SetMaximalCost();
        SetMinimalCost();
        SetAverageCost();
        SetZeroOneCost();
        ResetCapacityForSourceInputAndSinkOutput();
        ResetCostForSourceInputAndSinkOutput();

        // Counts arcs from capacityMin, so SetMinimalCapacity must have run first; GetLines sizes
        // its arc-list arrays from this count.
        SetArcsNum();
        // Runs before the cost-based and optimal flow runs, so a flowVal of 0 is already replaced
        // by the maximal flow value when they build their Network from this object.
        SetMaximalFlow();
        SetMaximalCostFlow();
        SetMinimalCostFlow();
        SetAverageCostFlow();
        SetZeroOneCostFlow();

        // SetGeneralizedOptimalFlow differs only in handing the per-scenario capacity matrices to
        // Network instead of null.
        SetOptimalFlow();
        SetGeneralizedOptimalFlow();
    }
    /// <summary>
    /// Read CPLEXNetwork object from a txt file.
    /// </summary>
    /// <param name="path"></param>
    public CPLEXNetwork(string path)
    {
        // Any exception from reading or parsing, including format errors inside SetLines, is shown
        // in a message box and becomes read = false instead of leaving the constructor.
        try
        {
            read = ReadFromFile(path);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace,
                ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            read = false;
        }

        // A failed read leaves the matrices unset, so nothing is computed from them.
        if (!read)
            return;
        // The summaries are rebuilt from the cost matrices just parsed, since the data file stores
        // only per-scenario costs.
        SetMaximalCost();
        SetMinimalCost();
        SetAverageCost();
        SetZeroOneCost();

        // Unlike the generating constructor, no maximal or per-scenario optimal flows are computed
        // here; those values come from the file.
        SetOptimalFlowRobustCost();
        SetGeneralizedOptimalFlowRobustCost();
        SetMaximalCostFlow();
        SetMinimalCostFlow();
        SetAverageCostFlow();
        SetZeroOneCostFlow();
    }
    #endregion
    #region methods
    /// <summary>
    /// Appends one layer: grows the jagged array to layersNum + 1 rows and fills row layersNum with
    /// layerLen consecutive indices from vertexInd. On the first call layers is null and
    /// Array.Resize creates it; vertexInd 3, layerLen 2 and layersNum 2 make layers[2] = {3, 4}.
    /// </summary>
    private void ResizeLayers(int vertexInd, int layerLen, int layersNum, ref int[][] layers)
    {
        Array.Resize(ref layers, layersNum + 1);
        Array.Resize(ref layers[layersNum], layerLen);
        for (int k = 0; k < layerLen; k++)
            layers[layersNum][k] = vertexInd + k;
    }
    /// <summary>
    /// Splits vertices 0..verticesNum-1 into consecutive layers with the source alone first;
    /// layerInc is the size of the next layer and layerLen the running total that ends the loop at
    /// verticesNum. With 6 vertices and layersWid 2: {0}, then the cap is min(2, 6-0-2) = 2 giving
    /// {1,2}, then min(2, 6-2-2) = 2 giving {3,4}, then vertex 5 is the sink so the last layer is
    /// {5} and layerLen reaches 6.
    /// </summary>
    private void SetLayers()
    {
        int vertex = 0, layerIncMax = verticesNum, layerLen = 0, layerInc = 1, layersNum = 0;
        while (layerLen != verticesNum)
        {
            ResizeLayers(vertex, layerInc, layersNum, ref layers);
            vertex += layerInc;

            // Once the next vertex is the sink, layers shrink to one vertex; otherwise the width
            // is capped by layersWid and by verticesNum - layerLen - 2.
            layerIncMax = vertex >= verticesNum - 1 ? 1 : Math.Min(layersWid ?? int.MaxValue, verticesNum - layerLen - 2);
            // Without layersWid the width is drawn from 2 to layerIncMax inclusive; with it the
            // width is exactly the cap.
            layerInc = vertex >= verticesNum - 1 ? 1 : layersWid == null ? random.Next(2, layerIncMax + 1) : layerIncMax;
            // A random width one below the cap is raised to the cap, so with 6 vertices and a cap
            // of 4 the draw 2, 3 or 4 ends as 2 or 4; without this a draw of 3 gives {1,2,3}
            // followed by a layer {4,5} that puts vertex 4 beside the sink.
            layerInc = layerInc == layerIncMax - 1 && layersWid == null ? layerIncMax : layerInc;

            layerLen += layerInc;
            layersNum++;
        }
    }
    /// <summary>
    /// Square verticesNum by verticesNum matrix of zeros; new int arrays already start at 0, and
    /// the loop sets the same value again.
    /// </summary>
    private int[][] GetZeroedMatrix()
    {
        int[][] zeroMatrix = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            zeroMatrix[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                zeroMatrix[i][j] = 0;
            }
        }
        return zeroMatrix;
    }
    /// <summary>
    /// Fills only entries from each vertex of layer i to each vertex of layer i+1, so every arc
    /// points one layer forward and none enters vertex 0 or leaves the last layer. Each such entry
    /// is kept with probability randomPer percent and then drawn from 1 to randomVal-1, so a kept
    /// layered entry is never 0, unlike in SetCapacity.
    /// </summary>
    private int[][] GetLayeredMatrix()
    {
        int[][] layeredMatrix = GetZeroedMatrix();
        int vertex1 = 0, vertex2 = 0;
        for (int i = 0; i < layers.Length - 1; i++)
        {
            for (int j = 0; j < layers[i].Length; j++)
            {
                for (int k = 0; k < layers[i + 1].Length; k++)
                {
                    vertex1 = layers[i][j];
                    vertex2 = layers[i + 1][k];

                    layeredMatrix[vertex1][vertex2] = randomPer < random.Next(1, 101) ? 0 :
                        random.Next(1, randomVal);
                }
            }
        }
        return layeredMatrix;
    }
    /// <summary>
    /// Compute arcs number of the network.
    /// </summary>
    private void SetArcsNum()
    {
        // Adds one per positive capacityMin entry to arcsNum, which starts at 0 on a new object; a
        // second call would count every arc again.
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
            {
                if (capacityMin[i][j] > 0)
                    arcsNum++;
            }
        }
    }
    /// <summary>
    /// Generate random network capacities for the random scenarios and vertices networks.
    /// </summary>
    private void SetCapacity()
    {
        // Each scenario gets its own matrix; the diagonal is always 0, and every other entry is
        // zeroed by the randomPer test or else drawn from 0 to randomVal-1, so a kept entry can
        // still be 0.
        capacity = new int[scenariosNum][][];
        for (int k = 0; k < scenariosNum; k++)
        {
            capacity[k] = new int[verticesNum][];
            for (int i = 0; i < verticesNum; i++)
            {
                capacity[k][i] = new int[verticesNum];
                for (int j = 0; j < verticesNum; j++)
                {
                    capacity[k][i][j] = i == j || randomPer < random.Next(1, 101) ? 0 :
                        random.Next(0, randomVal);
                }
            }
        }
    }
    private void SetLayeredCapacity()
    {
        // Each scenario gets a fresh layered matrix, so the layer structure is shared while which
        // forward entries are nonzero, and their values, differ per scenario.
        capacity = new int[scenariosNum][][];
        for (int k = 0; k < scenariosNum; k++)
            capacity[k] = GetLayeredMatrix();
    }
    /// <summary>
    /// Redraws per-scenario capacities around an existing capacityMin, which must already be set.
    /// Entries that are diagonal, have capacityMin 0 or fail the randomPer test become 0; the rest
    /// are drawn from capacityMin up to randomVal-1.
    /// </summary>
    private bool SetGeneralizedCapacity()
    {
        capacity = new int[scenariosNum][][];
        for (int k = 0; k < scenariosNum; k++)
        {
            capacity[k] = new int[verticesNum][];
            for (int i = 0; i < verticesNum; i++)
            {
                capacity[k][i] = new int[verticesNum];
                for (int j = 0; j < verticesNum; j++)
                {
                    capacity[k][i][j] = i == j || capacityMin[i][j] == 0 || randomPer < random.Next(1, 101) ? 0 :
                        random.Next(capacityMin[i][j], randomVal);


                }
            }
        }
        // Second pass: wherever no scenario equals capacityMin, one randomly chosen scenario is
        // set to it, so that value is reached in at least one scenario; entries with capacityMin 0
        // already match through the zeros of the first pass.
        bool sup;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
            {
                sup = false;
                for (int k = 0; k < scenariosNum; k++)
                    if (capacity[k][i][j] == capacityMin[i][j])
                        sup = true;
                if (!sup)
                {
                    int k = random.Next(0, scenariosNum);
                    capacity[k][i][j] = capacityMin[i][j];
                }
            }
        }

        // Always returns true.
        return true;

    }
    /// <summary>
    /// For each entry, scenario 0 seeds the minimum and later scenarios lower it; capacities 5, 3
    /// and 8 give 3, and a single scenario with 0 makes the entry 0, which drops that arc from
    /// capacityMin.
    /// </summary>
    private void SetMinimalCapacity()
    {
        capacityMin = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            capacityMin[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                for (int k = 0; k < scenariosNum; k++)
                    capacityMin[i][j] = k == 0 ? capacity[k][i][j] : Math.Min(capacityMin[i][j], capacity[k][i][j]);
            }
        }
    }
    /// <summary>
    /// Zero all income and outcome network capacities for the source and sink vertices.
    /// </summary>
    private void ResetCapacityForSourceInputAndSinkOutput()
    {
        // Zeroes column 0 and the last row in every scenario, so no capacity leads into the source
        // or out of the sink.
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                capacity[k][i][0] = 0;
                capacity[k][verticesNum - 1][i] = 0;
            }
        }
    }
    /// <summary>
    /// Zero the reverse capacity of every pair of vertices connected in both directions.
    /// </summary>
    private void ResetCapacityForVertexInput()
    {
        // Looks at each pair i < j once; when both directions have capacity, the one from the
        // higher index j back to i is zeroed, keeping the lower-to-higher direction.
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = i + 1; j < verticesNum; j++)
                    if (capacity[k][i][j] != 0 && capacity[k][j][i] != 0)
                        capacity[k][j][i] = 0;

            }
        }
    }
    /// <summary>
    /// Generate random costs along edges of the network for the random scenarios and vertices networks.
    /// </summary>
    private void SetCost()
    {
        // Same rules as SetCapacity but drawn independently, so which cost entries are zero need
        // not match which capacity entries are zero.
        cost = new int[scenariosNum][][];
        for (int k = 0; k < scenariosNum; k++)
        {
            cost[k] = new int[verticesNum][];
            for (int i = 0; i < verticesNum; i++)
            {
                cost[k][i] = new int[verticesNum];
                for (int j = 0; j < verticesNum; j++)
                {
                    cost[k][i][j] = i == j || randomPer < random.Next(1, 101) ? 0 :
                        random.Next(0, randomVal);
                }
            }
        }
    }
    private void SetLayeredCost()
    {
        // Each scenario's cost is a new layered matrix with its own draws, so nonzero costs are
        // forward-only but need not sit on the same entries as nonzero capacities.
        cost = new int[scenariosNum][][];
        for (int k = 0; k < scenariosNum; k++)
            cost[k] = GetLayeredMatrix();
    }
    /// <summary>
    /// Compute optimal flow and optimal solution for the robust minimal cost flow problem.
    /// </summary>
    private void SetOptimalFlowRobustCost()
    {
        // Builds a Network from this object and keeps only the three robust result arrays it
        // exposes after the call.
        Network network = new Network(this);
        Network.SetOptimalFlowRobustCost(ref network);
        solutionAbsOpt = network._yAbsOpt;
        solutionDevOpt = network._yDevOpt;
        solutionRelOpt = network._yRelOpt;
    }
    /// <summary>
    /// Compute generalized optimal flow and optimal solution for the generalized robust minimal cost flow problem.
    /// </summary>
    private void SetGeneralizedOptimalFlowRobustCost()
    {
        Network network = new Network(this);
        Network.SetOptimalFlowRobustCost(ref network);
        solutionAbsOptG = network._yAbsOpt;
        solutionDevOptG = network._yDevOpt;
        solutionRelOptG = network._yRelOpt;
    }
    /// <summary>
    /// Compute and set maximal costs of a unit of flow along edges among scenarios.
    /// </summary>
    private void SetMaximalCost()
    {
        // Starts each entry at int.MinValue and keeps the largest scenario cost; costs 4, 9 and 2
        // give 9, and with no scenarios the entry stays int.MinValue.
        costMax = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            costMax[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                costMax[i][j] = int.MinValue;
                for (int k = 0; k < scenariosNum; k++)
                    if (cost[k][i][j] > costMax[i][j])
                        costMax[i][j] = cost[k][i][j];
            }
        }
    }
    /// <summary>
    /// Compute and set minimal costs of a unit of flow along edges among scenarios.
    /// </summary>
    private void SetMinimalCost()
    {
        // Mirror of SetMaximalCost starting from int.MaxValue; costs 4, 9 and 2 give 2.
        costMin = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            costMin[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                costMin[i][j] = int.MaxValue;
                for (int k = 0; k < scenariosNum; k++)
                    if (cost[k][i][j] < costMin[i][j])
                        costMin[i][j] = cost[k][i][j];
            }
        }
    }
    /// <summary>
    /// Compute and set average costs of a unit of flow along edges among scenarios.
    /// </summary>
    private void SetAverageCost()
    {
        // Each fresh entry starts at 0, collects the scenario costs and is then divided by
        // scenariosNum.
        costAvg = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            costAvg[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                for (int k = 0; k < scenariosNum; k++)
                    costAvg[i][j] += cost[k][i][j];
                // Integer division truncates, so costs 3, 4 and 6 give 13 / 3 = 4; scenariosNum 0
                // throws DivideByZeroException.
                costAvg[i][j] /= scenariosNum;
            }
        }
    }
    private void SetZeroOneCost()
    {
        // Each scenario adds 1 unless the value from App.GetRandValue exceeds that scenario's
        // cost, so an entry counts the scenarios whose cost reached their draw and lies between 0
        // and scenariosNum.
        cost0_1 = new int[verticesNum][];
        for (int i = 0; i < verticesNum; i++)
        {
            cost0_1[i] = new int[verticesNum];
            for (int j = 0; j < verticesNum; j++)
            {
                for (int k = 0; k < scenariosNum; k++)
                    cost0_1[i][j] += App.GetRandValue(1, randomVal+1) > cost[k][i][j] ? 0 : 1;
            }
            
        }
    }
    /// <summary>
    /// Zero all costs of the source input and the sink output.
    /// </summary>
    private void ResetCostForSourceInputAndSinkOutput()
    {
        // Same index pattern as the capacity reset: column 0 and the last row of each scenario's
        // cost become 0.
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                cost[k][i][0] = 0;
                cost[k][verticesNum - 1][i] = 0;
            }
        }
    }
    /// <summary>
    /// Zero costs along edges with zero capacity.
    /// </summary>
    private void ResetCostForVertexInputAndOutput()
    {
        // Visits each off-diagonal pair once through i < j and clears the cost of either direction
        // whose capacity in the same scenario is 0, so costs remain only where there is capacity.
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = i + 1; j < verticesNum; j++)
                {
                    if (capacity[k][i][j] == 0)
                        cost[k][i][j] = 0;
                    if (capacity[k][j][i] == 0)
                        cost[k][j][i] = 0;
                }
                    
            }
        }
    }
    /// <summary>
    /// Compute optimal flow for every scenario.
    /// </summary>
    private bool SetOptimalFlow()
    {
        // Passes null capacity and the current per-scenario arrays to Network; if
        // Network.SetOptimalFlow reports failure the method returns false and every field keeps
        // its previous value, otherwise all six results replace the fields.
        Network network = new Network(this, null, flowOpt,
            solutionOpt, solutionAbsOpt, solutionDevOpt, solutionRelOpt, timeOpt);
        if (!Network.SetOptimalFlow(ref network))
            return false;

        this.flowOpt = network._XOpt;
        solutionAbsOpt = network._yAbsOpt;
        solutionDevOpt = network._yDevOpt;
        solutionRelOpt = network._yRelOpt;
        solutionOpt = network._z;
        timeOpt = network._tOpt;
        return true;
    }
    /// <summary>
    /// Compute generalized optimal flow for every scenario.
    /// </summary>
    private bool SetGeneralizedOptimalFlow()
    {
        // Same as SetOptimalFlow but with the per-scenario capacity matrices and the G arrays, so
        // its results land only in the G fields.
        Network network = new Network(this, capacity, flowOptG,
            solutionOptG, solutionAbsOptG, solutionDevOptG, solutionRelOptG, timeOptG);
        if (!Network.SetOptimalFlow(ref network))
            return false;

        this.flowOptG = network._XOpt;
        solutionAbsOptG = network._yAbsOpt;
        solutionDevOptG = network._yDevOpt;
        solutionRelOptG = network._yRelOpt;
        solutionOptG = network._z;
        timeOptG = network._tOpt;
        return true;
    }
    /// <summary>
    /// Compute maximal network flow.
    /// </summary>
    private bool SetMaximalFlow()
    {
        // On failure returns false before touching any field, so a requested flowVal of 0 stays 0.
        Network network = new Network(this);
        if (!Network.SetMaximalFlow(ref network))
            return false;
        // A requested value of 0 becomes the maximal flow value; any other request is kept as
        // given, even one above flowValMax.
        if (flowVal == 0)
            flowVal = network._xMax;
        flowValMax = network._xMax;
        flowMax = network._XMax;
        solutionMax = network._yMax;
        timeMax = network._tMax;
        return true;
    }
    private bool SetMaximalCostFlow()
    {
        // The four cost-based runs share this shape: build a Network from this object, make one
        // solver call, and copy its flow, deviation values, objective and time only when it
        // succeeds.
        Network network = new Network(this);
        if (!Network.SetMaximalCostFlow(ref network))
            return false;
        flowCMax = network._XCMax;
        solutionAbsCMax = network._yAbsCMax;
        solutionDevCMax = network._yDevCMax;
        solutionRelCMax = network._yRelCMax;
        solutionCMax = network._yCMax;
        timeCMax = network._tCMax;
        return true;
    }
    private bool SetMinimalCostFlow()
    {
        Network network = new Network(this);
        if (!Network.SetMinimalCostFlow(ref network))
            return false;
        flowCMin = network._XCMin;
        solutionAbsCMin = network._yAbsCMin;
        solutionDevCMin = network._yDevCMin;
        solutionRelCMin = network._yRelCMin;
        solutionCMin = network._yCMin;
        timeCMin = network._tCMin;
        return true;
    }
    private bool SetAverageCostFlow()
    {
        Network network = new Network(this);
        if (!Network.SetAverageCostFlow(ref network))
            return false;
        flowCAvg = network._XCAvg;
        solutionAbsCAvg = network._yAbsCAvg;
        solutionDevCAvg = network._yDevCAvg;
        solutionRelCAvg = network._yRelCAvg;
        solutionCAvg = network._yCAvg;
        timeCAvg = network._tCAvg;
        return true;
    }
    private bool SetZeroOneCostFlow()
    {
        Network network = new Network(this);
        if (!Network.SetZeroOneCostFlow(ref network))
            return false;
        flowC0_1 = network._XC0_1;
        solutionAbsC0_1 = network._yAbsC0_1;
        solutionDevC0_1 = network._yDevC0_1;
        solutionRelC0_1 = network._yRelC0_1;
        solutionC0_1 = network._yC0_1;
        timeC0_1 = network._tC0_1;
        return true;
    }

    /// <summary>
    /// Check if specified flow is feasible.
    /// </summary>
    /// <param name="flow"></param>
    /// <param name="flowVal"></param>
    /// <returns></returns>
    private bool IsFlowFeasible(int[][] flow, int flowVal)
    {
        // Each row i is checked in one pass: every entry must lie in 0..capacityMin[i][j], not a
        // scenario's own capacity, and sum collects the net outflow, out minus in. Vertex 0 must
        // send exactly flowVal, the last vertex must take it in, and every other vertex must
        // balance. With three vertices and flowVal 5, flow[0][1] = 5 and flow[1][2] = 5 give
        // balances 5, 0 and -5, so the flow passes.
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
            {
                if (flow[i][j] < 0 || flow[i][j] > capacityMin[i][j])
                    return false;
                sum += flow[i][j] - flow[j][i];
            }
            if (i == 0)
            {
                if (sum != flowVal)
                    return false;
            }
            else
                if (i == verticesNum - 1)
                {
                    if (sum != -flowVal)
                        return false;
                }
                else
                {
                    if (sum != 0)
                        return false;
                }
            // Cleared so the next vertex's balance starts from zero.
            sum = 0;
        }

        return true;
    }
    /// <summary>
    /// Float version for relaxed flows. Each balance is rounded to 4 decimals, as in the
    /// admissibility checks, so rounding noise in the solver's values does not fail it.
    /// </summary>
    private bool IsFlowFeasible(float[][] flow, int flowVal)
    {
        // Only the balance is rounded; the bounds are compared as read, so an entry of -0.00001
        // still fails the test against 0.
        float sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
            {
                if (flow[i][j] < 0 || flow[i][j] > capacityMin[i][j])
                    return false;
                sum += flow[i][j] - flow[j][i];
            }
            // A balance of 4.99999 rounds to 5 and so matches flowVal 5.
            sum = (float)Math.Round(sum, 4, MidpointRounding.AwayFromZero);
            if (i == 0)
            {
                if (sum != flowVal)
                    return false;
            }
            else
                if (i == verticesNum - 1)
                {
                    if (sum != -flowVal)
                        return false;
                }
                else
                {
                    if (sum != 0)
                        return false;
                }
            sum = 0;
        }
        return true;
    }
    /// <summary>
    /// Check if all found flows are feasible.
    /// </summary>
    /// <returns></returns>
    public bool AreAbsoluteDeviationRelativeExactFlowsFeasible()
    {
        // && stops at the first infeasible matrix; an all-zero matrix read after a solver error
        // passes only when flowVal is 0, since vertex 0 then sends nothing.
        return IsFlowFeasible(flowAbsX, flowVal) &&
            IsFlowFeasible(flowDevX, flowVal) &&
            IsFlowFeasible(flowRelX, flowVal);
    }
    public bool AreAbsoluteDeviationRelativeRelaxFlowsFeasible()
    {
        return IsFlowFeasible(flowAbsR, flowVal) &&
            IsFlowFeasible(flowDevR, flowVal) &&
            IsFlowFeasible(flowRelR, flowVal);
    }
    /// <summary>
    /// Check if found exact absolute cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsAbsoluteExactSolutionAdmissible()
    {
        // Computes each scenario's cost of flowAbsX and keeps the largest, which must equal
        // solutionAbsX exactly; scenario costs 40 and 55 give 55.
        int sum = 0, maximalCost = int.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowAbsX[i][j];
            }
            maximalCost = Math.Max(maximalCost, sum);
            sum = 0;
        }
        sum = maximalCost;

        return sum == solutionAbsX;
    }
    /// <summary>
    /// Check if found relax absolute cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsAbsoluteRelaxSolutionAdmissible()
    {
        // Float sums of integer costs times relaxed flows; the largest is compared with
        // solutionAbsR after both are rounded to 4 decimals, so 55.00004 matches 55.
        float sum = 0, maximalCost = float.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowAbsR[i][j];
            }
            maximalCost = Math.Max(maximalCost, sum);
            sum = 0;
        }
        sum = maximalCost;

        return Math.Round(sum, 4, MidpointRounding.AwayFromZero) == Math.Round(solutionAbsR, 4, MidpointRounding.AwayFromZero);
    }
    /// <summary>
    /// Check if found exact deviation cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsDeviationExactSolutionAdmissible()
    {
        // Each scenario's cost minus that scenario's optimum solutionOpt[k]; the largest
        // difference must equal solutionDevX. Costs 40 and 55 against optima 35 and 52 give 5 and
        // 3, so 5.
        int sum = 0, maximalCost = int.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowDevX[i][j];
            }
            sum -= solutionOpt[k];
            maximalCost = Math.Max(maximalCost, sum);
            sum = 0;
        }
        sum = maximalCost;

        return sum == solutionDevX;
    }
    /// <summary>
    /// Check if found relax deviation cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsDeviationRelaxSolutionAdmissible()
    {
        // Same as the exact deviation check with relaxed flows, compared at 4 decimals.
        float sum = 0, maximalCost = float.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowDevR[i][j];
            }
            sum -= solutionOpt[k];
            maximalCost = Math.Max(maximalCost, sum);
            sum = 0;
        }
        sum = maximalCost;

        return Math.Round(sum, 4, MidpointRounding.AwayFromZero) ==
            Math.Round(solutionDevR, 4, MidpointRounding.AwayFromZero);
    }
    /// <summary>
    /// Check if found exact relative cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsRelativeExactSolutionAdmissible()
    {
        // Per scenario the ratio cost / solutionOpt[k] minus 1, in float because sum is float; the
        // largest must match solutionRelX at 4 decimals. Cost 60 with optimum 50 gives 0.2. An
        // optimum of 0 makes the float division give infinity or NaN rather than throw.
        float sum = 0, maximalRatio = float.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowRelX[i][j];
            }
            sum /= solutionOpt[k];
            sum--;
            maximalRatio = Math.Max(maximalRatio, sum);
            sum = 0;
        }
        sum = maximalRatio;

        return Math.Round(sum, 4, MidpointRounding.AwayFromZero) ==
            Math.Round(solutionRelX, 4, MidpointRounding.AwayFromZero);
    }
    /// <summary>
    /// Check if found relax relative cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsRelativeRelaxSolutionAdmissible()
    {
        // Same as the exact relative check with relaxed flows.
        float sum = 0, maximalRatio = float.MinValue;
        for (int k = 0; k < scenariosNum; k++)
        {
            for (int i = 0; i < verticesNum; i++)
            {
                for (int j = 0; j < verticesNum; j++)
                    sum += cost[k][i][j] * flowRelR[i][j];
            }
            sum /= solutionOpt[k];
            sum--;
            maximalRatio = Math.Max(maximalRatio, sum);
            sum = 0;
        }
        sum = maximalRatio;

        return Math.Round(sum, 4, MidpointRounding.AwayFromZero) ==
            Math.Round(solutionRelR, 4, MidpointRounding.AwayFromZero);
    }
    /// <summary>
    /// Check if found maximal flow cost is admissible.
    /// </summary>
    /// <returns></returns>
    private bool IsMaximalSolutionAdmissible()
    {
        // Adds every entry of flowMax, not only the source's outflow; a single path 0 to 1 to 2
        // carrying 5 gives 10, which must equal solutionMax.
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
                sum += flowMax[i][j];
        }

        return sum == solutionMax;
    }
    private bool IsMaximalCostSolutionAdmissible()
    {
        // These four checks share one pattern: the flow found for one cost summary times that same
        // summary, summed over all entries, must equal the stored objective exactly.
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
                sum += costMax[i][j] * flowCMax[i][j];
        }

        return sum == solutionCMax;
    }
    private bool IsMinimalCostSolutionAdmissible()
    {
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
                sum += costMin[i][j] * flowCMin[i][j];
        }

        return sum == solutionCMin;
    }
    private bool IsAverageCostSolutionAdmissible()
    {
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
                sum += costAvg[i][j] * flowCAvg[i][j];
        }

        return sum == solutionCAvg;
    }
    private bool IsZeroOneCostSolutionAdmissible()
    {
        int sum = 0;
        for (int i = 0; i < verticesNum; i++)
        {
            for (int j = 0; j < verticesNum; j++)
                sum += cost0_1[i][j] * flowC0_1[i][j];
        }

        return sum == solutionC0_1;
    }
    /// <summary>
    /// Check if found exact all costs are admissible.
    /// </summary>
    /// <returns></returns>
    public bool AreAbsoluteDeviationRelativeExactSolutionsAdmissible()
    {
        // && evaluates absolute, then deviation, then relative, stopping at the first mismatch.
        return IsAbsoluteExactSolutionAdmissible() &&
            IsDeviationExactSolutionAdmissible() &&
            IsRelativeExactSolutionAdmissible();
    }
    /// <summary>
    /// Check if found relax all costs are admissible.
    /// </summary>
    /// <returns></returns>
    public bool AreAbsoluteDeviationRelativeRelaxSolutionsAdmissible()
    {
        return IsAbsoluteRelaxSolutionAdmissible() &&
            IsDeviationRelaxSolutionAdmissible() &&
            IsRelativeRelaxSolutionAdmissible();
    }
    /// <summary>
    /// Check if any of the found absolute, deviation, or relative exact solutions equals optimal.
    /// </summary>
    /// <returns></returns>
    public bool IsOptimalSolutionAbsoluteDeviationRelativeExact()
    {
        // True when any scenario optimum equals any of the three robust values; solutionRelX is a
        // float, so the int optimum is converted before comparing, and a ratio such as 0.2 matches
        // no integer optimum.
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionAbsX ||
                solutionOpt[k] == solutionDevX ||
                solutionOpt[k] == solutionRelX)
                return true;
        return false;
    }
    public bool IsOptimalSolutionMaximal()
    {
        // The remaining IsOptimalSolution methods follow the same pattern against one stored
        // objective each; with no scenarios they return false.
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionMax)
                return true;
        return false;
    }
    public bool IsOptimalSolutionMaximalCost()
    {
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionCMax)
                return true;
        return false;
    }
    public bool IsOptimalSolutionMinimalCost()
    {
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionCMin)
                return true;
        return false;
    }
    public bool IsOptimalSolutionAverageCost()
    {
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionCAvg)
                return true;
        return false;
    }
    public bool IsOptimalSolutionZeroOneCost()
    {
        for (int k = 0; k < scenariosNum; k++)
            if (solutionOpt[k] == solutionC0_1)
                return true;
        return false;
    }


    public static void NonCarriageReturn(string path)
    {
        // Rewrites the file with every carriage return removed, so lines end in a bare line feed.
        string data = File.ReadAllText(path);
        data = data.Replace("\r", "");
        File.WriteAllText(path, data);
    }
    public static void NonZero(string path)
    {
        string data = File.ReadAllText(path);
        // Blanks zero entries in bracketed rows while keeping each row's length: " 0,", "[0," and
        // " 0]" become spaces or a bracket plus spaces, so "[ 0,  7,  0]" turns into "[     7,
        // ]". Values such as 10 or 100 are left alone because their 0 follows a digit.
        data = data.Replace(" 0,", "   ").Replace("[0,", "[  ").Replace(" 0]", "  ]");
        File.WriteAllText(path, data);
    }
    public static void SetText(string path)
    {
        // The first chain joins wrapped lines and turns spaces into comma separators; the second
        // strips semicolons, brackets, tabs, line breaks and spaces, leaving numbers separated
        // only by commas.
        string data = File.ReadAllText(path);
        data = data.Replace("  ", "").Replace("\r\n [", "\r\n[").
            Replace("\r\n ", " ").Replace(" ", ", ").Replace("]\r\n", "],\r\n\t\t\t\t").Replace("\r", "");
        data = data.Replace(";", "").Replace("[", "").Replace("]", "").
            Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", "");
        // Every comma-separated piece counts as a matrix entry, and maxLen, the widest piece,
        // becomes the column width for all of them.
        string[] numbers = data.Split(new char[] { ',' });
        int maxLen = 0;
        foreach (string number in numbers)
            if (number.Length > maxLen)
                maxLen = number.Length;
        // Rebuilds a square matrix whose side is the square root of the entry count: with 9
        // entries, indices 3 and 6 open a new row, indices 2 and 5 close one with "]," and a line
        // feed, and index 8 ends with "]];".
        for (int i = 0; i < numbers.Length; i++)
        {
            if (i == 0)
                data = "[[";
            else
                if (i % Math.Sqrt(numbers.Length) == 0)
                    data += "\t\t\t\t[";
            data += numbers[i].PadLeft(maxLen);
            if (i == numbers.Length - 1)
                data += "]];";
            else
                if (i % Math.Sqrt(numbers.Length) == Math.Sqrt(numbers.Length) - 1)
                    data += "],\n";
                else
                    data += ", ";
        }
        // The result overwrites the input file.
        File.WriteAllText(path, data);
    }

    private string GetName(ProblemVariant pVar)
    {
        switch (pVar)
        {
            case ProblemVariant.MaximalFlow:
                return "MF";
            case ProblemVariant.MinimalCostFlow:
                return "MCF";
            case ProblemVariant.RobustMinimalCostFlow:
                return "RMCF";
            case ProblemVariant.GeneralizedRobustMinimalCostFlow:
                return "GRMCF";
            case ProblemVariant.RelaxedRobustMinimalCostFlow:
                return "RRMCF";
            // Any value outside the enum falls back to "MF".
            default: return "MF";
        }
    }
    private string GetPath(ProblemVariant pVar, bool data0, bool text)
    {
        // Builds a file name from the variant and parameters; randomPer, randomVal and layer data
        // appear only when they differ from the defaults. RMCF with flowVal 10, 3 scenarios, 6
        // vertices, 12 arcs, randomPer 50 and random layers {0},{1,2},{3,4},{5} gives
        // RMCF-F_10-s_3-v_6-a_12-rP_50-lN_2_2.dat.
        string path;
        path = GetName(pVar);
        path += "-F_" + flowVal;
        path += "-s_" + scenariosNum;
        path += "-v_" + verticesNum;
        path += "-a_" + arcsNum;
        if (randomPer !=100)
            path += "-rP_" + randomPer;
        if (randomVal != 100)
            path += "-rV_" + randomVal;
        if (layeredNet)
            if (layersWid != null)
                path += "-lW_" + layersWid;
            else
            {
                path += "-lN";
                // Only inner layers are listed; the first and last layers, holding the source and
                // sink, are skipped.
                for(int k = 1; k < layers.Length - 1; k++)
                    path += "_" + layers[k].Length;
            }
        // text takes precedence over data0: .txt for the arc list, otherwise .da0 or .dat.
        path += text ? ".txt" : data0 ? ".da0" : ".dat";
        return path;
    }
    private void SetPath(string path)
    {
        // Splitting on '-' and '.' yields the variant name first and the extension last, so the
        // loop skips both and reads the key_value fields between them; a '-' or '.' elsewhere in
        // the path, such as in a folder name, adds or splits fields.
        string[] fields = path.Split(new char[] { '-', '.' });
        // Defaults are restored first, so a name without rP_, rV_ or lW_ yields 100, 100 and a
        // non-layered network; flowVal, scenariosNum, verticesNum and arcsNum keep their previous
        // values when their fields are absent.
        this.randomPer = 100;
        this.randomVal = 100;
        this.layersWid = null;
        layeredNet = false;
        for (int k = 1; k < fields.Length - 1; k++)
        {
            if (fields[k].StartsWith("F_"))
                flowVal = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("F_") + 2));
            if (fields[k].StartsWith("s_"))
                scenariosNum = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("s_") + 2));
            if (fields[k].StartsWith("v_"))
                verticesNum = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("v_") + 2));
            if (fields[k].StartsWith("a_"))
                arcsNum = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("a_") + 2));
            if (fields[k].StartsWith("rP_"))
                randomPer = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("rP_") + 3));
            if (fields[k].StartsWith("rV_"))
                randomVal = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("rV_") + 3));
            if (fields[k].StartsWith("lW_"))
            {
                layersWid = Convert.ToInt32(fields[k].Substring(fields[k].IndexOf("lW_") + 3));
                layeredNet = true;
            }
            // An lN_ field marks the network as layered but leaves layers and layersWid unset.
            if (fields[k].StartsWith("lN_"))
            {
                layeredNet = true;
            }
        }
        // Recomputed because randomVal may have changed here; "rV_1000" gives a width of 3.
        this.randomLen = (randomVal - 1).ToString().Length;
    }
    /// <summary>
    /// Build network data lines for the specified problem variant.
    /// </summary>
    /// <param name="pVar"></param>
    /// <param name="data"></param>
    private string[] GetLines(ProblemVariant pVar, bool data)
    {
        // Returns null for a variant it does not handle. With data set it writes the bracketed
        // text that SetLines parses back, with "..." placeholders for values still to be filled
        // in; otherwise it writes a compact arc list with one line per positive capacityMin entry.
        string[] lines = null;
        int lineInd = -1;
        if (data)
        {
            if (pVar == ProblemVariant.MaximalFlow)
            {
                // Two header lines, one row per vertex and four comment lines, so 6 + verticesNum.
                lines = new string[6 + verticesNum];
                lines[++lineInd] = " VerticesNum = " + verticesNum + ";";
                lines[++lineInd] = "     ArcsNum = " + arcsNum + ";";
                for (int k = 0; k < verticesNum; k++)
                {
                    // The first row opens the matrix with "[[" after the name and later rows start
                    // with tabs and "["; the last row closes with "]];" and the others with "],".
                    lines[++lineInd] = k == 0 ? "Capacity     = [[" : "\t\t\t\t[";
                    for (int j = 0; j < verticesNum; j++)
                        lines[lineInd] += capacityMin[k][j].ToString().PadLeft(randomLen) +
                            (j == verticesNum - 1 ? "" : ", ");
                    lines[lineInd] += k == verticesNum - 1 ? "]];" : "],";
                }

                lines[++lineInd] = "/*";
                lines[++lineInd] = "Flow         = ...;";
                lines[++lineInd] = "Solution     = ...;";
                lines[++lineInd] = "*/";
            }
            else if (pVar == ProblemVariant.MinimalCostFlow)
            {
                // Four header lines, verticesNum capacity rows, scenariosNum * verticesNum cost
                // rows and a comment block of 2 + 2 * scenariosNum lines add up to this size.
                lines = new string[6 + 2 * scenariosNum + (1 + scenariosNum) * verticesNum];
                lines[++lineInd] = "FlowVal      = " + flowVal + ";";
                lines[++lineInd] = "FlowValMax   = " + flowValMax + ";";
                lines[++lineInd] = " VerticesNum = " + verticesNum + ";";
                lines[++lineInd] = "     ArcsNum = " + arcsNum + ";";
                for (int k = 0; k < verticesNum; k++)
                {
                    lines[++lineInd] = k == 0 ? "Capacity     = [[" : "\t\t\t\t[";
                    for (int j = 0; j < verticesNum; j++)
                        lines[lineInd] += capacityMin[k][j].ToString().PadLeft(randomLen) +
                            (j == verticesNum - 1 ? "" : ", ");
                    lines[lineInd] += k == verticesNum - 1 ? "]];" : "],";
                }
                for (int k = 0; k < scenariosNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                    {
                        // Each scenario is written as its own two-dimensional matrix named Cost0,
                        // Cost1 and so on; += works on the still-null element because string
                        // concatenation treats null as empty.
                        lines[++lineInd] += j == 0 ? "Cost" + k.ToString().PadRight(8) + " = [[" :
                            "\t\t\t\t[";
                        for (int z = 0; z < verticesNum; z++)
                            lines[lineInd] += cost[k][j][z].ToString().PadLeft(randomLen) +
                                (z == verticesNum - 1 ? "" : ", ");
                        lines[lineInd] += j == verticesNum - 1 ? "]];" : "],";
                    }

                lines[++lineInd] = "/*";
                for (int k = 0; k < scenariosNum; k++)
                    lines[++lineInd] = "Flow" + k.ToString().PadRight(8) + " = ...;";
                for (int k = 0; k < scenariosNum; k++)
                    lines[++lineInd] = "Solution" + k.ToString().PadRight(4) + " = ...;";
                lines[++lineInd] = "*/";
            }
            else if (pVar == ProblemVariant.RobustMinimalCostFlow ||
                pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow ||
                pVar == ProblemVariant.RelaxedRobustMinimalCostFlow)
            {
                // 28 fixed lines (five header lines, the optimum line, and the two comment markers
                // with 20 placeholder and result lines between them) plus verticesNum rows each
                // for Capacity and FlowMax and scenariosNum * verticesNum rows each for Cost and
                // FlowOpt; 3 scenarios and 4 vertices give 28 + 2 * 4 * 4 = 60.
                lines = new string[28 + 2 * (1 + scenariosNum) * verticesNum];
                lines[++lineInd] = "FlowVal      = " + flowVal + ";";
                lines[++lineInd] = "FlowValMax   = " + flowValMax + ";";
                lines[++lineInd] = "ScenariosNum = " + scenariosNum + ";";
                lines[++lineInd] = " VerticesNum = " + verticesNum + ";";
                lines[++lineInd] = "     ArcsNum = " + arcsNum + ";";
                if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
                {
                    // The generalized variant writes scenariosNum * verticesNum capacity rows and
                    // then verticesNum CapacityMin rows in place of the single capacity matrix, so
                    // the array grows by scenariosNum * verticesNum.
                    Array.Resize(ref lines, lines.Length + scenariosNum * verticesNum);
                    for (int k = 0; k < scenariosNum; k++)
                        for (int j = 0; j < verticesNum; j++)
                        {
                            // Three-dimensional layout: the very first row opens with "[[[", the
                            // first row of each later scenario with "[[", the last row of a
                            // scenario closes with "]]," and the last row overall with "]]];".
                            lines[++lineInd] += j == 0 ? k == 0 ? "Capacity     =[[[" :
                                "\t\t\t   [[" : "\t\t\t\t[";
                            for (int z = 0; z < verticesNum; z++)
                                lines[lineInd] += capacity[k][j][z].ToString().PadLeft(randomLen) +
                                    (z == verticesNum - 1 ? "" : ", ");
                            lines[lineInd] += j == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" : 
                                "]]," : "],";
                        }
                    for (int k = 0; k < verticesNum; k++)
                    {
                        lines[++lineInd] = k == 0 ? "CapacityMin  = [[" : "\t\t\t\t[";
                        for (int j = 0; j < verticesNum; j++)
                            lines[lineInd] += capacityMin[k][j].ToString().PadLeft(randomLen) +
                                (j == verticesNum - 1 ? "" : ", ");
                        lines[lineInd] += k == verticesNum - 1 ? "]];" : "],";
                    }
                }
                else
                {
                    for (int k = 0; k < verticesNum; k++)
                    {
                        lines[++lineInd] = k == 0 ? "Capacity     = [[" : "\t\t\t\t[";
                        for (int j = 0; j < verticesNum; j++)
                            lines[lineInd] += capacityMin[k][j].ToString().PadLeft(randomLen) +
                                (j == verticesNum - 1 ? "" : ", ");
                        lines[lineInd] += k == verticesNum - 1 ? "]];" : "],";
                    }
                }
                for (int k = 0; k < scenariosNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                    {
                        lines[++lineInd] += j == 0 ? k == 0 ? "Cost         =[[[" :
                            "\t\t\t   [[" : "\t\t\t\t[";
                        for (int z = 0; z < verticesNum; z++)
                            lines[lineInd] += cost[k][j][z].ToString().PadLeft(randomLen) +
                                (z == verticesNum - 1 ? "" : ", ");
                        lines[lineInd] += j == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" :
                            "]]," : "],";
                    }
                // The generalized variant stores its per-scenario optima under SolutionOptG;
                // SetLines reads this line by position only.
                if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
                {
                    lines[++lineInd] += "SolutionOptG =  [";
                    for (int k = 0; k < scenariosNum; k++)
                        lines[lineInd] += solutionOptG[k].ToString().PadLeft(randomLen) +
                            (k == scenariosNum - 1 ? "];" : ", ");
                }
                else
                {
                    lines[++lineInd] += "SolutionOpt  =  [";
                    for (int k = 0; k < scenariosNum; k++)
                        lines[lineInd] += solutionOpt[k].ToString().PadLeft(randomLen) +
                            (k == scenariosNum - 1 ? "];" : ", ");
                }

                lines[++lineInd] = "/*";
                for (int k = 0; k < scenariosNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                    {
                        lines[++lineInd] += j == 0 ? k == 0 ? "FlowOpt      =[[[" : "\t\t\t   [[" : 
                            "\t\t\t\t[";
                        for (int z = 0; z < verticesNum; z++)
                            lines[lineInd] += flowOpt[k][j][z].ToString().PadLeft(randomLen) +
                                (z == verticesNum - 1 ? "" : ", ");
                        lines[lineInd] += j == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" : "]]," :
                            "],";
                    }
                // SetLines expects each placeholder to have been replaced by a full matrix or a
                // single line containing "CPLEX Error".
                lines[++lineInd] = "FlowAbsX     = ...;";
                lines[++lineInd] = "FlowAbsR     = ...;";
                lines[++lineInd] = "FlowDevX     = ...;";
                lines[++lineInd] = "FlowDevR     = ...;";
                lines[++lineInd] = "FlowRelX     = ...;";
                lines[++lineInd] = "FlowRelR     = ...;";
                for (int k = 0; k < verticesNum; k++)
                {
                    lines[++lineInd] = k == 0 ? "FlowMax      = [[" : "\t\t\t\t[";
                    for (int j = 0; j < verticesNum; j++)
                        lines[lineInd] += flowMax[k][j].ToString().PadLeft(randomLen) +
                            (j == verticesNum - 1 ? "" : ", ");
                    lines[lineInd] += k == verticesNum - 1 ? "]];" : "],";
                }
                lines[++lineInd] = "SolutionAbsX = ...;";
                lines[++lineInd] = "SolutionAbsR = ...;";
                lines[++lineInd] = "SolutionDevX = ...;";
                lines[++lineInd] = "SolutionDevR = ...;";
                lines[++lineInd] = "SolutionRelX = ...;";
                lines[++lineInd] = "SolutionRelR = ...;";
                // SolutionMax and TimeMax are written with the values already known from
                // SetMaximalFlow; the TimeSpan appears in its constant format such as
                // 00:00:01.5000000.
                lines[++lineInd] = "SolutionMax  = " + solutionMax + ";";
                lines[++lineInd] = "TimeAbsX     = ...;";
                lines[++lineInd] = "TimeAbsR     = ...;";
                lines[++lineInd] = "TimeDevX     = ...;";
                lines[++lineInd] = "TimeDevR     = ...;";
                lines[++lineInd] = "TimeRelX     = ...;";
                lines[++lineInd] = "TimeRelR     = ...;";
                lines[++lineInd] = "TimeMax      = " + timeMax + ";";
                lines[++lineInd] = "*/";
            }
                
        }
        else
        {
            if (pVar == ProblemVariant.MaximalFlow)
            {
                // The header line is "verticesNum arcsNum" and each arc line "from to
                // capacityMin". The array holds exactly arcsNum arc lines, so arcsNum has to equal
                // the number of positive capacityMin entries, as SetArcsNum makes it for generated
                // networks.
                lines = new string[1 + arcsNum];
                lines[++lineInd] = verticesNum.ToString() + " " + arcsNum.ToString();
                for (int k = 0; k < verticesNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                        if (capacityMin[k][j] > 0)
                        {
                            lines[++lineInd] += k.ToString() + " " + j.ToString() + " ";
                            lines[lineInd] += capacityMin[k][j].ToString();
                        }
            }
            else if (pVar == ProblemVariant.MinimalCostFlow)
            {
                lines = new string[1 + arcsNum];
                // The header adds the flow values and scenario count; each arc line then lists
                // capacityMin and one cost per scenario, so "0 1 7 3 5" is the arc from 0 to 1
                // with capacity 7 and costs 3 and 5.
                lines[++lineInd] = flowVal.ToString() + " " + flowValMax + " " +
                    scenariosNum + " " + verticesNum + " " + arcsNum;
                for (int k = 0; k < verticesNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                        if (capacityMin[k][j] > 0)
                        {
                            lines[++lineInd] += k.ToString() + " " + j.ToString() + " ";
                            lines[lineInd] += capacityMin[k][j].ToString() + " ";
                            for (int z = 0; z < scenariosNum; z++)
                                lines[lineInd] += cost[z][k][j].ToString() + (z == scenariosNum - 1 ? "" : " ");
                        }
            }
            else if (pVar == ProblemVariant.RobustMinimalCostFlow ||
                pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow ||
                pVar == ProblemVariant.RelaxedRobustMinimalCostFlow)
            {
                // One more line than the other variants, for the final results line.
                lines = new string[2 + arcsNum];
                lines[++lineInd] = flowVal.ToString() + " " + flowValMax + " " +
                    scenariosNum + " " + verticesNum + " " + arcsNum;
                for (int k = 0; k < verticesNum; k++)
                    for (int j = 0; j < verticesNum; j++)
                        if (capacityMin[k][j] > 0)
                        {
                            lines[++lineInd] += k.ToString() + " " + j.ToString() + " ";
                            // The generalized variant puts every scenario's capacity before
                            // capacityMin on each arc line.
                            if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
                                for (int z = 0; z < scenariosNum; z++)
                                    lines[lineInd] += capacity[z][k][j].ToString() + " ";
                            lines[lineInd] += capacityMin[k][j].ToString() + " ";
                            for (int z = 0; z < scenariosNum; z++)
                                lines[lineInd] += cost[z][k][j].ToString() + (z == scenariosNum - 1 ? "" : " ");
                        }
                // Final line: solutionMax followed by the per-scenario optima, the generalized
                // ones for GRMCF.
                lines[++lineInd] = solutionMax.ToString() + " ";
                if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
                    for (int k = 0; k < scenariosNum; k++)
                        lines[lineInd] += solutionOptG[k].ToString() + (k == scenariosNum - 1 ? "" : " ");
                else
                    for (int k = 0; k < scenariosNum; k++)
                        lines[lineInd] += solutionOpt[k].ToString() + (k == scenariosNum - 1 ? "" : " ");
            }
        }
        return lines;
    }
    private void SetLines(ProblemVariant pVar, string[] lines)
    {
        // Parses the bracketed data format in the exact line order GetLines writes, and only for
        // the robust variants; other variants leave every field untouched. Parse failures throw,
        // and the path constructor catches them.
        int lineInd = -1;
        string[] data = null;
        if (pVar == ProblemVariant.RobustMinimalCostFlow ||
            pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow ||
            pVar == ProblemVariant.RelaxedRobustMinimalCostFlow)
        {
            // In lines[++lineInd].Substring(lines[lineInd]...) the increment runs first, so both
            // parts read the same new line. The value lies between "= " and ";": in "FlowVal
            // = 10;" the '=' is at 13 and ';' at 17, giving Substring(15, 2) = "10".
            flowVal = Convert.ToInt32(lines[++lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2));
            flowValMax = Convert.ToInt32(lines[++lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2));
            scenariosNum = Convert.ToInt32(lines[++lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2));
            verticesNum = Convert.ToInt32(lines[++lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2));
            arcsNum = Convert.ToInt32(lines[++lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2));

            if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
            {
                capacity = new int[scenariosNum][][];
                for (int k = 0; k < scenariosNum; k++)
                {
                    capacity[k] = new int[verticesNum][];
                    for (int i = 0; i < verticesNum; i++)
                    {
                        capacity[k][i] = new int[verticesNum];
                        // A row's numbers sit between its last '[' and first ']', so an opening
                        // "[[" or "[[[" and the trailing "]," are skipped: a row "[ 3, 12,  0],"
                        // yields 3, 12 and 0. Each entry must be a number; an empty one makes
                        // Convert.ToInt32 throw.
                        data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                            lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                        for (int j = 0; j < verticesNum; j++)
                            capacity[k][i][j] = Convert.ToInt32(data[j].Trim());
                    }
                }
                capacityMin = new int[verticesNum][];
                for (int i = 0; i < verticesNum; i++)
                {
                    capacityMin[i] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        capacityMin[i][j] = Convert.ToInt32(data[j].Trim());
                }
            }
            else
            {
                // Non-generalized files carry only the minimum capacity, so capacity becomes null
                // and WriteToConsole prints a single Capacity matrix.
                capacity = null;
                capacityMin = new int[verticesNum][];
                for (int i = 0; i < verticesNum; i++)
                {
                    capacityMin[i] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        capacityMin[i][j] = Convert.ToInt32(data[j].Trim());
                }
            }
            cost = new int[scenariosNum][][];
            for (int k = 0; k < scenariosNum; k++)
            {
                cost[k] = new int[verticesNum][];
                for (int j = 0; j < verticesNum; j++)
                {
                    cost[k][j] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int z = 0; z < verticesNum; z++)
                        cost[k][j][z] = Convert.ToInt32(data[z].Trim());
                }
            }
            if (pVar == ProblemVariant.GeneralizedRobustMinimalCostFlow)
            {
                solutionOptG = new int[scenariosNum];
                data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                    lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                for (int k = 0; k < scenariosNum; k++)
                    solutionOptG[k] = Convert.ToInt32(data[k].Trim());
                // The checks compare against solutionOpt, so it holds the generalized optima.
                solutionOpt = solutionOptG;
            }
            else
            {
                solutionOpt = new int[scenariosNum];
                data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                    lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                for (int k = 0; k < scenariosNum; k++)
                    solutionOpt[k] = Convert.ToInt32(data[k].Trim());
            }

            lineInd++;
            flowOpt = new int[scenariosNum][][];
            for (int k = 0; k < scenariosNum; k++)
            {
                flowOpt[k] = new int[verticesNum][];
                for (int j = 0; j < verticesNum; j++)
                {
                    flowOpt[k][j] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int z = 0; z < verticesNum; z++)
                        flowOpt[k][j][z] = Convert.ToInt32(data[z].Trim());
                }
            }

            // A result block is either one line containing "CPLEX Error", which consumes only that
            // line and leaves an all-zero matrix, or verticesNum matrix rows; on the second path
            // lineInd steps back so the row loop starts at the line just tested.
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowAbsX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowAbsX[k] = new int[verticesNum];
            }
            else
            {
                lineInd--;
                flowAbsX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowAbsX[k] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowAbsX[k][j] = Convert.ToInt32(data[j].Trim());
                }
            }
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowAbsR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowAbsR[k] = new float[verticesNum];
            }
            else
            {
                lineInd--;
                // Relaxed flows are parsed with the invariant culture, so '.' is the decimal
                // separator whatever the machine's culture.
                flowAbsR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowAbsR[k] = new float[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowAbsR[k][j] = Convert.ToSingle(data[j].Trim(), CultureInfo.InvariantCulture);
                }
            }
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowDevX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowDevX[k] = new int[verticesNum];
            }
            else
            {
                lineInd--;
                flowDevX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowDevX[k] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowDevX[k][j] = Convert.ToInt32(data[j].Trim());
                }
            }
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowDevR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowDevR[k] = new float[verticesNum];
            }
            else
            {
                lineInd--;
                flowDevR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowDevR[k] = new float[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowDevR[k][j] = Convert.ToSingle(data[j].Trim(), CultureInfo.InvariantCulture);
                }
            }
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowRelX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowRelX[k] = new int[verticesNum];
            }
            else
            {
                lineInd--;
                flowRelX = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowRelX[k] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowRelX[k][j] = Convert.ToInt32(data[j].Trim());
                }
            }
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowRelR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowRelR[k] = new float[verticesNum];
            }
            else
            {
                lineInd--;
                flowRelR = new float[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowRelR[k] = new float[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowRelR[k][j] = Convert.ToSingle(data[j].Trim(), CultureInfo.InvariantCulture);
                }
            }
            // FlowMax uses the same either-error-or-rows pattern as the robust flows.
            if (lines[++lineInd].Contains("CPLEX Error"))
            {
                flowMax = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                    flowMax[k] = new int[verticesNum];
            }
            else
            {
                lineInd--;
                flowMax = new int[verticesNum][];
                for (int k = 0; k < verticesNum; k++)
                {
                    flowMax[k] = new int[verticesNum];
                    data = lines[++lineInd].Substring(lines[lineInd].LastIndexOf("[") + 1,
                        lines[lineInd].IndexOf("]") - lines[lineInd].LastIndexOf("[") - 1).Split(new char[] { ',' });
                    for (int j = 0; j < verticesNum; j++)
                        flowMax[k][j] = Convert.ToInt32(data[j].Trim());
                }
            }

            // Scalar results use the same "= value;" extraction and a line with "CPLEX Error"
            // gives 0; the exact absolute and deviation values parse as int, the relative and
            // relaxed ones as float with the invariant culture.
            solutionAbsX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToInt32(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)) : 0;
            solutionAbsR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToSingle(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2), CultureInfo.InvariantCulture) : 0;
            solutionDevX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToInt32(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)) : 0;
            solutionDevR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToSingle(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2), CultureInfo.InvariantCulture) : 0;
            solutionRelX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToSingle(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2), CultureInfo.InvariantCulture) : 0;
            solutionRelR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToSingle(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2), CultureInfo.InvariantCulture) : 0;
            solutionMax = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToInt32(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)) : 0;
            // Times go through Convert.ToDateTime with the current culture and keep only
            // TimeOfDay, so "00:01:30" becomes 90 seconds; an error line gives a zero TimeSpan.
            timeAbsX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeAbsR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeDevX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeDevR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeRelX = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeRelR = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
            timeMax = !lines[++lineInd].Contains("CPLEX Error") ? Convert.ToDateTime(lines[lineInd].Substring(lines[lineInd].IndexOf("=") + 2, lines[lineInd].IndexOf(";") - lines[lineInd].IndexOf("=") - 2)).TimeOfDay : new TimeSpan();
        }
    }
    /// <summary>
    /// Read CPLEXNetwork object from a txt file.
    /// </summary>
    public bool ReadFromFile()
    {
        // Uses the variant from App.PVar and the .dat name that GetPath builds from the current
        // fields.
        return ReadFromFile(App.PVar);
    }
    public bool ReadFromFile(ProblemVariant pVar)
    {
        string path = GetPath(pVar, false, false);

        return ReadFromFile(pVar, path);
    }
    public bool ReadFromFile(string path)
    {
        // SetPath fills what the file body does not carry, such as randomVal with randomLen,
        // layeredNet and layersWid; SetLines then overwrites the sizes from the header.
        SetPath(path);

        // The variant comes from App.PVar, not from the file name's prefix, which SetPath skips.
        return ReadFromFile(App.PVar, path);
    }
    public bool ReadFromFile(ProblemVariant pVar, string path)
    {
        // Missing or empty files return false; parse errors from SetLines are thrown, not turned
        // into false.
        if (!File.Exists(path))
            return false;
        string[] lines = File.ReadAllLines(path);
        if (lines == null || lines.Length == 0)
            return false;
        SetLines(pVar, lines);
        return true;
    }
    /// <summary>
    /// Writes Network object with all fields to the specified txt file.
    /// </summary>
    public bool WriteToFile()
    {
        return WriteToFile(App.PVar);
    }
    public bool WriteToFile(ProblemVariant pVar)
    {
        string path = GetPath(pVar, false, false);
        string path0 = GetPath(pVar, true, false);
        string pathText = GetPath(pVar, false, true);

        // Writes three files in order: the .dat data text with carriage returns removed, the .da0
        // data text with zeros also blanked, then the .txt arc list; && stops at the first write
        // that returns false.
        return WriteToFile(pVar, true, false, path) && WriteToFile(pVar, true, true, path0) && WriteToFile(pVar, pathText);
    }
    public bool WriteToFile(string path)
    {
        return WriteToFile(App.PVar, path);
    }
    public bool WriteToFile(ProblemVariant pVar, string path)
    {
        // Writes the compact arc list, replacing any existing file at that path.
        string[] lines = GetLines(pVar, false);
        if (lines == null || lines.Length == 0)
            return false;
        File.WriteAllLines(path, lines);
        return true;
    }
    /// <summary>
    /// Writes Network object with all fields to the specified txt file.
    /// </summary>
    /// <param name="path"></param>
    public bool WriteToFile(bool nonCarriageReturn, bool nonZero, string path)
    {
        return WriteToFile(App.PVar, nonCarriageReturn, nonZero, path);
    }
    public bool WriteToFile(ProblemVariant pVar, bool nonCarriageReturn, bool nonZero, string path)
    {
        // Writes the data text, then post-processes the same file in place: NonCarriageReturn
        // strips carriage returns and NonZero blanks zero entries.
        string[] lines = GetLines(pVar, true);
        if (lines == null || lines.Length == 0)
            return false;
        File.WriteAllLines(path, lines);
        if (nonCarriageReturn)
            NonCarriageReturn(path);
        if (nonZero)
            NonZero(path);
        return true;
    }
    /// <summary>
    /// Writes CPLEXNetwork object all fields to the console.
    /// </summary>
    public void WriteToConsole()
    {
        // Prints every field in the bracketed layout; optional matrices are skipped when null, but
        // capacityMin, cost and the four cost summaries are printed unconditionally and must be
        // set.
        Console.WriteLine("FlowVal      = " + flowVal + ";");
        Console.WriteLine("FlowValMax   = " + flowValMax + ";");
        Console.WriteLine("ScenariosNum = " + scenariosNum + ";");
        Console.WriteLine(" VerticesNum = " + verticesNum + ";");
        Console.WriteLine("     ArcsNum = " + arcsNum + ";");
        // When per-scenario capacities exist they are printed first and the minimum follows under
        // the label CapacityMin; otherwise the minimum is labeled Capacity, as in a
        // non-generalized data file.
        if (capacity != null)
            for (int k = 0; k < scenariosNum; k++)
            {
                Console.Write(k == 0 ? "Capacity     =[[[" : "\t       [[");
                for (int i = 0; i < verticesNum; i++)
                {
                    Console.Write(i == 0 ? "" : "\t\t[");
                    for (int j = 0; j < verticesNum; j++)
                        Console.Write(capacity[k][i][j].ToString().PadLeft(randomLen) + (j == verticesNum - 1 ? "" : ", "));
                    Console.Write(i == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" :
                        "]]," : "],");
                    Console.Write("\r\n");
                }
            }
        for (int k = 0; k < verticesNum; k++)
        {
            Console.Write(k == 0 ? capacity == null ? "Capacity     = [[" : "CapacityMin  = [[" : 
                "\t\t[");
            for (int j = 0; j < verticesNum; j++)
                Console.Write(capacityMin[k][j].ToString().PadLeft(randomLen) + (j == verticesNum - 1 ? "" : ", "));
            Console.Write(k == verticesNum - 1 ? "]];" : "],");
            Console.Write("\r\n");
        }
        for (int k = 0; k < scenariosNum; k++)
        {
            Console.Write(k == 0 ? "Cost         =[[[" : "\t       [[");
            for (int i = 0; i < verticesNum; i++)
            {
                Console.Write(i == 0 ? "" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(cost[k][i][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(i == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" : 
                    "]]," : "],");
                Console.Write("\r\n");
            }
        }
        for (int k = 0; k < verticesNum; k++)
        {
            Console.Write(k == 0 ? "CostMax      = [[" : "\t\t[");
            for (int j = 0; j < verticesNum; j++)
                Console.Write(costMax[k][j].ToString().PadLeft(randomLen) +
                    (j == verticesNum - 1 ? "" : ", "));
            Console.Write(k == verticesNum - 1 ? "]];" : "],");
            Console.Write("\r\n");
        }
        for (int k = 0; k < verticesNum; k++)
        {
            Console.Write(k == 0 ? "CostMin      = [[" : "\t\t[");
            for (int j = 0; j < verticesNum; j++)
                Console.Write(costMin[k][j].ToString().PadLeft(randomLen) +
                    (j == verticesNum - 1 ? "" : ", "));
            Console.Write(k == verticesNum - 1 ? "]];" : "],");
            Console.Write("\r\n");
        }
        for (int k = 0; k < verticesNum; k++)
        {
            Console.Write(k == 0 ? "CostAvg      = [[" : "\t\t[");
            for (int j = 0; j < verticesNum; j++)
                Console.Write(costAvg[k][j].ToString().PadLeft(randomLen) +
                    (j == verticesNum - 1 ? "" : ", "));
            Console.Write(k == verticesNum - 1 ? "]];" : "],");
            Console.Write("\r\n");
        }
        for (int k = 0; k < verticesNum; k++)
        {
            Console.Write(k == 0 ? "Cost0_1      = [[" : "\t\t[");
            for (int j = 0; j < verticesNum; j++)
                Console.Write(cost0_1[k][j].ToString().PadLeft(randomLen) +
                    (j == verticesNum - 1 ? "" : ", "));
            Console.Write(k == verticesNum - 1 ? "]];" : "],");
            Console.Write("\r\n");
        }
        // The generalized optima are printed when that array exists, and the generating
        // constructor allocates it, so generated networks show SolutionOptG.
        if (solutionOptG != null)
        {
            Console.Write("SolutionOptG =  [");
            for (int k = 0; k < scenariosNum; k++)
                Console.Write(solutionOptG[k] + (k == scenariosNum - 1 ? "];" : ", "));
            Console.Write("\r\n");
        }
        else if (solutionOpt != null)
        {
            Console.Write("SolutionOpt  =  [");
            for (int k = 0; k < scenariosNum; k++)
                Console.Write(solutionOpt[k] + (k == scenariosNum - 1 ? "];" : ", "));
            Console.Write("\r\n");
        }

        Console.Write("/*\r\n");
        if (flowOpt != null)
        {
            for (int k = 0; k < scenariosNum; k++)
            {
                Console.Write(k == 0 ? "FlowOpt      =[[[" : "\t       [[");
                for (int i = 0; i < verticesNum; i++)
                {
                    Console.Write(i == 0 ? "" : "\t\t[");
                    for (int j = 0; j < verticesNum; j++)
                        Console.Write(flowOpt[k][i][j].ToString().PadLeft(randomLen) +
                            (j == verticesNum - 1 ? "" : ", "));
                    Console.Write(i == verticesNum - 1 ? k == scenariosNum - 1 ? "]]];" :
                        "]]," : "],");
                    Console.Write("\r\n");
                }
            }
        }
        if (flowAbsX != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowAbsX     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowAbsX[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowAbsR != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowAbsR     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowAbsR[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowDevX != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowDevX     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowDevX[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowDevR != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowDevR     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowDevR[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowRelX != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowRelX     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowRelX[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowRelR != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowRelR     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowRelR[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowMax != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowMax      = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowMax[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowCMax != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowCMax     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowCMax[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowCMin != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowCMin     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowCMin[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowCAvg != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowCAvg     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowCAvg[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        if (flowC0_1 != null)
        {
            for (int k = 0; k < verticesNum; k++)
            {
                Console.Write(k == 0 ? "FlowC0_1     = [[" : "\t\t[");
                for (int j = 0; j < verticesNum; j++)
                    Console.Write(flowC0_1[k][j].ToString().PadLeft(randomLen) +
                        (j == verticesNum - 1 ? "" : ", "));
                Console.Write(k == verticesNum - 1 ? "]];" : "],");
                Console.Write("\r\n");
            }
        }
        Console.WriteLine("SolutionAbsX = " + solutionAbsX + ";");
        Console.WriteLine("SolutionAbsR = " + solutionAbsR + ";");
        Console.WriteLine("SolutionDevX = " + solutionDevX + ";");
        Console.WriteLine("SolutionDevR = " + solutionDevR + ";");
        Console.WriteLine("SolutionRelX = " + solutionRelX + ";");
        Console.WriteLine("SolutionRelR = " + solutionRelR + ";");
        Console.WriteLine("SolutionMax  = " + solutionMax + ";");
        Console.WriteLine("SolutionCMax = " + solutionCMax + ";");
        Console.WriteLine("SolutionCMin = " + solutionCMin + ";");
        Console.WriteLine("SolutionCAvg = " + solutionCAvg + ";");
        Console.WriteLine("SolutionC0_1 = " + solutionC0_1 + ";");
        // Same preference as for the optima: per-scenario generalized times first, plain ones
        // otherwise.
        if (timeOptG != null)
        {
            Console.Write("TimeOptG     =  [");
            for (int k = 0; k < scenariosNum; k++)
                Console.Write(timeOptG[k] + (k == scenariosNum - 1 ? "];" : ", "));
            Console.Write("\r\n");
        }
        else if (timeOpt != null)
        {
            Console.Write("TimeOpt      =  [");
            for (int k = 0; k < scenariosNum; k++)
                Console.Write(timeOpt[k] + (k == scenariosNum - 1 ? "];" : ", "));
            Console.Write("\r\n");
        }
        Console.WriteLine("TimeAbsX     = " + timeAbsX + ";");
        Console.WriteLine("TimeAbsR     = " + timeAbsR + ";");
        Console.WriteLine("TimeDevX     = " + timeDevX + ";");
        Console.WriteLine("TimeDevR     = " + timeDevR + ";");
        Console.WriteLine("TimeRelX     = " + timeRelX + ";");
        Console.WriteLine("TimeRelR     = " + timeRelR + ";");
        Console.WriteLine("TimeMax      = " + timeMax + ";");
        Console.WriteLine("TimeCMax     = " + timeCMax + ";");
        Console.WriteLine("TimeCMin     = " + timeCMin + ";");
        Console.WriteLine("TimeCAvg     = " + timeCAvg + ";");
        Console.WriteLine("TimeC0_1     = " + timeC0_1 + ";");
        Console.Write("*/" + "\r\n");
    }
    /// <summary>
    /// Check network feasibility, solution admissibility and that no robust solution
    /// equals an optimal one.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool AreCPLEXNetworkFlowsFeasibleAndSolutionsAdmissible(string path)
    {
        // The path constructor sets the static Read flag, which is checked right away so it still
        // describes this read.
        CPLEXNetwork network = new CPLEXNetwork(path);

        if (!Read)
            return false;

        // &= on bool does not short-circuit, so every check runs even after one fails, and the
        // result is true only if all pass.
        bool flagData = true;
        flagData &= network.AreAbsoluteDeviationRelativeExactFlowsFeasible();
        flagData &= network.AreAbsoluteDeviationRelativeRelaxFlowsFeasible();
        flagData &= network.AreAbsoluteDeviationRelativeExactSolutionsAdmissible();
        flagData &= network.AreAbsoluteDeviationRelativeRelaxSolutionsAdmissible();
        // The last term requires that no scenario optimum equals any of the exact robust values.
        flagData &= !network.IsOptimalSolutionAbsoluteDeviationRelativeExact();

        return flagData;
    }
    /// <summary>
    /// Only blanks zero entries of an existing data file; carriage returns are kept.
    /// </summary>
    public static void FormatCPLEXNetwork(string path)
    {
        NonZero(path);
    }

    /// <summary>
    /// Reformats a flat list of numbers in a file into a padded square matrix through SetText.
    /// </summary>
    public static void FormatCPLEXNetworkSolution(string path)
    {
        SetText(path);      
    }
    /// <summary>
    /// Generates a network from the given parameters and, depending on App.WrToFile and
    /// App.WrToConsole, writes its three files and prints it.
    /// </summary>
    public static void WriteCPLEXNetwork(int flowVal, int scenariosNum, int verticesNum,
        int? randomPer, int? randomVal, bool layeredNet, int? layersWid)
    {
        CPLEXNetwork network = new CPLEXNetwork(flowVal, scenariosNum, verticesNum, randomPer, randomVal,
            layeredNet, layersWid);
        if (App.WrToFile)
            network.WriteToFile();
        if (App.WrToConsole)
            network.WriteToConsole();
    }
    #endregion
}
