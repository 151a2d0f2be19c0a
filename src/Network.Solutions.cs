using System;

/// <summary>Stores a minimal cost flow network including the solution of
/// a robust minimal cost flow problem and solution values in products
/// with vectors.</summary>
public partial class Network : ICloneable<Network>
{
    /// <summary>Sets the relaxed rounding solution</summary>
    /// <param name="xVar">The relaxed flow variant</param>
    /// <param name="xInd">The flow index including a leg</param>
    /// <param name="yVar">The solution variant</param>
    public void SetRelaxedRoundingSolution(FlowVariant xVar, FlowIndex xInd, SolutionVariant yVar)
    {
        switch (yVar)
        {
            // Each case stores the same maximal product twice: in its own field and in the shared
            // solution field that AppendToString prints. The absolute and deviation variants
            // truncate to int, while the relative variant keeps float.
            case SolutionVariant.AbsoluteRelaxedRounding: solution = absoluteRelaxedRoundingSolution = (int)GetMaximalProductSolution(xVar, xInd, yVar); break;
            case SolutionVariant.DeviationRelaxedRounding: solution = deviationRelaxedRoundingSolution = (int)GetMaximalProductSolution(xVar, xInd, yVar); break;
            case SolutionVariant.RelativeRelaxedRounding: solution = relativeRelaxedRoundingSolution = (float)GetMaximalProductSolution(xVar, xInd, yVar); break;
            // An unlisted variant leaves both the variant field and the shared solution field
            // unchanged.
            default: break;
        }
    }
    #region Quotients

    /// <summary>
    ///<note type="content">Gets the solution quotient of the absolute exacted
    /// over the relaxed solution</note>
    /// <para>Gets the solution quotient of the absolute exacted over the relaxed approximated
    /// solution </para>
    /// </summary>
    /// <param name="y1">The first value</param>
    /// <param name="y2">The second value</param>
    /// <returns>The solution quotient of the absolute exacted
    /// over the relaxed solution</returns>
    private float GetSolutionQuotient(float y1, float y2)
    {
        float d = Math.Abs(y1 - y2);
        float max = Math.Max(y1, y2);
        float min = Math.Min(y1, y2);

        // The gap is |y1 - y2| divided by the smaller value, so it never goes negative when both
        // values are positive. Example: y1 = 120 and y2 = 100 give 20 / 100 = 0.2. When the
        // smaller value is zero, two zeros give NaN and a positive larger value gives positive
        // infinity. The check tests min only, so a negative min still divides and can yield a
        // negative gap.
        float yRatio = min == 0.0 ? max == 0.0 ? float.NaN : float.PositiveInfinity : d / min;

        return yRatio;
    }

    public float GetSolutionQuotient(dynamic y, FlowIndex xInd)
    {
        // The stored maximal product for leg xInd.i is the first operand. Because the quotient is
        // symmetric in its two values, swapping the order leaves the result unchanged.
        return GetSolutionQuotient((float)yProdMax[xInd.i], (float)y);
    }
    public float GetSolutionQuotient(SolutionVariant yVar, dynamic y)
    {
        // The exacted solution of the given variant is compared with y. The dynamic value is cast
        // to float first, so an int or a float both work, but a very large int loses precision.
        return GetSolutionQuotient((float)GetExactedSolution(yVar), (float)y);
    }
    #endregion

    /// <summary>Sets the solution sum</summary>
    /// <param name="xVar">The flow variant</param>
    /// <param name="xRndVar">The flow rounding variant</param>
    /// <param name="xInd">The flow index</param>
    public void SetSolutionSum(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd)
    {
        // The sum is reset before the loop, so calling this again does not add to an earlier
        // total. With no arcs the sum stays 0.
        this.ySum = 0;
        foreach (Arc a in arcs)
            this.ySum += GetFlow(xVar, xRndVar, xInd, a);

        solution = ySum;
    }

    /// <summary>Sets the solution product</summary>
    /// <param name="xVar">The flow variant</param>
    /// <param name="xRndVar">The flow rounding variant</param>
    /// <param name="xInd">The flow index</param>
    /// <param name="s">The index of the cost vector</param>
    public void SetSolutionProduct(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int s)
    {
        // The product is reset before the loop. Each arc adds its cost in scenario s times its
        // flow. Example: costs 2 and 3 with flows 4 and 1 give 2*4 + 3*1 = 11.
        this.yProd = 0;
        foreach (Arc a in arcs)
            this.yProd += a.GetCost(s) * GetFlow(xVar, xRndVar, xInd, a);

        solution = yProd;
    }

    /// <summary>Sets the optimal product solution</summary>
    /// <param name="yProdOpt">The optimal product</param>
    /// <param name="xIndProdOpt">The index of the optimal product</param>
    public void SetOptimalProductSolution(object yProdOpt, FlowIndex xIndProdOpt)
    {
        this.yProdOpt = yProdOpt;
        this.xIndProdOpt = xIndProdOpt;
    }

    /// <summary>Gets the maximal product solution</summary>
    /// <param name="xVar">The flow variant</param>
    /// <param name="xInd">The flow index</param>
    /// <param name="yVar">The solution variant</param>
    private dynamic GetMaximalProductSolution(FlowVariant xVar, FlowIndex xInd, SolutionVariant yVar)
    {
        // The start value is the lowest value of the type the evaluation is expected to produce:
        // float for the relative approximated variant and int otherwise. It is overwritten by the
        // out parameter on the next line, so it matters only as a type and a fallback.
        dynamic yProdMax = yVar == SolutionVariant.RelativeApproximated ? float.MinValue : int.MinValue;
        var xIndProdMax = new FlowIndex { i = 0, j = -1 };

        // This returns only when the evaluation succeeds. On failure the sentinel minimum is
        // rebuilt, because the out parameter may have been overwritten with a partial value.
        if (robustMinimalCostFlow.MaximalProductEvaluation(xVar, xInd, yVar, out yProdMax, out xIndProdMax))
        {
            return yProdMax;
        }

        // A failed evaluation yields int.MinValue or float.MinValue. Callers that cast this to int
        // or float store the sentinel itself as the solution.
        return yProdMax = yVar == SolutionVariant.RelativeApproximated ? float.MinValue : int.MinValue;
    }

    /// <summary>Sets the maximal product and its index for the leg of the given minimal product index</summary>
    /// <param name="yProdMax">The maximal product</param>
    /// <param name="xIndProdMax">The index of the maximal product</param>
    /// <param name="xIndProdMin">The index of the minimal product including the leg</param>
    public void SetMaximalProductSolution(object yProdMax, FlowIndex xIndProdMax, FlowIndex xIndProdMin)
    {
        // Both arrays are indexed by the leg of the minimal product index (xIndProdMin.i), not by
        // the index of the maximal product. Each leg therefore keeps one maximum, and a later call
        // for the same leg replaces it.
        this.yProdMax[xIndProdMin.i] = yProdMax;
        this.xIndProdMax[xIndProdMin.i] = xIndProdMax;
    }

    /// <summary>Sets the minimal product</summary>
    /// <param name="xVar">The flow variant</param>
    /// <param name="xInd">The flow index</param>
    /// <param name="yVar">The solution variant</param>
    /// <param name="xNull">Whether a null flow is allowed</param>
    public bool SetMinimalProductSolution(FlowVariant xVar, FlowIndex xInd, SolutionVariant yVar, bool xNull)
    {
        var yProdMaxa = new object[cardMaxX];
        var xIndProdMaxa = new FlowIndex[cardMaxX];

        // The start value is the largest value of the result type. The evaluation's out parameter
        // replaces it before it is read.
        dynamic yProdMinEval = yVar == SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
        var xIndProdMinEval = new FlowIndex { i = 0, j = -1 };

        if (robustMinimalCostFlow.MinimalProductEvaluation(xVar, yVar, out yProdMaxa, out xIndProdMaxa, out yProdMinEval, out xIndProdMinEval))
        {
            // A result above the stored minimal product is rejected unless null flows are allowed.
            // In that case nothing is stored and false is returned. A failed evaluation still
            // returns true and leaves the stored minimum unchanged.
            if (yProdMinEval > yProdMin && !xNull)
                return false;

            // This overload stores the evaluated value as the new minimal product together with
            // its index.
            SetMinimalProductSolution(yProdMinEval, xIndProdMinEval);
        }

        return true;
    }

    /// <summary>Sets the minimal product</summary>
    /// <param name="yProdMin">The minimal product</param>
    /// <param name="xIndProdMin">The index of the minimal product</param>
    public void SetMinimalProductSolution(object yProdMin, FlowIndex xIndProdMin)
    {
        this.yProdMin = yProdMin;
        this.xIndProdMin = xIndProdMin;
    }

    /// <summary>Sets the maximal cost product and the corresponding matrix</summary>
    /// <param name="yProdCMax">The maximal cost product</param>
    /// <param name="xIndProdCMax">The index of the maximal cost product</param>
    public void SetMaximalCostProductSolution(object yProdCMax, FlowIndex xIndProdCMax)
    {
        this.yProdCMax = yProdCMax;
        this.xIndProdCMax = xIndProdCMax;
    }

    /// <summary>Sets the minimal cost product and the corresponding matrix</summary>
    /// <param name="yProdCMin">The minimal cost product</param>
    /// <param name="xIndProdCMin">The index of the minimal cost product</param>
    public void SetMinimalCostProductSolution(object yProdCMin, FlowIndex xIndProdCMin)
    {
        this.yProdCMin = yProdCMin;
        this.xIndProdCMin = xIndProdCMin;
    }

    /// <summary>Sets the average cost product and the corresponding matrix</summary>
    /// <param name="yProdCAvg">The average cost product</param>
    /// <param name="xIndProdCAvg">The index of the average cost product</param>
    public void SetAverageCostProductSolution(object yProdCAvg, FlowIndex xIndProdCAvg)
    {
        this.yProdCAvg = yProdCAvg;
        this.xIndProdCAvg = xIndProdCAvg;
    }

    /// <summary>Sets the 0/1 cost product and the corresponding matrix</summary>
    /// <param name="yProdC0_1">The 0/1 cost product</param>
    /// <param name="xIndProdC0_1">The index of the 0/1 cost product</param>
    public void SetZeroOneCostProductSolution(object yProdC0_1, FlowIndex xIndProdC0_1)
    {
        this.yProdC0_1 = yProdC0_1;
        this.xIndProdC0_1 = xIndProdC0_1;
    }

    /// <summary>Sets the temporary product solution and the corresponding index</summary>
    /// <param name="yProdTemp">The temporary product solution</param>
    /// <param name="xIndProdTemp">The index of the temporary product solution</param>
    public void SetTemporaryProductSolution(object yProdTemp, FlowIndex xIndProdTemp)
    {
        this.yProdTemp = yProdTemp;
        this.xIndProdTemp = xIndProdTemp;
    }

    #region Admissibility

    /// <summary>Determines whether the network is  admissible to the absolute exacted solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the Metode exact absolute</summary>
    /// <note type="caution">Recalculation exact absolute algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible
    ///   to the absolute exacted solutions, otherwise, <c>false</c></returns>
    private bool IsAbsoluteExactedSolutionAdmissible()
    {
        dynamic yVal = int.MinValue;
        var xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.AbsoluteExacted, defaultFlowIndex, SolutionVariant.AbsoluteExacted, out yVal, out xInd))
            return false;

        // Exacted absolute values are compared exactly with no rounding, because they are
        // integral.
        return (yVal == yAbsEx);
    }

    /// <summary>Determines whether the network is  admissible to the absolute relaxed solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the relaxed absolute algorithm
    /// with integer rounding</summary>
    /// <note type="caution">Recalculation absolute relaxed algorithm with integer rounding</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the absolute relaxed solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsAbsoluteRelaxedSolutionAdmissible()
    {
        dynamic yVal = float.MinValue;
        var xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.AbsoluteRelaxed, defaultFlowIndex, SolutionVariant.AbsoluteRelaxed, out yVal, out xInd))
            return false;
        
        // Float results are compared after rounding both to 4 decimals, with midpoints rounded
        // away from zero. This keeps tiny float differences from failing the check; for example,
        // 1.23449 and 1.2345 both round to 1.2345. Values that straddle a rounding boundary can
        // still differ.
        return (Math.Round((double)(float)yVal, 4, MidpointRounding.AwayFromZero) ==
                Math.Round(absoluteRelaxedSolution, 4, MidpointRounding.AwayFromZero));
    }

    /// <summary>Determines whether the network is admissible to the deviation exacted solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the exacted deviation algorithm</summary>
    /// <note type="caution">Recalculation exact deviation algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible
    ///   to the deviation exacted solutions, otherwise, <c>false</c></returns>
    private bool IsDeviationExactedSolutionAdmissible()
    {
        dynamic yVal = int.MinValue;
        FlowIndex xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.DeviationExacted, defaultFlowIndex, SolutionVariant.DeviationExacted, out yVal, out xInd))
            return false;

        // Exacted deviation values are also compared exactly.
        return (yVal == yDevEx);
    }

    /// <summary>Determines whether the network is  admissible to the deviation relaxed solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with relaxed deviation algorithm
    /// with integer rounding</summary>
    /// <note type="caution">Recalculation deviation relaxed algorithm with integer
    /// rounding</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the deviation relaxed solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsDeviationRelaxedSolutionAdmissible()
    {
        dynamic yVal = float.MinValue;
        var xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.DeviationRelaxed, defaultFlowIndex, SolutionVariant.DeviationRelaxed, out yVal, out xInd))
            return false;

        return (Math.Round((double)(float)yVal, 4, MidpointRounding.AwayFromZero) ==
                    Math.Round(deviationRelaxedSolution, 4, MidpointRounding.AwayFromZero));
    }

    /// <summary>Determines whether the network is admissible to the relative exacted solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the exacted relative algorithm</summary>
    /// <note type="caution">Recalculation exact relative algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible
    ///   to the relative exacted solutions, otherwise, <c>false</c></returns>
    private bool IsRelativeExactedSolutionAdmissible()
    {
        dynamic yVal = float.MinValue;
        var xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.RelativeExacted, defaultFlowIndex, SolutionVariant.RelativeExacted, out yVal, out xInd))
            return false;
        
        return (Math.Round((double)(float)yVal, 4, MidpointRounding.AwayFromZero) ==
                Math.Round(relativeExactedSolution, 4, MidpointRounding.AwayFromZero));
    }

    /// <summary>Determines whether the network is admissible to the relative relaxed solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the relaxed relative algorithm with integer rounding</summary>
    /// <note type="caution">Recalculation relative relaxed algorithm with integer rounding</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the relative relaxed solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsRelativeRelaxedSolutionAdmissible()
    {
        dynamic yVal = float.MinValue;
        var xInd = new FlowIndex { i = 0, j = -1 };

        if (!robustMinimalCostFlow.MaximalProductEvaluation(FlowVariant.RelativeRelaxed, defaultFlowIndex, SolutionVariant.RelativeRelaxed, out yVal, out xInd))
            return false;

        return (Math.Round((double)(float)yVal, 4, MidpointRounding.AwayFromZero) ==
                Math.Round(relativeRelaxedSolution, 4, MidpointRounding.AwayFromZero));
    }

    /// <summary>Determines whether the network is admissible to the maximal solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the maximal flow algorithm</summary>
    /// <note type="caution">Recalculation maximal flow algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the maximal solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsMaximalSolutionAdmissible()
    {
        int yMax = 0;

        if (!robustMinimalCostFlow.SumEvaluation(FlowVariant.Maximal, FlowRoundingVariant.Round, defaultFlowIndex, out yMax))
            return false;

        return (yMax == this.yMax);
    }

    /// <summary>Determines whether the network is admissible to the maximal cost solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the maximal cost flow algorithm</summary>
    /// <note type="caution">Recalculation maximal cost algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the maximal cost solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsMaximalCostSolutionAdmissible()
    {
        int yCMax;

        // Without a chosen maximal cost scenario there is nothing to re-evaluate, so the check
        // fails instead of throwing on the cast.
        if (App.XCMax == null)
            return false;

        yCMax = 0;

        if (!robustMinimalCostFlow.ProductEvaluation(FlowVariant.MaximalCost, FlowRoundingVariant.Round, defaultFlowIndex,
            (int)App.XCMax, out yCMax))
            return false;

        return (yCMax == this.yCMax);
    }

    /// <summary>Determines whether the network is admissible to the minimal cost solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the minimal cost flow algorithm</summary>
    /// <note type="caution">Recalculation minimal cost algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the minimal cost solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsMinimalCostSolutionAdmissible()
    {
        int yCMin;

        // A missing minimal cost scenario makes the check fail.
        if (App.XCMin == null)
            return false;

        yCMin = 0;

        if (!robustMinimalCostFlow.ProductEvaluation(FlowVariant.MinimalCost, FlowRoundingVariant.Round, defaultFlowIndex,
            (int)App.XCMin, out yCMin))
            return false;

        return (yCMin == this.yCMin);
    }

    /// <summary>Determines whether the network is admissible to the average cost solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the average cost flow algorithm</summary>
    /// <note type="caution">Recalculation average cost algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the average cost solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsAverageCostSolutionAdmissible()
    {
        int yCAvg;

        // A missing average cost scenario makes the check fail.
        if (App.XCAvg == null)
            return false;

        yCAvg = 0;

        if (!robustMinimalCostFlow.ProductEvaluation(FlowVariant.AverageCost, FlowRoundingVariant.Round, defaultFlowIndex,
            (int)App.XCAvg, out yCAvg))
            return false;

        return (yCAvg == this.AverageCostValue);
    }

    /// <summary>Determines whether the network is admissible to the zero one cost solutions,
    /// were the point given by the flow and cost matrix and their inverses, respectively,
    /// have to be recalculated with the zero one cost flow algorithm</summary>
    /// <note type="caution">Recalculation zero one cost algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the zero one cost solutions,
    ///   otherwise, <c>false</c></returns>
    private bool IsZeroOneCostSolutionAdmissible()
    {
        int yC0_1;

        // A missing zero-one scenario makes the check fail.
        if (App.XC0_1 == null)
            return false;

        yC0_1 = 0;

        if (!robustMinimalCostFlow.ProductEvaluation(FlowVariant.ZeroOneCost, FlowRoundingVariant.Round, defaultFlowIndex,
            (int)App.XC0_1, out yC0_1))
            return false;

        return (yC0_1 == this.ZeroOneCostValue);
    }

    /// <summary>Determines whether the network is admissible to the absolute, deviation and
    /// relative relaxed and exacted solutions</summary>
    /// <note type="caution">Recalculation absolute, deviation and relative
    /// relaxed and exacted algorithm with integer rounding</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the absolute, deviation and
    ///   relative relaxed and exacted solutions,
    ///   otherwise, <c>false</c></returns>
    public bool AreAbsoluteDeviationRelativeExactedSolutionsAdmissible()
        => IsAbsoluteExactedSolutionAdmissible() &&
            IsDeviationExactedSolutionAdmissible() &&
            IsRelativeExactedSolutionAdmissible();

    /// <summary>Determines whether the network is admissible to the absolute, deviation and
    /// relative relaxed solutions</summary>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the absolute, deviation and
    ///   relative relaxed solutions,
    ///   otherwise, <c>false</c></returns>
    public bool AreAbsoluteDeviationRelativeRelaxedSolutionsAdmissible()
        => IsAbsoluteRelaxedSolutionAdmissible() &&
            IsDeviationRelaxedSolutionAdmissible() &&
            IsRelativeRelaxedSolutionAdmissible();

    /// <summary>Determines whether the network is admissible to the maximal and
    /// minimal cost solutions</summary>
    /// <note type="caution">Recalculation maximal, minimal cost,
    /// average cost and zero one algorithm</note>
    /// <returns>
    ///   <c>true</c> if the flow network is admissible to the maximal and
    ///   minimal cost solutions, otherwise, <c>false</c></returns>
    /// <param name="s">The index of the cost vector</param>
    public bool AreOptimalMaximalMinimalAverageZeroOneCostSolutionsAdmissible(int s)
    {
        // Any nonnegative s is treated as a scenario. The check passes when there are no
        // optimal values z or when the optimal value is zero; otherwise yProd must equal it. Because
        // of this early return, the App.XC… comparisons below are reached only for negative s.
        if (s >= 0)
            return (z == null || z[s] == 0 ? true : yProd == z[s]);

        // A stored value of zero counts as not yet computed and passes.
        if (App.XCMax != null && s == App.XCMax)
            return (yCMax == 0 || yProd == yCMax);

        if (App.XCMin != null && s == App.XCMin)
            return (yCMin == 0 || yProd == yCMin);

        if (App.XCAvg != null && s == App.XCAvg)
            return (AverageCostValue == 0 || yProd == AverageCostValue);

        if (App.XC0_1 != null && s == App.XC0_1)
            return (ZeroOneCostValue == 0 || yProd == ZeroOneCostValue);

        // A negative s that matches no special scenario is not admissible.
        return false;
    }
    #endregion
    #region Optimality

    /// <summary>Determines whether the network is optimal to the absolute, deviation and
    /// relative exacted solutions</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the absolute, deviation and
    ///   relative exacted solutions, otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionAbsoluteDeviationRelativeExacted()
    {
        // The check is true as soon as any optimal value z matches any of the three exacted results.
        // It needs z to hold at least cardS entries.
        for (int s = 0; s < cardS; s++)
            if (z[s] == yAbsEx || z[s] == yDevEx || z[s] == relativeExactedSolution)
                return true;

        return false;
    }

    /// <summary>Determines whether the network is optimal to the maximal solution</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the maximal solution,
    ///   otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionMaximal()
    {
        // The maximal check is true if any scenario's optimal value z equals the stored maximal sum.
        // With cardS zero it is false.
        for (int s = 0; s < cardS; s++)
            if (z[s] == yMax)
                return true;

        return false;
    }

    /// <summary>Determines whether the network is optimal to the maximal cost solution</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the maximal cost solution,
    ///   otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionMaximalCost()
    {
        for (int s = 0; s < cardS; s++)
            if (z[s] == yCMax)
                return true;

        return false;
    }

    /// <summary>Determines whether the network is optimal to the minimal cost solution</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the minimal cost solution,
    ///   otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionMinimalCost()
    {

        for (int s = 0; s < cardS; s++)
            if (z[s] == yCMin)
                return true;

        return false;
    }

    /// <summary>Determines whether the network is optimal to the average cost solution</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the average cost solution,
    ///   otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionAverageCost()
    {

        for (int s = 0; s < cardS; s++)
            if (z[s] == AverageCostValue)
                return true;

        return false;
    }

    /// <summary>Determines whether the network is optimal to the zero one cost solution</summary>
    /// <returns>
    ///   <c>true</c> if the network is optimal to the zero one cost solution,
    ///   otherwise, <c>false</c></returns>
    public bool IsOptimalSolutionZeroOneCost()
    {

        for (int s = 0; s < cardS; s++)
            if (z[s] == ZeroOneCostValue)
                return true;

        return false;
    }
    #endregion

    /// <summary>Sets the time</summary>
    /// <param name="t">The time</param>
    public void SetTime(TimeSpan t)
    {
        this.Elapsed = t;
    }

    /// <summary>Sets the approximated time</summary>
    /// <param name="t">The time</param>
    /// <param name="yVar">The solution variant</param>
    public void SetApproximatedTime(SolutionVariant yVar, TimeSpan t)
    {
        switch (yVar)
        {
            // Every case also updates Elapsed, so the time printed by AppendToString is always the
            // most recently set time. An unlisted variant changes nothing.
            case SolutionVariant.AbsoluteApproximated: this.Elapsed = tAbsAx = t; break;
            case SolutionVariant.DeviationApproximated: this.Elapsed = tDevAx = t; break;
            case SolutionVariant.RelativeApproximated: this.Elapsed = relativeApproximatedTime = t; break;
            default: break;
        }
    }

    /// <summary>Sets the relaxed rounding time</summary>
    /// <param name="t">The relaxed rounding time</param>
    /// <param name="yVar">The solution variant</param>
    public void SetRelaxedRoundingTime(SolutionVariant yVar, TimeSpan t)
    {
        switch (yVar)
        {
            // As with the approximated times, Elapsed follows the last relaxed rounding time that
            // was set.
            case SolutionVariant.AbsoluteRelaxedRounding: this.Elapsed = tAbsRxRnd = t; break;
            case SolutionVariant.DeviationRelaxedRounding: this.Elapsed = deviationRelaxedRoundingTime = t; break;
            case SolutionVariant.RelativeRelaxedRounding: this.Elapsed = tRelRxRnd = t; break;
            default: break;
        }
    }

    /// <summary>Appends the robust minimal cost flow programming problem solutions to the
    /// output string</summary>
    public void AppendToString()
    {
        // The shared solution and Elapsed fields are printed, so the output reflects whichever
        // setter ran last.
        AppendToString(solution, Elapsed);
    }
}
