/*
 * Builds and resets the network's structures, chooses the solver variants, scores flows by their
 * worst-case cost over cost scenarios, and zeroes flow fields. SetArcs turns the lower-capacity
 * matrix UMin into arcs and fills each vertex's adjacency and in/out arc lists. SetIncidenceMatrix
 * then reads arcs up to cardA, so the arcs must exist first. GetRobustCost takes, for one flow,
 * the largest scenario cost after GetSolution adjusts it. SetRobustCost stores that result in the
 * fields for each flow variant. VerifyRobustCost compares it with the values already stored in
 * yProdMax.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public partial class Network : ICloneable<Network>, System.ICloneable
{
    /// <summary>
    /// Puts every vertex back in its unreached state before a new labeling pass. Distance and
    /// temporary distance go to int.MaxValue, the predecessor to -1, and all flags to false. Both
    /// residual arc lists become empty arrays, so residual arcs from an earlier pass are dropped.
    /// </summary>
    public void ResetVertices()
    {
        for (int i = 0; i < cardV; i++)
        {
            vertices[i].Label = new VertexLabel { iden = null, back = false, pred = -1, sign = '\0', dist = int.MaxValue, temp = int.MaxValue };
            vertices[i].IsLabeled = false;
            vertices[i].IsUpdated = false;
            vertices[i].rem = false;
            vertices[i].del = false;
            vertices[i].a_x_out = new ResidualNetwork.ResidualArc[0];
            vertices[i].ResidualInArcs = new ResidualNetwork.ResidualArc[0];
        }
    }

    /// <summary>
    /// Scans UMin row by row and creates one arc i→j for each positive entry, with that entry as
    /// its lower capacity. Indices are handed out in row-major order: if UMin[0][2]=4 and
    /// UMin[1][0]=3 are the only positive entries, arc 0 is 0→2 and arc 1 is 1→0. Zero or negative
    /// entries make no arc. Each new arc records both ends as neighbours of each other, adds its
    /// index to the tail's output list and adds it to the head's input list.
    /// </summary>
    private void SetArcs()
    {
        Int32 idx = 0;
        Int32 low = 0;
        arcs = new Arc[0];
        arcMatrix = new Arc[cardV, cardV];

        for (Int32 i = 0; i < cardV; i++)
        {
            for (Int32 j = 0; j < cardV; j++)
            {
                // The assignment inside the test keeps the UMin value in low, so the Arc
                // constructor receives it as the arc's minimal capacity.
                if ((low = UMin[i][j]) > 0)
                {
                    Arc arc = new Arc(i, j, idx++, ref upperBounds, low, ref costs, ref CMax, ref CMin, ref CAvg, ref C0_1, ref XOpt, ref XAbsEx, ref AbsoluteRelaxedFlows, ref XDevEx, ref DeviationRelaxedFlows, ref RelativeExactedFlows, ref RelativeRelaxedFlows, ref XMax, ref XCMax, ref XCMin, ref AverageCostFlows, ref ZeroOneCostFlows, cardS, cardMaxX, F);
                    ResizeArcs(arc, ref arcs);
                    ResizeAdjacentVertices(arc.TailNode, arc.HeadNode);
                    ResizeAdjacentVertices(arc.HeadNode, arc.TailNode);
                    ResizeOutputArcs(arc.TailNode, arc.Index);
                    ResizeInputArcs(arc.HeadNode, arc.Index);
                }
            }
        }
    }

    /// <summary>
    /// Prepares the all-pairs matrices for shortest-path work. Each distance from a vertex to
    /// itself (same Index) starts at 0, and every other distance starts at Int32.MaxValue to mean
    /// no path found yet. Predecessors start at 0 and backward flags at false.
    /// </summary>
    private void SetBackwardAndDistanceAndPredecessorMatrix()
    {
        backward = new Boolean[cardV, cardV];
        distances = new Int32[cardV, cardV];
        predecessors = new Int32[cardV, cardV];
        for (int i = 0; i < cardV; i++)
        {
            for (int j = 0; j < cardV; j++)
            {
                backward[i, j] = false;
                distances[i, j] = vertices[i].Index == vertices[j].Index ? 0 : Int32.MaxValue;
                predecessors[i, j] = 0;
            }
        }
    }

    /// <summary>
    /// Fills the vertex-by-arc incidence matrix: +1 where the vertex is the arc's tail, -1 where it
    /// is the head, 0 elsewhere. The tail test comes first, so an arc whose tail and head are the
    /// same vertex gets +1.
    /// </summary>
    private void SetIncidenceMatrix()
    {
        incidence = new SByte[cardV, cardA];
        for (int v = 0; v < cardV; v++)
        {
            for (int a = 0; a < cardA; a++)
            {
                if (vertices[v].Index == arcs[a].TailNode) incidence[v, a] = 1;
                else if (vertices[v].Index == arcs[a].HeadNode) incidence[v, a] = -1;
                else incidence[v, a] = 0;
            }
        }
    }

    /// <summary>
    /// Looks up the robust variant by the first letter of the solution variant's name. All solution
    /// variants with the same first letter therefore map to the same robust variant;
    /// AbsoluteOptimal and AbsoluteMaximalCost both give "A".
    /// </summary>
    public static void SetRobustVariant(SolutionVariant yVar)
    {
        rVar = App.GetEnumValue<RobustVariant>(yVar.ToString().Substring(0, 1));
    }

    /// <summary>
    /// Maps each local-search initialization type to one of LS1–LS4. A value not listed leaves hVar
    /// as it was.
    /// </summary>
    public static void SetHeuristicVariant(RobustMinimalCostFlow.LocalSearchInitializationType lsInitType)
    {
        switch (lsInitType)
        {
            case RobustMinimalCostFlow.LocalSearchInitializationType.Random: hVar = HeuristicVariant.LS1; break;
            case RobustMinimalCostFlow.LocalSearchInitializationType.Single: hVar = HeuristicVariant.LS2; break;
            case RobustMinimalCostFlow.LocalSearchInitializationType.Multiple: hVar = HeuristicVariant.LS3; break;
            case RobustMinimalCostFlow.LocalSearchInitializationType.FlowCentering: hVar = HeuristicVariant.LS4; break;
        }
    }

    /// <summary>
    /// Picks one of nine evolutionary variants from a 3×3 grid. The crossing operation chooses the
    /// block of three (FlowHarmonizing EC1–3, FlowComposing EC4–6, FlowCentering EC7–9), and the
    /// mutating operation chooses the place inside that block. For example, FlowComposing with
    /// CostReducing gives EC5. A combination outside the grid leaves hVar unchanged.
    /// </summary>
    public static void SetHeuristicVariant(RobustMinimalCostFlow.FlowCrossingOperationType xCroOperType, RobustMinimalCostFlow.FlowMutatingOperationType xMutOperType)
    {
        switch (xCroOperType)
        {
            case RobustMinimalCostFlow.FlowCrossingOperationType.FlowHarmonizing:
                switch (xMutOperType)
                {
                    case RobustMinimalCostFlow.FlowMutatingOperationType.LocalSearch: hVar = HeuristicVariant.EC1; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.CostReducing: hVar = HeuristicVariant.EC2; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.FlowPerturbing: hVar = HeuristicVariant.EC3; break;
                }
                break;
            case RobustMinimalCostFlow.FlowCrossingOperationType.FlowComposing:
                switch (xMutOperType)
                {
                    case RobustMinimalCostFlow.FlowMutatingOperationType.LocalSearch: hVar = HeuristicVariant.EC4; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.CostReducing: hVar = HeuristicVariant.EC5; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.FlowPerturbing: hVar = HeuristicVariant.EC6; break;
                }
                break;
            case RobustMinimalCostFlow.FlowCrossingOperationType.FlowCentering:
                switch (xMutOperType)
                {
                    case RobustMinimalCostFlow.FlowMutatingOperationType.LocalSearch: hVar = HeuristicVariant.EC7; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.CostReducing: hVar = HeuristicVariant.EC8; break;
                    case RobustMinimalCostFlow.FlowMutatingOperationType.FlowPerturbing: hVar = HeuristicVariant.EC9; break;
                }
                break;
        }
    }

    /// <summary>
    /// Only the Optimal variant can use the per-index upper bound, and only when UpperBounds exists
    /// and xInd.i is non-negative. Every other case returns the arc's minimal capacity uMin.
    /// </summary>
    public Int32 GetCapacity(FlowVariant xVar, FlowIndex xInd, Arc a)
    {
        switch (xVar)
        {
            default: return a.uMin;
            case FlowVariant.Optimal: return a.UpperBounds != null && xInd.i >= 0 ? a.UpperBounds[xInd.i] : a.uMin;
        }
    }

    public Int32 GetMinimalCapacity(Arc a)
    {
        return a.uMin;
    }

    /// <summary>
    /// Checks the Temporary flows by default.
    /// </summary>
    public Boolean VerifyRobustCost(SolutionVariant yVar) { return VerifyRobustCost(FlowVariant.Temporary, yVar); }
    /// <summary>
    /// Checks each of the cardX candidate flows: its recomputed robust cost must equal the value
    /// stored at the same index in yProdMax. It returns false if nothing is stored or on the first
    /// mismatch, and true when cardX is 0. The comparison uses dynamic, so an int and a float with
    /// the same value count as equal.
    /// </summary>
    public Boolean VerifyRobustCost(FlowVariant xVarTemp, SolutionVariant yVar)
    {
        if (yProdMax == null) return false;
        for (int s = 0; s < cardX; s++)
        {
            FlowIndex xInd = new FlowIndex { i = s, j = -1 };
            dynamic yProd = GetRobustCost(xVarTemp, xInd, yVar);
            dynamic yMax = yProdMax[s];
            if (yProd != yMax) return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the worst adjusted cost of one flow across all cardS scenarios. The relative
    /// approximated variant starts the maximum at Single.MinValue, since its values are not whole
    /// numbers. With cardS = 0, the starting minimum itself is returned.
    /// </summary>
    private dynamic GetRobustCost(FlowVariant xVar, FlowIndex xInd, SolutionVariant yVar)
    {
        dynamic yMax = yVar == SolutionVariant.RelativeApproximated ? Single.MinValue : Int32.MinValue;
        dynamic yProd = 0;
        for (int h = 0; h < cardS; h++)
        {
            // Sums cost times flow over all arcs for scenario h. For example, arcs with
            // costs 3 and 5 carrying flows 2 and 1 give 3*2 + 5*1 = 11 before the variant
            // adjustment.
            foreach (Arc a in arcs) yProd += (a.Costs[h] * GetFlow(xVar, xInd, a));
            // GetSolution turns the raw scenario cost into the absolute, deviation or relative
            // value, using that scenario's optimal value z.
            yProd = GetSolution(yVar, yProd, z[h]);
            // Using >= means a tie also updates the maximum. For example, scenario values 11 and 9
            // give 11.
            if (yProd >= yMax) yMax = yProd;
            // The sum is reset so the next scenario does not add onto this one's cost.
            yProd = 0;
        }
        return yMax;
    }

    /// <summary>
    /// Stores the absolute, deviation and relative robust costs of the flow given by xVar. The
    /// Optimal case keeps one value per scenario index s in arrays of length cardS, which are
    /// created the first time they are needed. Each cost-based variant overwrites a single field.
    /// Any other variant stores nothing.
    /// </summary>
    private void SetRobustCost(FlowVariant xVar, FlowIndex xInd, Int32 s)
    {
        switch (xVar)
        {
            default: break;
            case FlowVariant.Optimal:
                if (yAbsOpt == null) yAbsOpt = new Int32[cardS];
                if (yDevOpt == null) yDevOpt = new Int32[cardS];
                if (yRelOpt == null) yRelOpt = new Single[cardS];
                yAbsOpt[s] = GetRobustCost(xVar, xInd, SolutionVariant.AbsoluteOptimal);
                yDevOpt[s] = GetRobustCost(xVar, xInd, SolutionVariant.DeviationOptimal);
                yRelOpt[s] = GetRobustCost(xVar, xInd, SolutionVariant.RelativeOptimal);
                break;
            case FlowVariant.MaximalCost:
                yAbsCMax = GetRobustCost(xVar, xInd, SolutionVariant.AbsoluteMaximalCost);
                yDevCMax = GetRobustCost(xVar, xInd, SolutionVariant.DeviationMaximalCost);
                yRelCMax = GetRobustCost(xVar, xInd, SolutionVariant.RelativeMaximalCost);
                break;
            case FlowVariant.MinimalCost:
                yAbsCMin = GetRobustCost(xVar, xInd, SolutionVariant.AbsoluteMinimalCost);
                yDevCMin = GetRobustCost(xVar, xInd, SolutionVariant.DeviationMinimalCost);
                yRelCMin = GetRobustCost(xVar, xInd, SolutionVariant.RelativeMinimalCost);
                break;
            case FlowVariant.AverageCost:
                yAbsCAvg = GetRobustCost(xVar, xInd, SolutionVariant.AbsoluteAverageCost);
                yDevCAvg = GetRobustCost(xVar, xInd, SolutionVariant.DeviationAverageCost);
                relativeAverageCostSolution = GetRobustCost(xVar, xInd, SolutionVariant.RelativeAverageCost);
                break;
            case FlowVariant.ZeroOneCost:
                yAbsC0_1 = GetRobustCost(xVar, xInd, SolutionVariant.AbsoluteZeroOneCost);
                yDevC0_1 = GetRobustCost(xVar, xInd, SolutionVariant.DeviationZeroOneCost);
                relativeZeroOneCostSolution = GetRobustCost(xVar, xInd, SolutionVariant.RelativeZeroOneCost);
                break;
        }
    }

    /// <summary>
    /// Returns the smallest stored optimal-flow robust cost over all scenarios. The default branch
    /// reads the absolute array. The arrays must already be filled by SetOptimalFlowRobustCost, or
    /// they are null.
    /// </summary>
    private dynamic GetOptimalFlowMinimalRobustCost(SolutionVariant yVar)
    {
        switch (yVar)
        {
            default:
                Int32 yMin = Int32.MaxValue;
                for (int i = 0; i < cardS; i++) if (yAbsOpt[i] < yMin) yMin = yAbsOpt[i];
                return yMin;
            case SolutionVariant.DeviationOptimal:
                Int32 yMinDev = Int32.MaxValue;
                for (int i = 0; i < cardS; i++) if (yDevOpt[i] < yMinDev) yMinDev = yDevOpt[i];
                return yMinDev;
            case SolutionVariant.RelativeOptimal:
                Single yMinRel = Single.MaxValue;
                for (int i = 0; i < cardS; i++) if (yRelOpt[i] < yMinRel) yMinRel = yRelOpt[i];
                return yMinRel;
        }
    }

    /// <summary>
    /// Fills the optimal robust-cost arrays one scenario at a time, passing s both as the flow
    /// index and as the place to store the result.
    /// </summary>
    public static void SetOptimalFlowRobustCost(ref Network G)
    {
        for (int s = 0; s < G.cardS; s++)
        {
            FlowIndex xInd = new FlowIndex { i = s, j = -1 };
            G.SetRobustCost(FlowVariant.Optimal, xInd, s);
        }
    }

    /// <summary>
    /// Resets the chosen flow field on every arc. Single-value flows become 0. Array flows get new
    /// zero-filled arrays sized by cardS (Optimal), cardMaxX (Temporary kinds) or F (Decomposing).
    /// A variant not listed here changes nothing.
    /// </summary>
    public void NullifyFlow(FlowVariant xVar, FlowIndex xInd)
    {
        switch (xVar)
        {
            case FlowVariant.Default: 			for (int a = 0; a < cardA; a++) { arcs[a].Flow = 0; } break;
            case FlowVariant.Float: 		    for (int a = 0; a < cardA; a++) { arcs[a].FloatFlow = 0; } break;
            case FlowVariant.Integer:			for (int a = 0; a < cardA; a++) { arcs[a].IntegerFlow = 0; } break;
            case FlowVariant.Initial: 	        for (int a = 0; a < cardA; a++) { arcs[a].xInit = 0; } break;
            case FlowVariant.Optimal:           for (int a = 0; a < cardA; a++) { arcs[a].xOpt = new Int32[cardS]; } break;
            case FlowVariant.AbsoluteExacted:   for (int a = 0; a < cardA; a++) { arcs[a].xAbsEx = 0; } break;
            case FlowVariant.AbsoluteRelaxed:       for (int a = 0; a < cardA; a++) { arcs[a].AbsoluteRelaxedFlow = 0f; } break;
            case FlowVariant.DeviationExacted:  for (int a = 0; a < cardA; a++) { arcs[a].xDevEx = 0; } break;
            case FlowVariant.DeviationRelaxed:      for (int a = 0; a < cardA; a++) { arcs[a].DeviationRelaxedFlow = 0f; } break;
            case FlowVariant.RelativeExacted:   for (int a = 0; a < cardA; a++) { arcs[a].RelativeExactedFlow = 0; } break;
            case FlowVariant.RelativeRelaxed:       for (int a = 0; a < cardA; a++) { arcs[a].RelativeRelaxedFlow = 0f; } break;
            case FlowVariant.Maximal:           for (int a = 0; a < cardA; a++) { arcs[a].xMax = 0; } break;
            case FlowVariant.MaximalCost:       for (int a = 0; a < cardA; a++) { arcs[a].xCMax = 0; } break;
            case FlowVariant.MinimalCost:       for (int a = 0; a < cardA; a++) { arcs[a].xCMin = 0; } break;
            case FlowVariant.AverageCost:       for (int a = 0; a < cardA; a++) { arcs[a].AverageCostFlow = 0; } break;
            case FlowVariant.ZeroOneCost:       for (int a = 0; a < cardA; a++) { arcs[a].ZeroOneCostFlow = 0; } break;
            case FlowVariant.Temporary:         for (int a = 0; a < cardA; a++) { arcs[a].xTemp = new Int32[cardMaxX]; } break;
            case FlowVariant.TemporaryMutating: for (int a = 0; a < cardA; a++) { arcs[a].TemporaryMutatingFlow = new Int32[cardMaxX]; } break;
            case FlowVariant.Unitary:
                // With a non-negative index, only that candidate's unit-flow row is cleared, so
                // xUnit must already have been allocated. A negative index rebuilds the whole
                // cardMaxX × F array.
                if (xInd.i >= 0)
                {
                    for (int a = 0; a < cardA; a++) { arcs[a].xUnit[xInd.i] = new Int32[F]; }
                }
                else
                {
                    for (int a = 0; a < cardA; a++) { arcs[a].xUnit = new Int32[cardMaxX][]; for (int c = 0; c < cardMaxX; c++) arcs[a].xUnit[c] = new Int32[F]; }
                }
                break;
            case FlowVariant.Crossing:          for (int a = 0; a < cardA; a++) { arcs[a].CrossingFlow = 0; } break;
            case FlowVariant.Mutating:          for (int a = 0; a < cardA; a++) { arcs[a].MutatingFlow = 0; } break;
            case FlowVariant.Testing:           for (int a = 0; a < cardA; a++) { arcs[a].xTest = 0; } break;
            case FlowVariant.Augmenting:        for (int a = 0; a < cardA; a++) { arcs[a].AugmentingFlow = 0; } break;
            case FlowVariant.CostReducing:      for (int a = 0; a < cardA; a++) { arcs[a].xCRed = 0; } break;
            case FlowVariant.Perturbing:        for (int a = 0; a < cardA; a++) { arcs[a].PerturbingFlow = 0; } break;
            case FlowVariant.Composing:         for (int a = 0; a < cardA; a++) { arcs[a].xComp = 0; } break;
            case FlowVariant.Decomposing:       for (int a = 0; a < cardA; a++) { arcs[a].DecomposingFlow = new Int32[F]; } break;
            case FlowVariant.Summing:           for (int a = 0; a < cardA; a++) { arcs[a].xSum = 0; } break;
            case FlowVariant.Dividing:          for (int a = 0; a < cardA; a++) { arcs[a].xDiv = 0f; } break;
            case FlowVariant.Rounding:          for (int a = 0; a < cardA; a++) { arcs[a].xRnd = 0; } break;
        }
    }
}
