using System;

public partial class Network : ICloneable<Network>, ICloneable {

#region Class: Arc

  /// <summary>
  /// One directed arc from TailNode to HeadNode. It holds costs, optional capacities and optimal
  /// flows for each scenario, plus one working flow field for each FlowVariant.
  /// </summary>
  public class Arc : ICloneable<Arc>, ICloneable, IComparable<Arc> {

    // Primal/Dual Index
    public int TailNode;         // Row: Vertex Index; Column: Arc Index
    public int TailLabel1;       // (Row: Level: Previous Index; Column: Re-Index: Right Shift)
    public int TailLabel2;       // (Row: BackTracking: Previous Index; Column: Re-Index: Left Shift)
    public int HeadNode;         // Row: Arc Index; Column: Vertex Index
    public int HeadLabel1;       // (Row: Level: Later Index; Column: Re-Index: Re-Position)
    public int HeadLabel2;       // (Row: BackTracking: Later Index; Column: Re-Index: Swap)
    public int Index;            // Loop Counter Index
    public int IndexLabel;       // (BackTracking: Layer)

    // Data Array: Capacity
    public int[] UpperBounds;    // Arc Capacity             (Array Index:  Scenario Array, Row Index: Reference Index,        Column Index:  Arc Index)
    public int uMin;      // Minimum Arc Capacity     (Array Index:  "u", Row Index: Reference Index,        Column Index:  Arc Index)

    // Data Array: Cost
    public int[] Costs;     // Arc Cost                 (Array Index:  Scenario Array, Row Index: Reference Index,        Column Index:  Arc Index)
    public int[] cNeg;    // Arc Cost (Negative)      (Array Index:  Scenario Array, Row Index: Reference Index,        Column Index:  Arc Index)
    public int cMax;      // Arc Cost (Maximal)       (Array Index:  "c", Row Index: Reference Index,        Column Index:  Arc Index)
    public int cMin;      // Arc Cost (Minimal)       (Array Index:  "c", Row Index: Reference Index,        Column Index:  Arc Index)
    public int cAvg;     // Arc Cost (Average)       (Array Index:  "c", Row Index: Reference Index,        Column Index:  Arc Index)
    public int c0_1;     // Arc Cost (Zero One)      (Array Index:  "c", Row Index: Reference Index,        Column Index:  Arc Index)

    // Data Array: Flow
    public int Flow;                     // Arc Flow                 (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public float FloatFlow;              // Arc Flow (Float)         (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int IntegerFlow;              // Arc Flow (Integer)       (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int xInit;     // Arc Flow (Initial)       (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int[] xOpt;    // Arc Flow (Optimal)       (Array Index:  Scenario Array,  Row Index:        Vertex Index,    Column Index: Arc Index)
    public int xAbsEx;    // Arc Flow (Absolute, Exacted)
    public float AbsoluteRelaxedFlow;    // Arc Flow (Absolute, Relaxed)
    public int xDevEx;    // Arc Flow (Deviation, Exacted)
    public float DeviationRelaxedFlow;   // Arc Flow (Deviation, Relaxed)
    public int RelativeExactedFlow;      // Arc Flow (Relative, Exacted)
    public float RelativeRelaxedFlow;    // Arc Flow (Relative, Relaxed)
    public int xMax;      // Arc Flow (Maximal)       (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int xCMax;     // Arc Flow (Maximal Cost)  (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int xCMin;     // Arc Flow (Minimal Cost)  (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int AverageCostFlow;          // Arc Flow (Average Cost)  (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int ZeroOneCostFlow;          // Arc Flow (Zero One Cost) (Row Index:    Vertex Index,    Column Index:     Arc Index)
    public int[] xTemp;   // Arc Flow (Temporary)     (Array Index:  Variant Array,   Row Index:        Vertex Index,    Column Index: Arc Index)
    public int[] TemporaryMutatingFlow;  // Arc Flow (Mut/Temp)      (Array Index:  Variant Array,   Row Index:        Vertex Index,    Column Index: Arc Index)
    public int[][] xUnit; // Arc Flow (Unitary)       (Array Index:  Variant Array,   Row Index:        Vertex Index,    Column Index: Arc Index)
    public int CrossingFlow;             // Arc Flow (Crossing)
    public int MutatingFlow;             // Arc Flow (Mutating)
    public int xTest;     // Arc Flow (Testing)
    public int AugmentingFlow;           // Arc Flow (Augmenting)
    public int xCRed;     // Arc Flow (Cost Reducing)
    public int PerturbingFlow;           // Arc Flow (Perturbing)
    public int xComp;     // Arc Flow (Composing)
    public int[] DecomposingFlow;        // Arc Flow (Decomposing)   (Array Index:  Subtraction Array, Row Index: Variant Array II, Column Index: Variant Array I)
    public int xSum;      // Arc Flow (Summing)
    public float xDiv;    // Arc Flow (Dividing)      (Array Index:  x-Terminal,      Row Index:        s-Terminal,      Column Index: t-Terminal)
    public int xRnd;      // Arc Flow (Rounding)

    /// <summary>
    /// When set, the arc counts as deleted but stays in place. The constructor always starts it as
    /// false.
    /// </summary>
    public bool del;      // Deleted Directive

    /// <summary>
    /// The copy shares every array (UpperBounds, Costs, cNeg, xOpt, xTemp,
    /// TemporaryMutatingFlow, xUnit, DecomposingFlow) with the source. Writing an element through
    /// either arc changes both, and only the scalar fields are independent.
    /// </summary>
    public Arc(Arc a) {

      TailNode    = a.TailNode;
      TailLabel1  = a.TailLabel1;
      TailLabel2  = a.TailLabel2;

      HeadNode    = a.HeadNode;
      HeadLabel1  = a.HeadLabel1;
      HeadLabel2  = a.HeadLabel2;

      Index       = a.Index;
      IndexLabel  = a.IndexLabel;

      UpperBounds = a.UpperBounds;
      uMin    = a.uMin;

      Costs  = a.Costs;
      cNeg    = a.cNeg;

      cMax    = a.cMax;
      cMin    = a.cMin;
      cAvg = a.cAvg;
      c0_1 = a.c0_1;

      Flow                  = a.Flow;
      FloatFlow             = a.FloatFlow;
      IntegerFlow           = a.IntegerFlow;
      xInit   = a.xInit;
      xOpt    = a.xOpt;
      xAbsEx  = a.xAbsEx;
      AbsoluteRelaxedFlow   = a.AbsoluteRelaxedFlow;
      xDevEx  = a.xDevEx;
      DeviationRelaxedFlow  = a.DeviationRelaxedFlow;
      RelativeExactedFlow   = a.RelativeExactedFlow;
      RelativeRelaxedFlow   = a.RelativeRelaxedFlow;
      xMax    = a.xMax;
      xCMax   = a.xCMax;
      xCMin   = a.xCMin;
      AverageCostFlow       = a.AverageCostFlow;
      ZeroOneCostFlow       = a.ZeroOneCostFlow;
      xTemp   = a.xTemp;
      TemporaryMutatingFlow = a.TemporaryMutatingFlow;
      xUnit   = a.xUnit;
      CrossingFlow          = a.CrossingFlow;
      MutatingFlow          = a.MutatingFlow;
      xTest   = a.xTest;
      AugmentingFlow        = a.AugmentingFlow;
      xCRed   = a.xCRed;
      PerturbingFlow        = a.PerturbingFlow;
      xComp   = a.xComp;
      DecomposingFlow       = a.DecomposingFlow;
      xSum    = a.xSum;
      xDiv    = a.xDiv;
      xRnd    = a.xRnd;

      del     = a.del;

    }
    public Arc(int i, int j, int k, ref int[][][] U, int uMin, ref int[][][] C, ref int[][] CMax, ref int[][] CMin, ref int[][] CAvg, ref int[][] C0_1, ref int[][][] XOpt, ref int[][] XAbsEx, ref float[][] XAbsRx, ref int[][] XDevEx, ref float[][] XDevRx, ref int[][] XRelEx, ref float[][] XRelRx, ref int[][] XMax, ref int[][] XCMax, ref int[][] XCMin, ref int[][] XCAvg, ref int[][] XC0_1, int cardS, int cardMaxX, int F) {

      this.TailNode    = i;
      // A value of -1 means the label is not set yet. The tail and head labels and IndexLabel all
      // start at -1 until a labelling pass fills them.
      this.TailLabel1  = -1;
      this.TailLabel2  = -1;

      this.HeadNode    = j;
      this.HeadLabel1  = -1;
      this.HeadLabel2  = -1;

      this.Index       = k;
      this.IndexLabel  = -1;

      // A null U leaves the arc without capacities per scenario, while the cost and optimal flow
      // arrays are always allocated with cardS slots.
      this.UpperBounds = U == null ? null : new int[cardS];
      this.uMin     = uMin;

      this.Costs  = new int[cardS];
      this.cNeg     = new int[cardS];

      // Each aggregate cost is read from a matrix indexed by tail and head. A null matrix leaves
      // the value at 0 instead of failing.
      this.cMax     = CMax   == null ? 0 : CMax[i][j];
      this.cMin     = CMin   == null ? 0 : CMin[i][j];
      this.cAvg = CAvg == null ? 0 : CAvg[i][j];
      this.c0_1 = C0_1 == null ? 0 : C0_1[i][j];

      this.Flow                 = 0;
      this.FloatFlow            = 0;
      this.IntegerFlow          = 0;
      this.xInit    = 0;
      this.xOpt     = new int[cardS];
      // Flows for the robust criteria and the extreme costs are copied from their matrices when
      // given, and otherwise start at 0.
      this.xAbsEx   = XAbsEx  == null ? 0 : XAbsEx[i][j];
      this.AbsoluteRelaxedFlow  = XAbsRx  == null ? 0 : XAbsRx[i][j];
      this.xDevEx   = XDevEx  == null ? 0 : XDevEx[i][j];
      this.DeviationRelaxedFlow = XDevRx  == null ? 0 : XDevRx[i][j];
      this.RelativeExactedFlow  = XRelEx  == null ? 0 : XRelEx[i][j];
      this.RelativeRelaxedFlow  = XRelRx  == null ? 0 : XRelRx[i][j];
      this.xMax     = XMax    == null ? 0 : XMax[i][j];
      this.xCMax    = XCMax   == null ? 0 : XCMax[i][j];
      this.xCMin    = XCMin   == null ? 0 : XCMin[i][j];
      this.AverageCostFlow      = XCAvg   == null ? 0 : XCAvg[i][j];
      this.ZeroOneCostFlow      = XC0_1   == null ? 0 : XC0_1[i][j];
      // cardMaxX sets how many flow variants each arc can hold at once. Every variant gets its own
      // temporary, mutating-temporary and unitary slot.
      this.xTemp    = new int[cardMaxX];
      this.TemporaryMutatingFlow = new int[cardMaxX];
      this.xUnit    = new int[cardMaxX][];
      this.CrossingFlow         = 0;
      this.MutatingFlow         = 0;
      this.xTest    = 0;
      this.AugmentingFlow       = 0;
      this.xCRed    = 0;
      this.PerturbingFlow       = 0;
      this.xComp    = 0;
      this.DecomposingFlow      = new int[F];
      this.xSum     = 0;
      this.xDiv     = 0;
      this.xRnd     = 0;

      this.del      = false;

      // Each scenario's data is read as a matrix indexed by tail then head, so U, C and XOpt need
      // at least cardS entries, each covering both i and j. C has no null check here, so it must
      // always be supplied.
      for (int s = 0; s < cardS; s++) { // Variant Index: Scenario Index

        // UpperBounds stays null when U is null. Any reader of capacities per scenario must allow
        // for that case.
        if (U != null) this.UpperBounds[s] = U[s][i][j];

        this.Costs[s] = C[s][i][j];
        // The negated cost is stored per scenario, so a search for the costliest arc can reuse
        // minimising code. A cost of int.MinValue cannot be negated and wraps back to itself.
        this.cNeg[s] = -C[s][i][j];

        this.xOpt[s] = XOpt == null ? 0 : XOpt[s][i][j];

      }

      for (int e = 0; e < cardMaxX; e++) { // Variant Index: s0, s1, s2, ... Max(s0, s1, s2, ...)

        this.xTemp[e] = 0;
        this.TemporaryMutatingFlow[e] = 0;
        // Each variant gets an inner array of length F, the same length as DecomposingFlow. For
        // example, cardMaxX = 3 and F = 4 give three arrays of four zeros.
        this.xUnit[e] = new int[F];

        // New int arrays are already zero, so this loop only makes the starting state explicit.
        for (int f = 0; f < F; f++) this.xUnit[e][f] = 0;

      }

    }

    // Get

    public int GetCost(int s) {

      // Zero and positive values of s index the scenario cost arrays directly. Only negative
      // values can reach the App selectors below. A selector that held a value of zero or more
      // would never be matched here. If nothing matches, the cost is 0.
      if      (s >= 0                         ) return this.Costs[s];
      else if (App.XCMax.HasValue && s == App.XCMax.Value) return this.cMax;
      else if (App.XCMin.HasValue && s == App.XCMin.Value) return this.cMin;
      else if (App.XCAvg.HasValue && s == App.XCAvg.Value) return this.cAvg;
      else if (App.XC0_1.HasValue && s == App.XC0_1.Value) return this.c0_1;
      else return 0;

    }

    // Explicit interface implementation
    object ICloneable.Clone() {
      // MemberwiseClone shares the same arrays as this arc, just like the copy constructor used by
      // Clone().
      return MemberwiseClone();
    }

    // User interface implementation
    public Arc Clone() {
      // This goes through the copy constructor, so the arrays stay shared with the source arc.
      return new Arc(this);
    }
  
    // IComparable
    public int CompareTo(Arc a) { return this.Index.CompareTo(a.Index); }

  }

  #endregion

  #region Enumeration Constants

  /// <summary>
  /// One entry for each flow field kept on Arc, listed in the same order as the fields are
  /// declared.
  /// </summary>
  public enum FlowVariant {

    Default,
    Float,
    Integer,
    Initial,
    Optimal,
    AbsoluteExacted,
    AbsoluteRelaxed,
    DeviationExacted,
    DeviationRelaxed,
    RelativeExacted,
    RelativeRelaxed,
    Maximal,
    MaximalCost,
    MinimalCost,
    AverageCost,
    ZeroOneCost,
    Temporary,
    TemporaryMutating,
    Unitary,
    Crossing,
    Mutating,
    Testing,
    Augmenting,
    CostReducing,
    Perturbing,
    Composing,
    Decomposing,
    Summing,
    Dividing,
    Rounding, };

  public enum FlowComposingVariant {

    SingleFlow,
    SingleBlockFlow,
    DoubleBlockFlow, };

  /// <summary>
  /// These name the ways a relaxed float flow can be turned into an integer.
  /// </summary>
  public enum FlowRoundingVariant {

    Round,
    Ceiling,
    Floor,
    Truncate };

  /// <summary>
  /// These name the robustness criteria that match the absolute, deviation and relative flow fields
  /// on Arc.
  /// </summary>
  public enum RobustVariant { // Scenario Consideration

    Absolute,
    Deviation,
    Relative };

  public enum MethodName {

    GetCPLEXNetworkFlow,
    GetNetworkFlow,
    SetFlow,
    SetMaximalFlow,
    SetMinimalCut,
    SetMinimalCostFlow,
    SetMinimalCostMaximalFlow,
    SetRobustMinimalCostFlow,
    SetRobustMinimalCostMaximalFlow,
    SetRelaxedRoundingRobustMinimalCostFlow };

  public enum HeuristicVariant {

    LS1,
    LS2,
    LS3,
    LS4,
    EC1,
    EC2,
    EC3,
    EC4,
    EC5,
    EC6,
    EC7,
    EC8,
    EC9 };

  /// <summary>
  /// A pair of layer and vertex positions, where i picks the layer and j the vertex within it.
  /// </summary>
  public struct FlowIndex {

    public int i;  // Layer Index
    public int j;  // Vertex/Space Index

  }

  #endregion
}
