using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static System.Math;
using static System.String;

public partial class Network : ICloneable<Network>, ICloneable
{
    /// <summary> Vertices list </summary>
    private Vertex[] vertices;
    /// <summary> Arcs list </summary>
    private Arc[] arcs;
    /// <summary> Arcs matrix </summary>
    private Arc[,] arcMatrix;
    /// <summary> Random length </summary>
    private int cellWidth;
    /// <summary> Flow value </summary>
    private int F;
    /// <summary> Maximum flow value </summary>
    private int maxF;
    /// <summary> Flow </summary>
    public int x;
    /// <summary> Maximum flow </summary>
    private int xMax;
    /// <summary> Minimum capacity </summary>
    private int uMin;
    /// <summary> Number of scenarios </summary>
    private int cardS;
    /// <summary> Number of individuals </summary>
    private int cardN;
    /// <summary> Number of parents </summary>
    private int cardP;
    /// <summary> Number max of chromosomes in development </summary>
    private int cardMaxX;
    /// <summary> Number of chromosomes in development </summary>
    private int cardX;
    /// <summary> Number of chromosomes in development in mutation step </summary>
    private int cardXMut;
    /// <summary> Number of chromomose in development for scenario in selection step </summary>
    private int[] cardX_S;
    /// <summary> Number of chromomose in development for scenario in selection mutation step </summary>
    private int[] cardXMut_S;
    /// <summary> Number of vertices </summary>
    private int cardV;
    /// <summary> Number of arcs </summary>
    private int cardA;
    /// <summary> Matrix of branches </summary>
    private bool[,] backward;
    /// <summary> Distance matrix </summary>
    private int[,] distances;
    /// <summary> Predecessor matrix </summary>
    private int[,] predecessors;
    /// <summary> Incidence matrix </summary>
    private sbyte[,] incidence;
    /// <summary> Capacity in the scenario of the arcs </summary>
    private int[][][] upperBounds;
    /// <summary> Minimum capacity in the scenario of the arcs </summary>
    private int[][] UMin;
    /// <summary> Cost in the scenario of the arcs </summary>
    private int[][][] costs;
    /// <summary> Cost in the scenario of the arcs to find the maximum value of flow with minimal cost </summary>
    private int[][] CMax;
    /// <summary> Cost in the scenario of the arcs to find the minimum value of flow with minimal cost </summary>
    private int[][] CMin;
    /// <summary> Cost in the scenario of the arcs to find the average value of flow with minimal cost </summary>
    private int[][] CAvg;
    /// <summary> Costs in the scenario of arcs to find a value of flow between 0 and 1 with minimal cost </summary>
    private int[][] C0_1;
    /// <summary> Flows </summary>
    private int[][] FlowMatrix;
    /// <summary> Support matrix </summary>
    private float[][] FloatFlows;
    /// <summary> Support matrix </summary>
    private int[][] IntegerFlows;
    /// <summary> Initial values of flow in support variables </summary>
    private int[][] XInit;
    /// <summary> Optimal flow in the scenario </summary>
    private int[][][] XOpt;
    /// <summary> Flow with absolute robustness for each scenario </summary>
    private int[][] XAbsEx;
    /// <summary> Flow with absolute robustness for each scenario in real numbers</summary>
    private float[][] AbsoluteRelaxedFlows;
    /// <summary> Flow with deviation robustness for each scenario </summary>
    private int[][] XDevEx;
    /// <summary> Flow with deviation robustness for each scenario in real numbers </summary>
    private float[][] DeviationRelaxedFlows;
    /// <summary> Flow with relative robustness for each scenario </summary>
    private int[][] RelativeExactedFlows;
    /// <summary> Flow with relative robustness for each scenario in real numbers </summary>
    private float[][] RelativeRelaxedFlows;
    /// <summary> Flow with maximum robustness for each scenario </summary>
    private int[][] XMax;
    /// <summary> Flow computed by maximum value of flow with minimal cost for each scenario </summary>
    private int[][] XCMax;
    /// <summary> Flow computed by minimum value of flow with minimal cost for each scenario </summary>
    private int[][] XCMin;
    /// <summary> Flow computed by average value of flow with minimal cost for each scenario </summary>
    private int[][] AverageCostFlows;
    /// <summary> Flow computed by flow between 0 and 1 with minimal cost for each scenario </summary>
    private int[][] ZeroOneCostFlows;
    /// <summary> Temporary flow </summary>
    private int[][][] XTemp;
    /// <summary> Temporary mutation flow </summary>
    private int[][][] TemporaryMutatingFlows;
    /// <summary> Single unit of flow for each scenario </summary>
    private int[][][][] XUnit;
    /// <summary> Flow computed by crossover </summary>
    private int[][] CrossingFlows;
    /// <summary> Flow computed by mutation </summary>
    private int[][] MutatingFlows;
    /// <summary> Flow computed by definition of mutation to test </summary>
    private int[][] XTest;
    /// <summary> Flow computed by augmentaion ring </summary>
    private int[][] AugmentingFlows;
    /// <summary> Flow computed by cost reduction </summary>
    private int[][] XCRed;
    /// <summary> Flow obtained by the k-cardinality of the permutations </summary>
    private int[][] PerturbingFlows;
    /// <summary> Sum of the flows of the scenarios companies in the X variable </summary>
    private int[][] XComp;
    /// <summary> Decomposition of the flow developed in X variable </summary>
    private int[][][] DecomposingFlows;
    /// <summary> Sum of the flows </summary>
    private int[][] XSum;
    /// <summary> Flow of X/[1:cardS] </summary>
    private float[][] XDiv;
    /// <summary> Residual flow </summary>
    private int[][] XRnd;
    /// <summary> Objective function </summary>
    private object solution;
    /// <summary> Robustness vector </summary>
    private int[] z;
    /// <summary> Absolute robustness set </summary>
    private int yAbsAx;
    /// <summary> Absolute robustness flow </summary>
    private int yAbsEx;
    /// <summary> Absolute robustness flow in real number </summary>
    private float absoluteRelaxedSolution;
    /// <summary> Absolute robustness flow residue in real number </summary>
    private int absoluteRelaxedRoundingSolution;
    /// <summary> Absolute robustness flow optimum </summary>
    private int[] yAbsOpt;
    /// <summary> Absolute robustness flow with maximum value </summary>
    private int yAbsCMax;
    /// <summary> Absolute robustness flow with minimum value </summary>
    private int yAbsCMin;
    /// <summary> Absolute robustness flow with average value </summary>
    private int yAbsCAvg;
    /// <summary> Absolute robustness flow between 0 and 1 </summary>
    private int yAbsC0_1;
    /// <summary> Deviation robustness set </summary>
    private int yDevAx;
    /// <summary> Deviation robustness flow </summary>
    private int yDevEx;
    /// <summary> Deviation robustness flow in real number </summary>
    private float deviationRelaxedSolution;
    /// <summary> Deviation robustness flow residue in real number </summary>
    private int deviationRelaxedRoundingSolution;
    /// <summary> Derivation robustness flow optimum </summary>
    private int[] yDevOpt;
    /// <summary> Deviation robustness flow with maximum value </summary>
    private int yDevCMax;
    /// <summary> Deviation robustness flow with minimum value </summary>
    private int yDevCMin;
    /// <summary> Deviation robustness flow with average value </summary>
    private int yDevCAvg;
    /// <summary> Deviation robustness flow between 0 and 1 </summary>
    private int yDevC0_1;
    /// <summary> Relative robustness set </summary>
    private float relativeApproximation;
    /// <summary> Relative robustness flow </summary>
    private float relativeExactedSolution;
    /// <summary> Relative robustness flow in real number </summary>
    private float relativeRelaxedSolution;
    /// <summary> Relative robustness flow residue in real number </summary>
    private float relativeRelaxedRoundingSolution;
    /// <summary> Relative robustness flow optimum </summary>
    private float[] yRelOpt;
    /// <summary> Relative robustness flow with maximum value </summary>
    private float yRelCMax;
    /// <summary> Relative robustness flow with minimum value </summary>
    private float yRelCMin;
    /// <summary> Relative robustness flow with average value </summary>
    private float relativeAverageCostSolution;
    /// <summary> Relative robustness flow between 0 and 1 </summary>
    private float relativeZeroOneCostSolution;
    /// <summary> Flow with maximum robustness </summary>
    private int yMax;
    /// <summary> Flow with maximum value </summary>
    private int yCMax;
    /// <summary> Flow with minimum value </summary>
    private int yCMin;
    /// <summary> Flow with average value </summary>
    private int AverageCostValue;
    /// <summary> Flow between 0 and 1 </summary>
    private int ZeroOneCostValue;
    /// <summary> Sum of the set of values of flow robustness measures </summary>
    private int ySum;
    /// <summary> Product of the set of values of flow robustness measures </summary>
    private int yProd;
    /// <summary> Optimal product in the scenarios of flow robustness measures </summary>
    private dynamic yProdOpt;
    /// <summary> Product of the maximum values in the scenarios of flow robustness measures </summary>
    public dynamic[] yProdMax;
    /// <summary> Product of the minimum values in the scenarios of flow robustness measures </summary>
    public dynamic yProdMin;
    /// <summary> Product of the max values for a scenario in order to find maximum flow with minimal cost of flow robustness measures </summary>
    private dynamic yProdCMax;
    /// <summary> Product of the maximum values in order to find maximum flow along a minimal cost in the set of flow robustness measures </summary>
    private dynamic yProdCMin;
    /// <summary> Product of the average values of flow with minimal cost in the set of flow robustness measures </summary>
    private dynamic yProdCAvg;
    /// <summary> Product of the values of flow between 0 and 1 with minimal cost in the set of flow robustness measures </summary>
    private dynamic yProdC0_1;
    /// <summary> Temporary product of flow robustness measures </summary>
    private dynamic yProdTemp;
    /// <summary> Index of the product optimal </summary>
    private FlowIndex xIndProdOpt;
    /// <summary> Index of the maximum products for scenario in flow robustness measures </summary>
    public FlowIndex[] xIndProdMax;
    /// <summary> Index of the minimum product </summary>
    public FlowIndex xIndProdMin;
    /// <summary> Index of the maximum produt </summary>
    private FlowIndex xIndProdCMax;
    /// <summary> Index of the minimum product </summary>
    private FlowIndex xIndProdCMin;
    /// <summary> Index of the average flow product with minimal cost </summary>
    private FlowIndex xIndProdCAvg;
    /// <summary> Index of the product between 0 and 1 with minimal cost </summary>
    private FlowIndex xIndProdC0_1;
    /// <summary> Index of the temporary flow product </summary>
    private FlowIndex xIndProdTemp;
    /// <summary> True if the network is null </summary>
    private bool uNull;
    /// <summary> Execution time of a procedure </summary>
    private TimeSpan Elapsed;
    /// <summary> Optimal execution time of a procedure </summary>
    private TimeSpan[] tOpt;
    /// <summary> Execution time of a procedure with absolute robustness </summary>
    private TimeSpan tAbsAx;
    /// <summary> Execution time of a procedure in order to find flow with absolute robustness </summary>
    private TimeSpan tAbsEx;
    /// <summary> Execution time of a procedure in order to find real number flow with absolute robustness </summary>
    private TimeSpan tAbsRx;
    /// <summary> Execution time of a procedure with rounding of real number flow with absolute robustness </summary>
    private TimeSpan tAbsRxRnd;
    /// <summary> Execution time of a procedure with deviation robustness </summary>
    private TimeSpan tDevAx;
    /// <summary> Execution time of a procedure in order to find flow with deviation robustness </summary>
    private TimeSpan tDevEx;
    /// <summary> Execution time of a procedure in order to find real number flow with deviation robustness </summary>
    private TimeSpan deviationRelaxedTime;
    /// <summary> Execution time of a procedure with rounding of real number flow with deviation robustness </summary>
    private TimeSpan deviationRelaxedRoundingTime;
    /// <summary> Execution time of a procedure with relative robustness </summary>
    private TimeSpan relativeApproximatedTime;
    /// <summary> Execution time of a procedure in order to find flow with relative robustness </summary>
    private TimeSpan relativeExactTime;
    /// <summary> Execution time of a procedure in order to find real number flow with relative robustness </summary>
    private TimeSpan relativeRelaxedTime;
    /// <summary> Execution time of a procedure with rounding of real number flow with relative robustness </summary>
    private TimeSpan tRelRxRnd;
    /// <summary> Execution time of a procedure optimal flow with maximum robustness </summary>
    private TimeSpan tMax;
    /// <summary> Execution time of a procedure optimal flow with maximum value </summary>
    private TimeSpan tCMax;
    /// <summary> Execution time of a procedure optimal flow with minimum value </summary>
    private TimeSpan tCMin;
    /// <summary> Execution time of a procedure optimal flow with average value </summary>
    private TimeSpan AverageCostElapsed;
    /// <summary> Execution time of a procedure optimal flow between 0 and 1 </summary>
    private TimeSpan ZeroOneCostElapsed;
    /// <summary> Robust minimal cost flow variant </summary>
    private static RobustVariant rVar;
    /// <summary> Heuristic variant </summary>
    private static HeuristicVariant hVar;
    /// <summary> Path for input and output data </summary>
    private static string path;
    /// <summary> Identity of the instance in the family of instances </summary>
    private static int identity;
    /// <summary> Metodo name choosen by the user </summary>
    private static MethodName method;
    /// <summary> Algorithms parameters </summary>
    private static string[] parameters;
    /// <summary> Result of the procedure (true or false) </summary>
    private static bool result;
    /// <summary>
    /// Result applies to a single procedure, while TotalResult is a separate flag that is set
    /// through its own accessor.
    /// </summary>
    private static bool totalResult;
    /// <summary> Data printed on the console </summary>
    private StringBuilder log = new StringBuilder();
    /// <summary> Data file </summary>
    private StringBuilder debugBuilder = new StringBuilder();
    /// <summary> Stopwatch </summary>
    private Stopwatch timer = new Stopwatch();
    /// <summary> Secondary stopwatch </summary>
    private Stopwatch stopwatch = new Stopwatch();
    /// <summary> Handles the flow computing </summary>
    private FlowComputing computing;
    /// <summary> Handles the maximal flow </summary>
    private MaximalFlow maximalFlow;
    /// <summary> Handles the minimal cut </summary>
    private MinimalCut minimalCut;
    /// <summary> Handles the minimal cost flow </summary>
    private MinimalCostFlow minimalCostFlow;
    /// <summary> Handles the robust minimal cost flow </summary>
    private RobustMinimalCostFlow robustMinimalCostFlow;

    /// <summary>
    /// The array accessors return the internal arrays themselves, so callers can change the
    /// network's state through them.
    /// </summary>
    public Vertex[] Vertices { get { return vertices; } }
    public Arc[] Arcs { get { return arcs; } }
    public Arc[,] ArcMatrix { get { return arcMatrix; } }
    public int _R { get { return cellWidth; } }
    public int FlowTotal { get { return F; } }
    public int _maxF { get { return maxF; } }
    public int _x { get { return x; } set { x = value; } }
    public int _xMax { get { return xMax; } set { xMax = value; } }
    public int _uMin { get { return uMin; } set { uMin = value; } }
    public int _cardS { get { return cardS; } }
    public int _cardN { get { return cardN; } }
    public int _cardP { get { return cardP; } }
    public int _cardMaxX { get { return cardMaxX; } }
    public int _cardX { get { return cardX; } set { cardX = value; } }
    public int _cardXMut { get { return cardXMut; } set { cardXMut = value; } }
    public int[] _cardX_S { get { return cardX_S; } set { cardX_S = value; } }
    public int[] _cardXMut_S { get { return cardXMut_S; } set { cardXMut_S = value; } }
    public int _cardV { get { return cardV; } }
    public int _cardA { get { return cardA; } }
    public bool[,] Backward { get { return backward; } }
    public int[,] Distances { get { return distances; } }
    public int[,] Predecessors { get { return predecessors; } }
    public sbyte[,] Incidence { get { return incidence; } }
    public int[][][] UpperBounds { get { return upperBounds; } }
    public int[][] _UMin { get { return UMin; } }
    public int[][][] Costs { get { return costs; } }
    public int[][] _CMax { get { return CMax; } }
    public int[][] _CMin { get { return CMin; } }
    public int[][] _CAvg { get { return CAvg; } }
    public int[][] _C0_1 { get { return C0_1; } }
    public int[][] Flows { get { return FlowMatrix; } }
    public float[][] _XFlt { get { return FloatFlows; } }
    public int[][] _XInt { get { return IntegerFlows; } }
    public int[][] _XInit { get { return XInit; } }
    public int[][][] _XOpt { get { return XOpt; } }
    public int[][] _XAbsEx { get { return XAbsEx; } }
    public float[][] _XAbsRx { get { return AbsoluteRelaxedFlows; } }
    public int[][] _XDevEx { get { return XDevEx; } }
    public float[][] _XDevRx { get { return DeviationRelaxedFlows; } }
    public int[][] _XRelEx { get { return RelativeExactedFlows; } }
    public float[][] _XRelRx { get { return RelativeRelaxedFlows; } }
    public int[][] _XMax { get { return XMax; } }
    public int[][] _XCMax { get { return XCMax; } }
    public int[][] _XCMin { get { return XCMin; } }
    public int[][] _XCAvg { get { return AverageCostFlows; } }
    public int[][] _XC0_1 { get { return ZeroOneCostFlows; } }
    public int[][][] _XTemp { get { return XTemp; } }
    public int[][][] _XMtmp { get { return TemporaryMutatingFlows; } }
    public int[][][][] _XUnit { get { return XUnit; } }
    public int[][] _XCro { get { return CrossingFlows; } }
    public int[][] _XMut { get { return MutatingFlows; } }
    public int[][] _XTest { get { return XTest; } }
    public int[][] _XAug { get { return AugmentingFlows; } }
    public int[][] _XCRed { get { return XCRed; } }
    public int[][] _XPer { get { return PerturbingFlows; } }
    public int[][] _XComp { get { return XComp; } }
    public int[][][] _XDcmp { get { return DecomposingFlows; } }
    public int[][] _XSum { get { return XSum; } }
    public float[][] _XDiv { get { return XDiv; } }
    public int[][] _XRnd { get { return XRnd; } }
    public object _y { get { return solution; } }
    public int[] _z { get { return z; } }
    public int _yAbsAx { get { return yAbsAx; } }
    public int _yAbsEx { get { return yAbsEx; } }
    public float _yAbsRx { get { return absoluteRelaxedSolution; } }
    public int _yAbsRxRnd { get { return absoluteRelaxedRoundingSolution; } }
    public int[] _yAbsOpt { get { return yAbsOpt; } }
    public int _yAbsCMax { get { return yAbsCMax; } }
    public int _yAbsCMin { get { return yAbsCMin; } }
    public int _yAbsCAvg { get { return yAbsCAvg; } }
    public int _yAbsC0_1 { get { return yAbsC0_1; } }
    public int _yDevAx { get { return yDevAx; } }
    public int _yDevEx { get { return yDevEx; } }
    public float _yDevRx { get { return deviationRelaxedSolution; } }
    public int _yDevRxRnd { get { return deviationRelaxedRoundingSolution; } }
    public int[] _yDevOpt { get { return yDevOpt; } }
    public int _yDevCMax { get { return yDevCMax; } }
    public int _yDevCMin { get { return yDevCMin; } }
    public int _yDevCAvg { get { return yDevCAvg; } }
    public int _yDevC0_1 { get { return yDevC0_1; } }
    public float _yRelAx { get { return relativeApproximation; } }
    public float _yRelEx { get { return relativeExactedSolution; } }
    public float _yRelRx { get { return relativeRelaxedSolution; } }
    public float _yRelRxRnd { get { return relativeRelaxedRoundingSolution; } }
    public float[] _yRelOpt { get { return yRelOpt; } }
    public float _yRelCMax { get { return yRelCMax; } }
    public float _yRelCMin { get { return yRelCMin; } }
    public float _yRelCAvg { get { return relativeAverageCostSolution; } }
    public float _yRelC0_1 { get { return relativeZeroOneCostSolution; } }
    public int _yMax { get { return yMax; } }
    public int _yCMax { get { return yCMax; } }
    public int _yCMin { get { return yCMin; } }
    public int _yCAvg { get { return AverageCostValue; } }
    public int _yC0_1 { get { return ZeroOneCostValue; } }
    public int _ySum { get { return ySum; } }
    public int _yProd { get { return yProd; } }
    public dynamic _yProdOpt { get { return yProdOpt; } set { yProdOpt = value; } }
    public dynamic[] _yProdMax { get { return yProdMax; } set { yProdMax = value; } }
    public dynamic _yProdMin { get { return yProdMin; } set {  yProdMin = value; } }
    public dynamic _yProdCMax { get { return yProdCMax; } set { yProdCMax = value; } }
    public dynamic _yProdCMin { get { return yProdCMin; } set { yProdCMin = value; } }
    public dynamic _yProdCAvg { get { return yProdCAvg; } set { yProdCAvg = value; } }
    public dynamic _yProdC0_1 { get { return yProdC0_1; } set { yProdC0_1 = value; } }
    public dynamic _yProdTemp { get { return yProdTemp; } }
    /// <summary>
    /// defaultFlowIndex and hVarMut are declared in another part of this partial class.
    /// </summary>
    public static FlowIndex _xIndDef { get { return defaultFlowIndex; } }
    public FlowIndex _xIndProdOpt { get { return xIndProdOpt; } set { xIndProdOpt = value; } }
    public FlowIndex[] _xIndProdMax { get { return xIndProdMax; } set { xIndProdMax = value; } }
    public FlowIndex _xIndProdMin { get { return xIndProdMin; } set { xIndProdMin = value; } }
    public FlowIndex _xIndProdCMax { get { return xIndProdCMax; } set { xIndProdCMax = value; } }
    public FlowIndex _xIndProdCMin { get { return xIndProdCMin; } set { xIndProdCMin = value; } }
    public FlowIndex _xIndProdCAvg { get { return xIndProdCAvg; } set { xIndProdCAvg = value; } }
    public FlowIndex _xIndProdC0_1 { get { return xIndProdC0_1; } set { xIndProdC0_1 = value; } }
    public FlowIndex _xIndProdTemp { get { return xIndProdTemp; } }
    public bool _uNull { get { return uNull; } }
    public TimeSpan _t { get { return Elapsed; } }
    public TimeSpan[] _tOpt { get { return tOpt; } }
    public TimeSpan _tAbsAx { get { return tAbsAx; } }
    public TimeSpan _tAbsEx { get { return tAbsEx; } }
    public TimeSpan _tAbsRx { get { return tAbsRx; } }
    public TimeSpan _tAbsRxRnd { get { return tAbsRxRnd; } }
    public TimeSpan _tDevAx { get { return tDevAx; } }
    public TimeSpan _tDevEx { get { return tDevEx; } }
    public TimeSpan _tDevRx { get { return deviationRelaxedTime; } }
    public TimeSpan _tDevRxRnd { get { return deviationRelaxedRoundingTime; } }
    public TimeSpan _tRelAx { get { return relativeApproximatedTime; } }
    public TimeSpan _tRelEx { get { return relativeExactTime; } }
    public TimeSpan _tRelRx { get { return relativeRelaxedTime; } }
    public TimeSpan _tRelRxRnd { get { return tRelRxRnd; } }
    public TimeSpan _tMax { get { return tMax; } }
    public TimeSpan _tCMax { get { return tCMax; } }
    public TimeSpan _tCMin { get { return tCMin; } }
    public TimeSpan _tCAvg { get { return AverageCostElapsed; } }
    public TimeSpan _tC0_1 { get { return ZeroOneCostElapsed; } }
    public static RobustVariant RVar { get { return rVar; } set { rVar = value; } }
    public static HeuristicVariant HVar { get { return hVar; } set { hVar = value; } }
    public static HeuristicVariant HVarMut { get { return hVarMut; } }
    public static string Path { get { return path; } set { path = value; } }
    public static int Identity { get { return identity; } set { identity = value; } }
    public static MethodName Method { get { return method; } set { method = value; } }
    public static string[] Parameters { get { return parameters; } set { parameters = value; } }
    public static bool Result { get { return result; } set { result = value; } }
    public static bool TotalResult { get { return totalResult; } set { totalResult = value; } }
    public StringBuilder Log { get { return log; } }
    public StringBuilder Details { get { return debugBuilder; } }
    public Stopwatch Timer { get { return timer; } }
    public Stopwatch WallClock { get { return stopwatch; } }
    public FlowComputing Computing { get { return computing; } }
    public MaximalFlow MaxFlow { get { return maximalFlow; } }
    public MinimalCut MinCut { get { return minimalCut; } }
    public MinimalCostFlow MinCostFlow { get { return minimalCostFlow; } }
    public RobustMinimalCostFlow RobustCostFlow { get { return robustMinimalCostFlow; } }

    /// <summary>
    /// Builds the instance from a stored model. For the optimum flow values, the optimum robustness
    /// values and the optimum times, the G-suffixed value is used when present and the plain one
    /// otherwise. The network-null flag is always false here.
    /// </summary>
    public Network(CPLEXNetwork G_cplex) :
        this(
            G_cplex.RandomLen,
            G_cplex.FlowVal,
            G_cplex.FlowValMax,
            G_cplex.ScenariosNum,
            App.NCard,
            App.PCard,
            G_cplex.VerticesNum,
            G_cplex.ArcsNum,
            G_cplex.Capacity,
            G_cplex.CapacityMin,
            G_cplex.Cost,
            G_cplex.CostMax,
            G_cplex.CostMin,
            G_cplex.CostAvg,
            G_cplex.Cost0_1,
            G_cplex.FlowOpt,
            G_cplex.FlowAbsX,
            G_cplex.FlowAbsR,
            G_cplex.FlowDevX,
            G_cplex.FlowDevR,
            G_cplex.FlowRelX,
            G_cplex.FlowRelR,
            G_cplex.FlowMax,
            G_cplex.FlowCMax,
            G_cplex.FlowCMin,
            G_cplex.FlowCAvg,
            G_cplex.FlowC0_1,
            G_cplex.SolutionOptG != null ? G_cplex.SolutionOptG : G_cplex.SolutionOpt,
            G_cplex.SolutionAbsX,
            G_cplex.SolutionAbsR,
            G_cplex.SolutionAbsOptG != null ? G_cplex.SolutionAbsOptG : G_cplex.SolutionAbsOpt,
            G_cplex.SolutionAbsCMax,
            G_cplex.SolutionAbsCMin,
            G_cplex.SolutionAbsCAvg,
            G_cplex.SolutionAbsC0_1,
            G_cplex.SolutionDevX,
            G_cplex.SolutionDevR,
            G_cplex.SolutionDevOptG != null ? G_cplex.SolutionDevOptG : G_cplex.SolutionDevOpt,
            G_cplex.SolutionDevCMax,
            G_cplex.SolutionDevCMin,
            G_cplex.SolutionDevCAvg,
            G_cplex.SolutionDevC0_1,
            G_cplex.SolutionRelX,
            G_cplex.SolutionRelR,
            G_cplex.SolutionRelOptG != null ? G_cplex.SolutionRelOptG : G_cplex.SolutionRelOpt,
            G_cplex.SolutionRelCMax,
            G_cplex.SolutionRelCMin,
            G_cplex.SolutionRelCAvg,
            G_cplex.SolutionRelC0_1,
            G_cplex.SolutionMax,
            G_cplex.SolutionCMax,
            G_cplex.SolutionCMin,
            G_cplex.SolutionCAvg,
            G_cplex.SolutionC0_1,
            false,
            G_cplex.TimeOptG != null ? G_cplex.TimeOptG : G_cplex.TimeOpt,
            G_cplex.TimeAbsX,
            G_cplex.TimeAbsR,
            G_cplex.TimeDevX,
            G_cplex.TimeDevR,
            G_cplex.TimeRelX,
            G_cplex.TimeRelR,
            G_cplex.TimeMax,
            G_cplex.TimeCMax,
            G_cplex.TimeCMin,
            G_cplex.TimeCAvg,
            G_cplex.TimeC0_1)
    {}

    /// <summary>
    /// Same as the constructor above, but the capacities, optimum flows, optimum robustness values
    /// and optimum times come from the arguments, so one instance can be rebuilt with scenario data
    /// that differs from the stored model.
    /// </summary>
    public Network(CPLEXNetwork G_cplex, int[][][] capacity, int[][][] flowOpt, int[] solutionOpt, int[] solutionAbsOpt, int[] solutionDevOpt, float[] solutionRelOpt, TimeSpan[] timeOpt) :
        this(
            G_cplex.RandomLen,
            G_cplex.FlowVal,
            G_cplex.FlowValMax,
            G_cplex.ScenariosNum,
            App.NCard,
            App.PCard,
            G_cplex.VerticesNum,
            G_cplex.ArcsNum,
            capacity,
            G_cplex.CapacityMin,
            G_cplex.Cost,
            G_cplex.CostMax,
            G_cplex.CostMin,
            G_cplex.CostAvg,
            G_cplex.Cost0_1,
            flowOpt,
            G_cplex.FlowAbsX,
            G_cplex.FlowAbsR,
            G_cplex.FlowDevX,
            G_cplex.FlowDevR,
            G_cplex.FlowRelX,
            G_cplex.FlowRelR,
            G_cplex.FlowMax,
            G_cplex.FlowCMax,
            G_cplex.FlowCMin,
            G_cplex.FlowCAvg,
            G_cplex.FlowC0_1,
            solutionOpt,
            G_cplex.SolutionAbsX,
            G_cplex.SolutionAbsR,
            solutionAbsOpt,
            G_cplex.SolutionAbsCMax,
            G_cplex.SolutionAbsCMin,
            G_cplex.SolutionAbsCAvg,
            G_cplex.SolutionAbsC0_1,
            G_cplex.SolutionDevX,
            G_cplex.SolutionDevR,
            solutionDevOpt,
            G_cplex.SolutionDevCMax,
            G_cplex.SolutionDevCMin,
            G_cplex.SolutionDevCAvg,
            G_cplex.SolutionDevC0_1,
            G_cplex.SolutionRelX,
            G_cplex.SolutionRelR,
            solutionRelOpt,
            G_cplex.SolutionRelCMax,
            G_cplex.SolutionRelCMin,
            G_cplex.SolutionRelCAvg,
            G_cplex.SolutionRelC0_1,
            G_cplex.SolutionMax,
            G_cplex.SolutionCMax,
            G_cplex.SolutionCMin,
            G_cplex.SolutionCAvg,
            G_cplex.SolutionC0_1,
            false,
            timeOpt,
            G_cplex.TimeAbsX,
            G_cplex.TimeAbsR,
            G_cplex.TimeDevX,
            G_cplex.TimeDevR,
            G_cplex.TimeRelX,
            G_cplex.TimeRelR,
            G_cplex.TimeMax,
            G_cplex.TimeCMax,
            G_cplex.TimeCMin,
            G_cplex.TimeCAvg,
            G_cplex.TimeC0_1)
    { }

    /// <summary>
    /// Main constructor. It copies the counts, the scenario data and the stored results, sizes the
    /// population counters, attaches the solver helpers and then builds the graph. The population
    /// sizes are taken from App rather than from the model.
    /// </summary>
    public Network(int R, int F, int maxF, int cardS, int cardN, int cardP, int cardV, int cardA,
        int[][][] U, int[][] UMin, int[][][] C, int[][] CMax, int[][] CMin, int[][] CAvg, int[][] C0_1, int[][][] XOpt,
        int[][] XAbsEx, float[][] XAbsRx, int[][] XDevEx, float[][] XDevRx, int[][] XRelEx, float[][] XRelRx, int[][] XMax, int[][] XCMax, int[][] XCMin, int[][] XCAvg, int[][] XC0_1,
        int[] z, int yAbsEx, float yAbsRx, int[] yAbsOpt, int yAbsCMax, int yAbsCMin, int yAbsCAvg, int yAbsC0_1, int yDevEx, float yDevRx, int[] yDevOpt, int yDevCMax, int yDevCMin, int yDevCAvg, int yDevC0_1, float yRelEx, float yRelRx, float[] yRelOpt, float yRelCMax, float yRelCMin, float yRelCAvg, float yRelC0_1, int yMax, int yCMax, int yCMin, int yCAvg, int yC0_1,
        bool uNull, TimeSpan[] tOpt, TimeSpan tAbsEx, TimeSpan tAbsRx, TimeSpan tDevEx, TimeSpan tDevRx, TimeSpan tRelEx, TimeSpan tRelRx, TimeSpan tMax, TimeSpan tCMax, TimeSpan tCMin, TimeSpan tCAvg, TimeSpan tC0_1)
    {
        this.cellWidth = R;
        this.F = F;
        this.maxF = maxF;
        this.cardS = cardS;
        // Both population sizes are raised to at least the scenario count, so every scenario can
        // contribute one individual or parent; for example cardS = 5 with cardN = 3 gives cardN =
        // 5.
        this.cardN = cardN > cardS ? cardN : cardS;
        this.cardP = cardP > cardS ? cardP : cardS;
        // Each extra reference flow present on App adds one parent slot, so up to four slots are
        // added on top of the scenario-based count; this must stay before cardMaxX is computed or
        // the per-scenario arrays come out too short.
        if (App.XCMax != null)
            this.cardP++;
        if (App.XCMin != null)
            this.cardP++;
        if (App.XCAvg != null)
            this.cardP++;
        if (App.XC0_1 != null)
            this.cardP++;
        // cardMaxX bounds the per-slot counters below, so it takes the larger of the individual
        // and parent counts after the extra parent slots are added; for example cardN = 5 and
        // cardP = 5 + 2 gives 7.
        this.cardMaxX = Max(this.cardN, this.cardP);
        this.cardX = 0; this.cardXMut = 0;
        // These counters are sized by cardMaxX, not by cardS, so indexing them by a slot number up
        // to cardMaxX - 1 stays in range.
        this.cardX_S = new int[cardMaxX]; this.cardXMut_S = new int[cardMaxX];
        this.cardV = cardV; this.cardA = cardA;
        // The capacity, cost and flow arrays are stored by reference, so later changes through the
        // accessors reach the arrays the caller passed in.
        this.upperBounds = U; this.UMin = UMin; this.costs = C; this.CMax = CMax; this.CMin = CMin; this.CAvg = CAvg; this.C0_1 = C0_1;
        this.XOpt = XOpt; this.XAbsEx = XAbsEx; this.AbsoluteRelaxedFlows = XAbsRx; this.XDevEx = XDevEx; this.DeviationRelaxedFlows = XDevRx; this.RelativeExactedFlows = XRelEx; this.RelativeRelaxedFlows = XRelRx; this.XMax = XMax;
        this.XCMax = XCMax; this.XCMin = XCMin; this.AverageCostFlows = XCAvg; this.ZeroOneCostFlows = XC0_1;
        this.z = z; this.yAbsEx = yAbsEx; this.absoluteRelaxedSolution = yAbsRx; this.yAbsOpt = yAbsOpt;
        this.yAbsCMax = yAbsCMax; this.yAbsCMin = yAbsCMin; this.yAbsCAvg = yAbsCAvg; this.yAbsC0_1 = yAbsC0_1;
        this.yDevEx = yDevEx; this.deviationRelaxedSolution = yDevRx; this.yDevOpt = yDevOpt;
        this.yDevCMax = yDevCMax; this.yDevCMin = yDevCMin; this.yDevCAvg = yDevCAvg; this.yDevC0_1 = yDevC0_1;
        this.relativeExactedSolution = yRelEx; this.relativeRelaxedSolution = yRelRx; this.yRelOpt = yRelOpt;
        this.yRelCMax = yRelCMax; this.yRelCMin = yRelCMin; this.relativeAverageCostSolution = yRelCAvg; this.relativeZeroOneCostSolution = yRelC0_1;
        this.yMax = yMax; this.yCMax = yCMax; this.yCMin = yCMin; this.AverageCostValue = yCAvg; this.ZeroOneCostValue = yC0_1;
        this.uNull = uNull; this.tOpt = tOpt;
        this.tAbsEx = tAbsEx; this.tAbsRx = tAbsRx; this.tDevEx = tDevEx; this.deviationRelaxedTime = tDevRx; this.relativeExactTime = tRelEx; this.relativeRelaxedTime = tRelRx; this.tMax = tMax; this.tCMax = tCMax; this.tCMin = tCMin; this.AverageCostElapsed = tCAvg; this.ZeroOneCostElapsed = tC0_1;

        // The solver helpers receive this instance before the vertices, arcs and matrices exist,
        // so their constructors must not read the graph structures.
        this.computing = new FlowComputing(this);
        this.maximalFlow = new MaximalFlow(this);
        this.minimalCut = new MinimalCut(this);
        this.minimalCostFlow = new MinimalCostFlow(this);
        this.robustMinimalCostFlow = new RobustMinimalCostFlow(this);
        // The order matters: arcs are added against the vertex array, and the backward, distance,
        // predecessor and incidence matrices are built from the arcs, so each step relies on the
        // one before.
        SetVertices();
        SetArcs();
        SetBackwardAndDistanceAndPredecessorMatrix();
        SetIncidenceMatrix();
    }

    /// <summary>
    /// Finds the first vertex index that is labelled and not updated.
    /// </summary>
    /// <param name="iOut"> Output parameter with the index of the first vertex index that is labelled and not updated</param>
    public bool FindVertexIndexLabelledNotUpdated(out int iOut)
    {
        // Array.FindIndex returns -1 when nothing matches, and the bool result mirrors that.
        iOut = Array.FindIndex(vertices, v => v.IsLabeled && !v.IsUpdated);
        return iOut >= 0;
    }

    /// <summary>
    /// Finds the first vertex index that is labelled by iden minimum and not updated.
    /// </summary>
    /// <param name="iOut"> Output parameter with the index of the first vertex index that is labelled by iden minimum and not updated</param>
    public bool FindVertexIndexLabelledFirstNotUpdated(out int iOut)
    {
        // Ties on iden keep the first vertex met, because the comparison is strict; vertices whose
        // iden has no value are never chosen.
        int iTemp = -1, idenTemp = int.MaxValue;
        // iTemp takes v.Index rather than the loop position, so the result depends on each vertex
        // holding its own array position, as SetVertices arranges.
        Array.ForEach(vertices, v => { if (v.IsLabeled && v.Label.iden.HasValue && v.Label.iden < idenTemp && !v.IsUpdated) { iTemp = v.Index; idenTemp = v.Label.iden.Value; } });
        iOut = iTemp;
        return iOut >= 0;
    }

    /// <summary>
    /// Finds the first vertex index that is not removed with distance minimum.
    /// </summary>
    /// <param name="iOut"> Output parameter with the index of the first vertex index that is not removed with distance minimum</param>
    public bool FindVertexIndexNotRemovedWithDistanceMinimal(out int iOut)
    {
        // A vertex whose dist equals int.MaxValue can never be picked, so when all remaining
        // distances are int.MaxValue the method returns false with -1.
        int iTemp = -1, distTemp = int.MaxValue;
        Array.ForEach(vertices, v => { if (!v.rem && v.Label.dist < distTemp) { iTemp = v.Index; distTemp = v.Label.dist; } });
        iOut = iTemp;
        return iOut >= 0;
    }

    /// <summary>
    /// Finds the first vertex index with distance not temporary.
    /// </summary>
    /// <param name="iOut"> Output parameter with the index of the first vertex index with distance not temporary</param>
    public bool FindVertexIndexWithDistanceNotTemporary(out int iOut)
    {
        // This matches the first vertex whose permanent and temporary distances differ.
        iOut = Array.FindIndex(vertices, v => v.Label.dist != v.Label.temp);
        return iOut >= 0;
    }

    /// <summary>
    /// Finds the set of labelled vertices.
    /// </summary>
    /// <param name="VOut"> Output parameter with the index of the set of labelled vertices</param>
    public bool FindVerticesLabelled(out Vertex[] VOut)
    {
        // FindAll returns an empty array rather than null when nothing matches, so VOut is always
        // safe to read even when the result is false.
        VOut = Array.FindAll(vertices, v => v.IsLabeled);
        return VOut.Length > 0;
    }

    /// <summary>
    /// Finds the set of not labelled vertices.
    /// </summary>
    /// <param name="VOut"> Output parameter with the index of the set of not labelled vertices</param>
    public bool FindVerticesNotLabelled(out Vertex[] VOut)
    {
        VOut = Array.FindAll(vertices, v => !v.IsLabeled);
        return VOut.Length > 0;
    }

    /// <summary>
    /// Finds the index of arc v to w.
    /// </summary>
    /// <param name="i"> Index of vertex v</param>
    /// <param name="j"> Index of vertex w</param>
    /// <param name="kOut"> Output parameter with the index of the corresponding arc to w from v</param>
    public bool FindArcIndex(int i, int j, out int kOut)
    {
        // A null matrix cell means no arc from i to j, which is reported as -1; the indices must
        // lie within the vertex count, or the matrix access throws.
        kOut = arcMatrix[i, j] != null ? arcMatrix[i, j].Index : -1;
        return kOut >= 0;
    }

    /// <summary>
    /// Finds j adjacency of vertex i
    /// </summary>
    /// <param name="i"> Index of vertex i</param>
    /// <param name="j"> Index of vertex j</param>
    private bool ExistsAdjacentVertex(int i, int j)
    {
        // This compares by vertex index rather than by reference.
        return Array.Exists(vertices[i].AdjacentVertices, v => v.Index == j);
    }

    /// <summary>
    /// Resizes the array of vertices.
    /// </summary>
    /// <param name="j"> Index of vertex j</param>
    /// <param name="l"> Length of the array</param>
    /// <param name="v"> Value of the vertex j to be inserted in array V_i</param>
    /// <param name="V_i"> Input/Output parameter with the array to be resized</param>
    public void ResizeVertices(int j, int l, int v, ref int[] V_i)
    {
        // The array is grown to l + 1 elements; j must be below l + 1, or the write throws. Any
        // space between the old length and j is left at zero.
        Array.Resize(ref V_i, l + 1);
        V_i[j] = v;
    }

    /// <summary>
    /// Resizes the method that increase the vertices array by 1, i.e., the array of adjacent vertices.
    /// </summary>
    /// <param name="i"> Index of vertex v</param>
    /// <param name="j"> Index of vertex w</param>
    private void ResizeAdjacentVertices(int i, int j)
    {
        // This check keeps each neighbour listed only once, even when several arcs join the same
        // pair of vertices.
        if (ExistsAdjacentVertex(i, j)) return;
        int l = vertices[i].AdjacentVertices.Length;
        // Each call grows the array by one element, so adding all neighbours costs a copy on every
        // insertion.
        Array.Resize(ref vertices[i].AdjacentVertices, l + 1);
        vertices[i].AdjacentVertices[l] = vertices[j];
    }

    /// <summary>
    /// Resizes the method that increase the arcs array by 1, i.e., the array of arcs.
    /// </summary>
    /// <param name="a"> Arc a</param>
    /// <param name="A"> Input/Output parameter with the array of arcs</param>
    private void ResizeArcs(Arc a, ref Arc[] A)
    {
        int l = A.Length;
        Array.Resize(ref A, l + 1);
        // The matrix cell and the new last slot of the list are set to the same Arc object. A
        // second arc with the same tail and head overwrites the matrix cell, while both arcs stay
        // in the list.
        arcMatrix[a.TailNode, a.HeadNode] = A[l] = a;
    }

    /// <summary>
    /// Resizes the method that increase the ouput arcs array by 1.
    /// </summary>
    /// <param name="i"> Index of vertex v</param>
    /// <param name="kOut"> Ouput parameter with the index of the arc to be added to the array</param>
    private void ResizeOutputArcs(int i, int kOut)
    {
        // arcs[kOut] is read from the field, so the arc must already have been added to arcs
        // before it is listed here.
        int l = vertices[i].a_out.Length;
        Array.Resize(ref vertices[i].a_out, l + 1);
        vertices[i].a_out[l] = arcs[kOut];
    }

    /// <summary>
    /// Resizes the method that increase the input arcs array by 1.
    /// </summary>
    /// <param name="j"> Index of vertex w</param>
    /// <param name="kIn"> Input parameter with the index of the arc to be added to the array</param>
    private void ResizeInputArcs(int j, int kIn)
    {
        // As with output arcs, arcs[kIn] must already exist when this runs.
        int l = vertices[j].InArcs.Length;
        Array.Resize(ref vertices[j].InArcs, l + 1);
        vertices[j].InArcs[l] = arcs[kIn];
    }

    /// <summary>
    /// Sets the vertices
    /// </summary>
    private void SetVertices()
    {
        // Any earlier vertex array is replaced, so references to old Vertex objects held elsewhere
        // stop tracking the network.
        vertices = new Vertex[cardV];
        for (int i = 0; i < cardV; i++)
        {
            // Each vertex gets its array position as its index, which the index-based searches
            // above rely on; cardV is passed so the vertex can size data that covers all vertices.
            var v = new Vertex(i, cardV);
            vertices[i] = v;
        }
    }
}
