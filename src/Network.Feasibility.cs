/*
 * Decides whether stored network flows are feasible: the flow must not be all zero, each arc must
 * stay within its capacity, and flow must be conserved, with F leaving the sources and reaching
 * the sinks. Each check comes in two forms. One reads float flows and rounds them to two decimals.
 * The other reads integer flows through a rounding variant. IsFlowFeasible runs the three checks
 * in order and stops at the first failure, and the two Are... methods apply it to three flow
 * variants using the shared F and defaultFlowIndex. Further helpers compare flows arc by arc and
 * convert raw solution values against a reference z.
 */
using System;

public partial class Network : ICloneable<Network>, ICloneable
{

#region methods


#region public methods

/// <summary>
/// Bumps identity and records the method name and parameters. It sets result to true, then hands y
/// to AppendToString, choosing the overload at runtime by y's actual type through dynamic. It
/// returns whatever result holds afterwards.
/// </summary>
public bool GetNetworkFlow(SolutionVariant yVar, object y, TimeSpan t)
{
    
    identity++;
    method = MethodName.GetNetworkFlow;
    parameters = new string[] { "SolutionVariant." + yVar };

    result = true;

    AppendToString((dynamic)y, t);

    return result;
}


/// <summary>
/// Returns false at the first arc whose flow is negative or above its capacity, and true when every
/// arc passes. An empty arcs array therefore passes.
/// </summary>
private bool IsCapacityConstraintRuleObeyed(FlowVariant xVar, FlowIndex xInd)
    {
        int cap = 0;
        float flow = 0;

        for (int m = 0; m < arcs.Length; m++)
        {
            cap = GetCapacity(xVar, xInd, arcs[m]);
            flow = GetFlow(xVar, xInd, arcs[m]);

            // Rounding to two decimals absorbs float noise. With a capacity of 5, a flow of 5.004
            // becomes 5.00 and passes, while 5.006 becomes 5.01 and fails.
            flow = (float)Math.Round(flow, 2, MidpointRounding.AwayFromZero);

            if (flow < 0.0f || flow > cap) return false;
        }

        return true;
    }

    /// <summary>
    /// Integer form: GetFlow with a rounding variant already yields an int, so no extra rounding is
    /// needed before the bounds test.
    /// </summary>
    private bool IsCapacityConstraintRuleObeyed(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd) // overloaded previous method to round infeasible numbers to the nearest integer
    {
        int cap = 0;
        int flow = 0;

        for (int m = 0; m < arcs.Length; m++)
        {
            cap = GetCapacity(xVar, xInd, arcs[m]);
            flow = GetFlow(xVar, xRndVar, xInd, arcs[m]);

            if (flow < 0 || flow > cap) return false;
        }

        return true;
    }

    /// <summary>
    /// For each vertex, fOut adds up outgoing flow and fInt subtracts incoming flow, so fInt holds
    /// minus the inflow. A source needs outflow F and no inflow, and a sink needs no outflow and
    /// inflow F. Any other vertex needs outflow equal to inflow. For example, inflow 2 and outflow
    /// 2 give fOut 2 and fInt -2, which passes.
    /// </summary>
    private bool IsFlowConservationRuleObeyed(FlowVariant xVar, FlowIndex xInd, float F)
    {
        // F is rounded the same way as the sums, so the exact != comparisons below compare like
        // with like.
        F = (float)Math.Round(F, 2, MidpointRounding.AwayFromZero);

        float fOut = 0;
        float fInt = fOut = fInt = 0;

        for (int n = 0; n < vertices.Length; n++)
        {

            for (int n_ = 0; n_ < vertices[n].a_out.Length; n_++)
            {
                fOut += GetFlow(xVar, xInd, vertices[n].a_out[n_]);
            }

            for (int n_ = 0; n_ < vertices[n].InArcs.Length; n_++)
            {
                fInt -= GetFlow(xVar, xInd, vertices[n].InArcs[n_]);
            }

            // The sums are rounded only after all arcs of the vertex are added, so per-arc float
            // error can build up before the two-decimal cut.
            fOut = (float)Math.Round(fOut, 2, MidpointRounding.AwayFromZero);
            fInt = (float)Math.Round(fInt, 2, MidpointRounding.AwayFromZero);

            if (vertices[n].src)
            {
                if (fOut != F || fInt != 0.0f) return false;
            }

            else if (vertices[n].sink)
            {
                if (fOut != 0.0f || fInt != -F) return false;
            }

            else if (fOut != -fInt) return false; // general network conditions must be checked at last

            // Resets both sums so the next vertex does not inherit this vertex's totals.
            fOut = fInt = 0;
        }

        return true;
    }

    /// <summary>
    /// Integer form of the conservation check; equality here is exact, with no rounding step.
    /// </summary>
    private bool IsFlowConservationRuleObeyed(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int F) // overload of the  previous method to round infeasible numbers in the Network.Flow to the nearest integer
    {
        int fOut = 0;
        int fInt = fOut = fInt = 0;

        for (int n = 0; n < vertices.Length; n++)
        {
            for (int n_ = 0; n_ < vertices[n].a_out.Length; n_++)
            {
                fOut += GetFlow(xVar, xRndVar, xInd, vertices[n].a_out[n_]);
            }

            for (int n_ = 0; n_ < vertices[n].InArcs.Length; n_++)
            {
                fInt -= GetFlow(xVar, xRndVar, xInd, vertices[n].InArcs[n_]);
            }

            if (vertices[n].src)
            {
                if (fOut != F || fInt != 0) return false;
            }

            else if (vertices[n].sink)
            {
                if (fOut != 0 || fInt != -F) return false;
            }

            else if (fOut != -fInt) return false; // general network conditions must be checked at last

            fOut = fInt = 0;
        }

        return true;
    }

    /// <summary>
    /// The null check runs first, so an all-zero flow is rejected even when F is 0 and it would
    /// otherwise pass conservation. The || operators skip the later checks once one fails.
    /// </summary>
    public bool IsFlowFeasible(FlowVariant xVar, FlowIndex xInd, float F)
    {
        if (IsFlowNull(xVar, xInd) || !IsCapacityConstraintRuleObeyed(xVar, xInd)
                    || !IsFlowConservationRuleObeyed(xVar, xInd, F)) return false;
        else return true;
    }

    public bool IsFlowFeasible(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int F) // overload of the previous method to round infeasible numbers to the nearest integer
    {
        if (IsFlowNull(xVar, xRndVar, xInd) || !IsCapacityConstraintRuleObeyed(xVar, xRndVar, xInd)
                    || !IsFlowConservationRuleObeyed(xVar, xRndVar, xInd, F)) return false;
        else return true;
    }

    public bool AreAbsoluteDeviationRelativeExactedFlowsFeasible()
    {
        // F is passed as the required amount that leaves the sources.
        return IsFlowFeasible(FlowVariant.AbsoluteExacted, defaultFlowIndex, F) &&
        IsFlowFeasible(FlowVariant.DeviationExacted, defaultFlowIndex, F) &&
        IsFlowFeasible(FlowVariant.RelativeExacted, defaultFlowIndex, F);
    }

    /// <summary>
    /// The relaxed counterparts of the exacted check; all three variants must pass, and evaluation
    /// stops at the first one that fails.
    /// </summary>
    public bool AreAbsoluteDeviationRelativeRelaxedFlowsFeasible()
    {
        return IsFlowFeasible(FlowVariant.AbsoluteRelaxed, defaultFlowIndex, F) &&
        IsFlowFeasible(FlowVariant.DeviationRelaxed, defaultFlowIndex, F) &&
        IsFlowFeasible(FlowVariant.RelativeRelaxed, defaultFlowIndex, F);
    }

    /// <summary>
    /// True only if every arc carries exactly zero flow, so an empty arcs array counts as null.
    /// </summary>
    private bool IsFlowNull(FlowVariant xVar, FlowIndex xInd) // auxiliary function for checking if a network flow is null
    {
        for (int m = 0; m < arcs.Length; m++) if (GetFlow(xVar, xInd, arcs[m]) != 0) return false;
        return true;
    }

    private bool IsFlowNull(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd) // overload of the previous method to round infeasible numbers to the nearest integer
    {
        for (int m = 0; m < arcs.Length; m++) if (GetFlow(xVar, xRndVar, xInd, arcs[m]) != 0) return false;
        return true;
    }

    /// <summary>
    /// On a float, % 1 leaves the fractional part, so a flow of 2.5 gives 0.5 and fails, while 3.0
    /// gives 0 and passes.
    /// </summary>
    private bool IsFlowInteger(FlowVariant xVar, FlowIndex xInd) // auxiliary function for checking if a network flow is composed of only integers
    {
        for (int m = 0; m < arcs.Length; m++) if (GetFlow(xVar, xInd, arcs[m]) % 1 != 0) return false;
        return true;
    }

    /// <summary>
    /// Exact per-arc equality with no rounding, returning false at the first arc that differs.
    /// </summary>
    private bool IsFlowEqualTo(FlowVariant xVar1, FlowVariant xVar2, FlowIndex xInd1, FlowIndex xInd2)
    {
        for (int m = 0; m < arcs.Length; m++) if (GetFlow(xVar1, xInd1, arcs[m]) != GetFlow(xVar2, xInd2, arcs[m])) return false;
        return true;
    }

    private bool IsFlowEqualTo(FlowVariant xVar1, FlowVariant xVar2, FlowRoundingVariant xRndVar1, FlowRoundingVariant xRndVar2, FlowIndex xInd1, FlowIndex xInd2) // overload of the previous method to round infeasible numbers to the nearest integer
    {
        for (int m = 0; m < arcs.Length; m++) if (GetFlow(xVar1, xRndVar1, xInd1, arcs[m]) != GetFlow(xVar2, xRndVar2, xInd2, arcs[m])) return false;
        return true;
    }

    /// <summary>
    /// Checks the given flow against each of the cardX temporary flows, indexed (m, -1) and read
    /// with the Round variant. A single match returns false. When cardX is 0 the result is true.
    /// </summary>
    public bool AreTemporaryFlowsUnequalTo(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd)
    {
        for (int m = 0; m < cardX; m++)
        {
            FlowIndex k = new FlowIndex();
            k.i = m; k.j = -1;

            if (IsFlowEqualTo(FlowVariant.Temporary, xVar, FlowRoundingVariant.Round, xRndVar, k, xInd)) return false;
        }
        return true;
    }
    
    /// <summary>
    /// Turns a raw y into the value for the variant. For y = 12 and z = 10, the integer deviation
    /// variants give 2 and the relative variants give 12/10 - 1 = 0.2. Because the relative branch
    /// divides a float, z = 0 gives infinity or NaN instead of throwing.
    /// </summary>
    public object GetSolution(SolutionVariant yVar, object y, int z)
    {
        switch (yVar)
        {
            case SolutionVariant.AbsoluteRelaxed:
                return (float)(dynamic)y;

            case SolutionVariant.DeviationApproximated:
            case SolutionVariant.DeviationExacted:
            case SolutionVariant.DeviationRelaxedRounding:
            case SolutionVariant.DeviationOptimal:
            case SolutionVariant.DeviationMaximalCost:
            case SolutionVariant.DeviationMinimalCost:
            case SolutionVariant.DeviationAverageCost:
            case SolutionVariant.DeviationZeroOneCost:
                return (int)(dynamic)y - z;

            case SolutionVariant.DeviationRelaxed:
                return (float)(dynamic)y - z;

            case SolutionVariant.RelativeApproximated:
            case SolutionVariant.RelativeExacted:
            case SolutionVariant.RelativeRelaxed:
            case SolutionVariant.RelativeRelaxedRounding:
            case SolutionVariant.RelativeOptimal:
            case SolutionVariant.RelativeMaximalCost:
            case SolutionVariant.RelativeMinimalCost:
            case SolutionVariant.RelativeAverageCost:
            case SolutionVariant.RelativeZeroOneCost:
                return (float)(dynamic)y / z - 1;
        }

        // Every variant not listed above, including the absolute variants other than
        // AbsoluteRelaxed, is returned as y cast to int.
        return (int)(dynamic)y;
    }

    #endregion // public methods

#region private methods


    /// <summary>
    /// Returns the stored exacted value for an approximated variant. Any other variant falls back
    /// to yAbsEx.
    /// </summary>
    private dynamic GetExactedSolution(SolutionVariant yVar)
    {
        switch (yVar)
        {
            case SolutionVariant.AbsoluteApproximated:
                return yAbsEx;

            case SolutionVariant.DeviationApproximated:
                return yDevEx;

            case SolutionVariant.RelativeApproximated:
                return relativeExactedSolution;
        }

        return yAbsEx;
    }



    #endregion // private methods

    #endregion // methods

} // class Network
