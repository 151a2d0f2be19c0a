/*
 * Stores, moves and computes the many flow arrays a Network keeps: one store per FlowVariant, some
 * of them indexed further by scenario or slot through a FlowIndex. Rows of a store are allocated
 * by SetFlowVector and filled cell by cell through three SetFlowElement overloads. One overload
 * copies an arc's current flow, one takes a float and rounds it for integer stores with
 * GetIntegerFlow, and one takes an int as it is. SendFlow pushes an amount along a path of arcs or
 * residual arcs by calling AddFlow or RemoveFlow on each arc. The static Set...Flow methods build
 * a MaximalFlow or MinimalCostFlow solver on a network, run it into one store, and copy the shared
 * solution and Elapsed values into fields for that problem; GetCPLEXNetworkFlow records a call and
 * appends an outside result.
 */
using System;

/// <summary>
/// Класс является стандартной оболочкой для представления потоков в некоторой сети.
/// </summary>
public partial class Network : ICloneable<Network>
{
    /// <summary>
    /// Методы работы с переменными потоков (глобально).
    /// </summary>
    private void SetFlowVector(FlowVariant xVar, FlowIndex xInd, int i)
    {
        // Allocates row i of the chosen store as a fresh zero-filled array of cardV entries,
        // replacing any row already there. Stores with an extra level take it from xInd: i for
        // Optimal, Temporary and TemporaryMutating, both i and j for Unitary, and j for
        // Decomposing. A negative index skips the allocation with no error, so a later write to
        // that row finds whatever was there before. Any variant not listed lands in FlowMatrix.
        switch (xVar)
        {
            case FlowVariant.Float:				FloatFlows[i] = new float[cardV];			break;
            case FlowVariant.Integer:			IntegerFlows[i] = new int[cardV];			break;
            case FlowVariant.Initial:			XInit[i] = new int[cardV];			break;
            case FlowVariant.Optimal:			if (xInd.i >= 0) XOpt[xInd.i][i] = new int[cardV]; break;
            case FlowVariant.AbsoluteExacted:	XAbsEx[i] = new int[cardV];			break;
            case FlowVariant.AbsoluteRelaxed:	AbsoluteRelaxedFlows[i] = new float[cardV];		break;
            case FlowVariant.DeviationExacted:	XDevEx[i] = new int[cardV];			break;
            case FlowVariant.DeviationRelaxed:	DeviationRelaxedFlows[i] = new float[cardV];		break;
            case FlowVariant.RelativeExacted:	RelativeExactedFlows[i] = new int[cardV];			break;
            case FlowVariant.RelativeRelaxed:	RelativeRelaxedFlows[i] = new float[cardV];		break;
            case FlowVariant.Maximal:			XMax[i] = new int[cardV];			break;
            case FlowVariant.MaximalCost:		XCMax[i] = new int[cardV];			break;
            case FlowVariant.MinimalCost:		XCMin[i] = new int[cardV];			break;
            case FlowVariant.AverageCost:		AverageCostFlows[i] = new int[cardV];			break;
            case FlowVariant.ZeroOneCost:		ZeroOneCostFlows[i] = new int[cardV];			break;
            case FlowVariant.Temporary:			if (xInd.i >= 0) XTemp[xInd.i][i] = new int[cardV]; break;
            case FlowVariant.TemporaryMutating:	if (xInd.i >= 0) TemporaryMutatingFlows[xInd.i][i] = new int[cardV]; break;
            case FlowVariant.Unitary:			if (xInd.i >= 0 && xInd.j >= 0) XUnit[xInd.i][xInd.j][i] = new int[cardV]; break;
            case FlowVariant.Crossing:			CrossingFlows[i] = new int[cardV];			break;
            case FlowVariant.Mutating:			MutatingFlows[i] = new int[cardV];			break;
            case FlowVariant.Testing:			XTest[i] = new int[cardV];			break;
            case FlowVariant.Augmenting:		AugmentingFlows[i] = new int[cardV];			break;
            case FlowVariant.CostReducing:		XCRed[i] = new int[cardV];			break;
            case FlowVariant.Perturbing:		PerturbingFlows[i] = new int[cardV];			break;
            case FlowVariant.Composing:			XComp[i] = new int[cardV];			break;
            // Decomposing is the one single-level indexed store keyed by xInd.j rather than
            // xInd.i.
            case FlowVariant.Decomposing:		if (xInd.j >= 0) DecomposingFlows[xInd.j][i] = new int[cardV]; break;
            case FlowVariant.Summing:			XSum[i] = new int[cardV];			break;
            case FlowVariant.Dividing:			XDiv[i] = new float[cardV];			break;
            case FlowVariant.Rounding:			XRnd[i] = new int[cardV];			break;
            default:							FlowMatrix[i] = new int[cardV];				break;
        }
    }
    private void SetFlowElement(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int i, int j, int k)
    {
        // Copies the current flow on arcs[k] into cell [i][j] of the same store. The float stores
        // (Float, the three Relaxed variants and Dividing) read through the GetFlow overload that
        // takes no rounding variant and go to the float setter, which stores the value unrounded.
        // Every other variant passes xRndVar to GetFlow and goes to the integer setter.
        switch (xVar)
        {
            case FlowVariant.Float:				SetFlowElement(xVar, xRndVar, xInd, GetFlow(xVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Integer:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Initial:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Optimal:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.AbsoluteExacted:	SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.AbsoluteRelaxed:	SetFlowElement(xVar, xRndVar, xInd, GetFlow(xVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.DeviationExacted:	SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.DeviationRelaxed:	SetFlowElement(xVar, xRndVar, xInd, GetFlow(xVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.RelativeExacted:	SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.RelativeRelaxed:	SetFlowElement(xVar, xRndVar, xInd, GetFlow(xVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Maximal:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.MaximalCost:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.MinimalCost:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.AverageCost:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.ZeroOneCost:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Temporary:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.TemporaryMutating:	SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Unitary:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Crossing:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Mutating:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Testing:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Augmenting:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.CostReducing:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Perturbing:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Composing:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Decomposing:		SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Summing:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Dividing:			SetFlowElement(xVar, xRndVar, xInd, GetFlow(xVar, xInd, arcs[k]), i, j, k); break;
            case FlowVariant.Rounding:			SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
            // Variants not listed take the integer route and, in the setter, end up in FlowMatrix.
            default:							SetFlowElement(xVar, xInd, GetFlow(xVar, xRndVar, xInd, arcs[k]), i, j, k); break;
        }
    }
    private void SetFlowElement(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, float x, int i, int j, int k)
    {
        // Float stores keep x unchanged, and integer stores get GetIntegerFlow(xRndVar, x). For
        // example, x = 2.5 becomes 3 under Round or Ceiling and 2 under Floor or Truncate. Indexed
        // stores follow the same xInd rules as SetFlowVector, and a negative index drops the write
        // silently.
        switch (xVar)
        {
            case FlowVariant.Float:				FloatFlows[i][j] = x;							break;
            case FlowVariant.Integer:			IntegerFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Initial:			XInit[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Optimal:			if (xInd.i >= 0) XOpt[xInd.i][i][j] = GetIntegerFlow(xRndVar, x); break;
            case FlowVariant.AbsoluteExacted:	XAbsEx[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.AbsoluteRelaxed:	AbsoluteRelaxedFlows[i][j] = x;						break;
            case FlowVariant.DeviationExacted:	XDevEx[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.DeviationRelaxed:	DeviationRelaxedFlows[i][j] = x;						break;
            case FlowVariant.RelativeExacted:	RelativeExactedFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.RelativeRelaxed:	RelativeRelaxedFlows[i][j] = x;						break;
            case FlowVariant.Maximal:			XMax[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.MaximalCost:		XCMax[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.MinimalCost:		XCMin[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.AverageCost:		AverageCostFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.ZeroOneCost:		ZeroOneCostFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Temporary:			if (xInd.i >= 0) XTemp[xInd.i][i][j] = GetIntegerFlow(xRndVar, x); break;
            case FlowVariant.TemporaryMutating:	if (xInd.i >= 0) TemporaryMutatingFlows[xInd.i][i][j] = GetIntegerFlow(xRndVar, x); break;
            case FlowVariant.Unitary:			if (xInd.i >= 0 && xInd.j >= 0) XUnit[xInd.i][xInd.j][i][j] = GetIntegerFlow(xRndVar, x); break;
            case FlowVariant.Crossing:			CrossingFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Mutating:			MutatingFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Testing:			XTest[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Augmenting:		AugmentingFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.CostReducing:		XCRed[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Perturbing:		PerturbingFlows[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Composing:			XComp[i][j] = GetIntegerFlow(xRndVar, x);break;
            case FlowVariant.Decomposing:		if (xInd.j >= 0) DecomposingFlows[xInd.j][i][j] = GetIntegerFlow(xRndVar, x); break;
            case FlowVariant.Summing:			XSum[i][j] = GetIntegerFlow(xRndVar, x);break;
            // XDiv is a float store, so it is written without rounding, like the Relaxed stores.
            case FlowVariant.Dividing:			XDiv[i][j] = x;							break;
            case FlowVariant.Rounding:			XRnd[i][j] = GetIntegerFlow(xRndVar, x);break;
            default:							FlowMatrix[i][j] = GetIntegerFlow(xRndVar, x);break;
        }
    }
    private void SetFlowElement(FlowVariant xVar, FlowIndex xInd, int x, int i, int j, int k)
    {
        // Writes an already integral value with no rounding. Float stores receive it through the
        // implicit int-to-float conversion, which is exact only up to 2^24 in magnitude; for
        // example, 16777217 is stored as 16777216. The xInd checks match the other setters.
        switch (xVar)
        {
            case FlowVariant.Float:				FloatFlows[i][j] = x;				break;
            case FlowVariant.Integer:			IntegerFlows[i][j] = x;				break;
            case FlowVariant.Initial:			XInit[i][j] = x;			break;
            case FlowVariant.Optimal:			if (xInd.i >= 0) XOpt[xInd.i][i][j] = x; break;
            case FlowVariant.AbsoluteExacted:	XAbsEx[i][j] = x;			break;
            case FlowVariant.AbsoluteRelaxed:	AbsoluteRelaxedFlows[i][j] = x;			break;
            case FlowVariant.DeviationExacted:	XDevEx[i][j] = x;			break;
            case FlowVariant.DeviationRelaxed:	DeviationRelaxedFlows[i][j] = x;			break;
            case FlowVariant.RelativeExacted:	RelativeExactedFlows[i][j] = x;			break;
            case FlowVariant.RelativeRelaxed:	RelativeRelaxedFlows[i][j] = x;			break;
            case FlowVariant.Maximal:			XMax[i][j] = x;				break;
            case FlowVariant.MaximalCost:		XCMax[i][j] = x;			break;
            case FlowVariant.MinimalCost:		XCMin[i][j] = x;			break;
            case FlowVariant.AverageCost:		AverageCostFlows[i][j] = x;			break;
            case FlowVariant.ZeroOneCost:		ZeroOneCostFlows[i][j] = x;			break;
            case FlowVariant.Temporary:			if (xInd.i >= 0) XTemp[xInd.i][i][j] = x; break;
            case FlowVariant.TemporaryMutating:	if (xInd.i >= 0) TemporaryMutatingFlows[xInd.i][i][j] = x; break;
            case FlowVariant.Unitary:			if (xInd.i >= 0 && xInd.j >= 0) XUnit[xInd.i][xInd.j][i][j] = x; break;
            case FlowVariant.Crossing:			CrossingFlows[i][j] = x;				break;
            case FlowVariant.Mutating:			MutatingFlows[i][j] = x;				break;
            case FlowVariant.Testing:			XTest[i][j] = x;			break;
            case FlowVariant.Augmenting:		AugmentingFlows[i][j] = x;				break;
            case FlowVariant.CostReducing:		XCRed[i][j] = x;			break;
            case FlowVariant.Perturbing:		PerturbingFlows[i][j] = x;				break;
            case FlowVariant.Composing:			XComp[i][j] = x;			break;
            case FlowVariant.Decomposing:		if (xInd.j >= 0) DecomposingFlows[xInd.j][i][j] = x; break;
            case FlowVariant.Summing:			XSum[i][j] = x;				break;
            case FlowVariant.Dividing:			XDiv[i][j] = x;				break;
            case FlowVariant.Rounding:			XRnd[i][j] = x;				break;
            default:							FlowMatrix[i][j] = x;				break;
        }
    }

    /// <summary>
    /// Методы пересылки потоков (глобально).
    /// </summary>
    public bool SendFlow(FlowVariant xVar, FlowIndex xInd, int x, Arc[] p, bool back)
    {
        // Moves x units along every arc of p in one direction: with back set, x is removed from
        // each arc, otherwise it is added. The first arc whose AddFlow or RemoveFlow returns false
        // stops the loop and returns false, and arcs handled before it keep their change, so the
        // path can be left partly updated. An empty path returns true without touching any flow.
        foreach (var a in p)
            if (back) { if (!RemoveFlow(xVar, xInd, x, a.Index)) return false; }
            else      { if (!AddFlow(xVar, xInd, x, a.Index)) return false; }
        return true;
    }
    public bool SendFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int x, Arc[] p, bool back)
    {
        // Same walk and same early stop, but xRndVar is handed to each AddFlow or RemoveFlow call.
        foreach (var a in p)
            if (back) { if (!RemoveFlow(xVar, xRndVar, xInd, x, a.Index)) return false; }
            else      { if (!AddFlow(xVar, xRndVar, xInd, x, a.Index)) return false; }
        return true;
    }
    public bool SendFlow(FlowVariant xVar, FlowIndex xInd, int x, ResidualNetwork.ResidualArc[] p_x)
    {
        // On a residual path the direction is chosen per arc, not for the whole path: arcs with
        // back set have x removed from arc a.k, the others have it added. For example, a path of
        // forward arc 3 then backward arc 5 adds x on arc 3 and removes x on arc 5.
        foreach (var a in p_x)
            if (a.back) { if (!RemoveFlow(xVar, xInd, x, a.k)) return false; }
            else        { if (!AddFlow(xVar, xInd, x, a.k)) return false; }
        return true;
    }
    public bool SendFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int x, ResidualNetwork.ResidualArc[] p_x)
    {
        // Same per-arc direction and early stop as the residual overload above, with xRndVar
        // passed through to each call.
        foreach (var a in p_x)
            if (a.back) { if (!RemoveFlow(xVar, xRndVar, xInd, x, a.k)) return false; }
            else        { if (!AddFlow(xVar, xRndVar, xInd, x, a.k)) return false; }
        return true;
    }

    /// <summary>
    /// Метод получения числового потока по заданному округлению.
    /// </summary>
    /// <param name="xRndVar">округление потока: Round | Ceiling | Floor | Truncate</param>
    /// <param name="x">поток</param>
    /// <returns>округлённый поток</returns>
    public static int GetIntegerFlow(FlowRoundingVariant xRndVar, float x)
    {
        // Согласно заданному округлению чисел с плавающей точкой
        switch (xRndVar)
        {
            // Midpoints go away from zero rather than to the even neighbour: 2.5 gives 3 and -2.5
            // gives -3, where Math.Round's default would give 2 and -2.
            case FlowRoundingVariant.Round:	 return (int)Math.Round(x, 0, MidpointRounding.AwayFromZero);
            // Ceiling moves up, so -2.7 gives -2 and 2.1 gives 3.
            case FlowRoundingVariant.Ceiling:return (int)Math.Ceiling(x);
            // Floor moves down, so -2.7 gives -3.
            case FlowRoundingVariant.Floor:	 return (int)Math.Floor(x);
            // Truncate drops the fraction toward zero, so -2.7 gives -2 and 2.7 gives 2.
            case FlowRoundingVariant.Truncate:return (int)Math.Truncate(x);
            // Any other rounding value falls back to Ceiling, so an unknown variant turns 2.1 into
            // 3.
            default:						 return (int)Math.Ceiling(x);
        }
    }

    /// <summary>
    /// Методы и решения индивидуальных задач (глобально).
    /// </summary>
    public static bool SetOptimalFlow(ref Network G)
    {
        // Both arrays are reallocated before solving, so results from an earlier run are lost even
        // if this run fails on the first scenario.
        G.z = new int[G.cardS];
        // Both arrays have one slot per scenario, cardS in all; with cardS = 0 the loop below
        // never runs and the method returns true with empty arrays.
        G.tOpt = new TimeSpan[G.cardS];

        // One solver instance serves every scenario; only the index and scenario number change
        // between calls.
        var mink = new MinimalCostFlow(G);
        // Each scenario k is solved into its own Optimal slot through xInd.i = k; a failure stops
        // the loop, leaving later entries of z at zero and of tOpt at the default time
        // span.
        for (int k = 0; k < G.cardS; k++)
        {
            // j is -1 because the Optimal store is indexed by i alone.
            var xInd = new FlowIndex { i = k, j = -1 };
            if (!mink.GetMinimalCostFlow(FlowVariant.Optimal, xInd, k))
                return false;
            else
            {
                // SetRobustCost runs before solution and Elapsed are read, so z[k] and tOpt[k]
                // take the values the network holds after that call. The order must stay: reading
                // first would record the state left by the solver alone.
                G.SetRobustCost(FlowVariant.Optimal, xInd, k);
                G.z[k] = (int)G.solution;
                G.tOpt[k] = G.Elapsed;
            }
        }
        return true;
    }
    public static bool SetMaximalFlow(ref Network G)
    {
        // Maximal flow is a single run on the default index. Unlike the cost methods, it does not
        // call SetRobustCost before solution is copied into yMax.
        var M = new MaximalFlow(G);
        if (!M.GetMaximalFlow(FlowVariant.Maximal, defaultFlowIndex))
            return false;
        else
        {
            // solution and Elapsed are shared network fields, so they are read at once, before
            // another solver run can overwrite them.
            G.yMax = (int)G.solution;
            G.tMax = G.Elapsed;
            return true;
        }
    }
    public static bool SetMaximalCostFlow(ref Network G)
    {
        // When App.XCMax is null the method returns false before building a solver, and it leaves
        // yCMax and tCMax unchanged.
        if(App.XCMax == null)
            return false;
        else
        {
            var Mk = new MinimalCostFlow(G);
            // The value of App.XCMax is passed where SetOptimalFlow passes its scenario number k,
            // and the same value goes to SetRobustCost.
            if (!Mk.GetMinimalCostFlow(FlowVariant.MaximalCost, defaultFlowIndex, (int)App.XCMax))
                return false;
            else
            {
                // yCMax and tCMax are written only after both the solver and SetRobustCost have
                // run; a solver failure returns false and leaves them as they were.
                G.SetRobustCost(FlowVariant.MaximalCost, defaultFlowIndex, (int)App.XCMax);
                G.yCMax = (int)G.solution;
                G.tCMax = G.Elapsed;
                return true;
            }
        }
    }
    public static bool SetMinimalCostFlow(ref Network G)
    {
        // A null App.XCMin returns false with no solver built and yCMin and tCMin untouched.
        if (App.XCMin == null)
            return false;
        else
        {
            var Mk = new MinimalCostFlow(G);
            // App.XCMin takes the scenario argument here, as App.XCMax does in SetMaximalCostFlow.
            if (!Mk.GetMinimalCostFlow(FlowVariant.MinimalCost, defaultFlowIndex, (int)App.XCMin))
                return false;
            else
            {
                // Cost and time are copied only after SetRobustCost, in the same order as the
                // other cost methods.
                G.SetRobustCost(FlowVariant.MinimalCost, defaultFlowIndex, (int)App.XCMin);
                G.yCMin = (int)G.solution;
                G.tCMin = G.Elapsed;
                return true;
            }
        }
    }
    public static bool SetAverageCostFlow(ref Network G)
    {
        // A null App.XCAvg returns false with no solver built and the AverageCost fields
        // untouched.
        if (App.XCAvg == null)
            return false;
        else
        {
            var Mk = new MinimalCostFlow(G);
            // App.XCAvg is cast to int and used both for the solver run and for SetRobustCost.
            if (!Mk.GetMinimalCostFlow(FlowVariant.AverageCost, defaultFlowIndex, (int)App.XCAvg))
                return false;
            else
            {
                // On success the AverageCost store, AverageCostValue and AverageCostElapsed all
                // describe the same run.
                G.SetRobustCost(FlowVariant.AverageCost, defaultFlowIndex, (int)App.XCAvg);
                G.AverageCostValue = (int)G.solution;
                G.AverageCostElapsed = G.Elapsed;
                return true;
            }
        }
    }
    /// <summary>
    /// Same sequence, driven by App.XC0_1 and stored in the ZeroOneCost fields.
    /// </summary>
    public static bool SetZeroOneCostFlow(ref Network G)
    {
        if (App.XC0_1 == null)
            return false;
        else
        {
            var Mk = new MinimalCostFlow(G);
            if (!Mk.GetMinimalCostFlow(FlowVariant.ZeroOneCost, defaultFlowIndex, (int)App.XC0_1))
                return false;
            else
            {
                // The same App.XC0_1 value is passed to SetRobustCost as to the solver, so the
                // stored cost matches the solved store.
                G.SetRobustCost(FlowVariant.ZeroOneCost, defaultFlowIndex, (int)App.XC0_1);
                G.ZeroOneCostValue = (int)G.solution;
                G.ZeroOneCostElapsed = G.Elapsed;
                return true;
            }
        }
    }

    public bool GetCPLEXNetworkFlow(SolutionVariant yVar, dynamic y, TimeSpan t)
    {
        // Each call increments identity and overwrites method, parameters and result, so these
        // fields describe only the latest call.
        identity++;
        method = MethodName.GetCPLEXNetworkFlow;
        // parameters pairs the network path with the variant name prefixed by "SolutionVariant.".
        parameters = new string[] { path, "SolutionVariant." + yVar.ToString() };
        result = true;

        // Because y is dynamic, the AppendToString overload is chosen at run time from the actual
        // type of y. result is set to true before this call, and its value after the call is what
        // the method returns.
        AppendToString(y, t);

        return result;
    }
}
