/*
 * Implements the scoring, selection, crossing, mutating and seeding steps of an evolutionary
 * search over a population of candidate flows held in the shared network object. Candidates are
 * scored by a min-max rule: MaximalProductEvaluation gives each one a worst-case product value,
 * the smallest of those maxima wins, and App.LSType decides whether the scan may stop early
 * against network._yProdMin. Parents for crossing are drawn at random or by tournament, skipping
 * the index passed as xIndDiffMin. The crossing and mutating dispatchers call network.Computing
 * routines and read its error state from Computing._e after each call. The population is seeded by
 * filling temporary slots, recording one value per slot in network._cardX_S.
 */
using System;

#region [Robust Minimal Cost Flow class]
public partial class RobustMinimalCostFlow
{
    /// <summary>
    /// RobustMinimalCostFlow efficiency evaluation of evolutionary algorithms
    /// </summary>

    #region [Functions for comparing results of the product evaluation]
    /// <summary>
    /// RobustMinimalCostFlow BeFS for finding the maximal solution success in a given x (or y): Gx => Fy
    /// </summary>
    public bool MinimalProductEvaluation(Network.FlowVariant xVar, Network.SolutionVariant yVar, out dynamic[] yProdMax, out Network.FlowIndex[] xIndProdMax,
        out dynamic yProdMin, out Network.FlowIndex xIndProdMin)
    {
        // Sized by network._cardMaxX, not by the loop count below, so that count must not exceed
        // _cardMaxX or the indexing yProdMax[i] overflows.
        yProdMax = new object[network._cardMaxX];
        xIndProdMax = new Network.FlowIndex[network._cardMaxX];
        // Sentinel start so the first candidate with a value is always accepted; a float sentinel
        // is used for the RelativeApproximated variant and an int one otherwise, matching the type
        // of the compared values.
        yProdMin = (yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue);
        xIndProdMin = new Network.FlowIndex() { i = 0, j = -1 };
        bool yFnd = false;

        // Optimal flows are scanned over network._cardS slots, every other variant over the
        // current population size network._cardX.
        int card = (xVar == Network.FlowVariant.Optimal ? network._cardS : network._cardX);
        for (int i = 0; i < card; i++)
        {
            Network.FlowIndex xIndAnl = new Network.FlowIndex() { i = i, j = -1 };
            // Min over maxima: a candidate counts only if MaximalProductEvaluation succeeds, and
            // "<=" keeps the later index on ties, e.g. maxima 7, 5, 5 give yProdMin 5 at index 2.
            if (MaximalProductEvaluation(xVar, xIndAnl, yVar, out yProdMax[i], out xIndProdMax[i]))
                if (yProdMax[i] <= yProdMin)
                {
                    yProdMin = yProdMax[i];
                    xIndProdMin.i = i;
                    yFnd = true;
                    // FirstImprovement returns as soon as the running minimum beats the stored
                    // global minimum network._yProdMin. Otherwise, as with BestImprovement or any
                    // other type, the scan continues over all candidates.
                    if (App.LSType == LocalSearchType.FirstImprovement)
                    {
                        if (yProdMin < network._yProdMin) return yFnd;
                    }
                    else if (App.LSType == LocalSearchType.BestImprovement) continue;
                }
        }
        // True when at least one candidate was evaluated successfully. yProdMax and xIndProdMax
        // then hold per-candidate results for every index scanned.
        return yFnd;
    }

    /// <summary>
    /// RobustMinimalCostFlow BeFS for finding the maximal solution success in a given x (or y): Gx => Fy
    /// </summary>
    private bool MinimalProductEvaluation(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarGet, Network.FlowIndex xIndSet, Network.SolutionVariant yVar,
        out dynamic[] yProdMax, out Network.FlowIndex[] xIndProdMax, out dynamic yProdMin, out Network.FlowIndex xIndProdMin)
    {
        // When no candidate succeeds, nothing is copied and false is returned, so the target flow
        // xVarSet at xIndSet is left unchanged.
        if (!MinimalProductEvaluation(xVarGet, yVar, out yProdMax, out xIndProdMax, out yProdMin, out xIndProdMin)) return false;
        // Copies the winning flow of variant xVarGet at the chosen index into variant xVarSet at
        // xIndSet, rounded per xRndVarGet.
        network.GetIntegerFlow_SetIntegerFlow(xVarGet, xVarSet, xRndVarGet, xIndProdMin, xIndSet);
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow BeFS for finding the maximal solution success in a given x (or y): Gx => Fy
    /// </summary>
    private bool MinimalProductEvaluation(Network.FlowIndex[] xInda, Network.FlowIndex xIndDiffMin, Network.SolutionVariant yVar, out dynamic yProdMin, out Network.FlowIndex xIndProdMin)
    {
        yProdMin = (yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue);
        xIndProdMin = new Network.FlowIndex() { i = 0, j = -1 };
        bool yFnd = false;

        // Works only on values already stored in network._yProdMax, so MaximalProductEvaluation
        // must have filled them for these indices beforehand. The excluded index xIndDiffMin.i is
        // skipped, and ties keep the later subset member.
        for (int i = 0; i < xInda.Length; i++)
            if (xInda[i].i != xIndDiffMin.i)
                if (network._yProdMax[xInda[i].i] <= yProdMin)
                {
                    yProdMin = network._yProdMax[xInda[i].i];
                    xIndProdMin.i = xInda[i].i;
                    yFnd = true;
                }
        return yFnd;
    }

    /// <summary>
    /// RobustMinimalCostFlow BeFS for finding the maximal solution success in a given x (or y): Gx => Fy
    /// </summary>
    private bool SimilarProductEvaluation(Network.SolutionVariant yVar, dynamic yProdMin, out float yQuotSim, out dynamic yProdSim, out Network.FlowIndex xIndProdSim)
    {
        yQuotSim = 1f;
        yProdSim = (yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue);
        xIndProdSim = new Network.FlowIndex() { i = 0, j = -1 };
        bool yFnd = false;

        float yQuot = 1f;

        // With App.YSim unset, no similarity search is done and the method returns false with the
        // initial outputs.
        if (App.YSim != null)
        {
            for (int i = 0; i < network._cardX; i++)
            {
                Network.FlowIndex xIndAnl = new Network.FlowIndex() { i = i, j = -1 };
                yQuot = network.GetSolutionQuotient(yProdMin, xIndAnl);
                // App.YSim acts as a percentage bound, e.g. YSim 20 accepts a quotient of 0.15
                // because 15 <= 20. Since yQuotSim starts at 1, a quotient above 1 is never
                // accepted, and each later match must be no larger than the best so far.
                if (yQuot * 100 <= App.YSim && yQuot <= yQuotSim)
                {
                    yQuotSim = yQuot;
                    // The product value is read from the stored network._yProdMax entry rather
                    // than recomputed.
                    yProdSim = network._yProdMax[i];
                    xIndProdSim.i = i;
                    yFnd = true;
                    // FirstImprovement takes the first match below the threshold; otherwise the
                    // scan keeps the smallest quotient, with ties going to the later index.
                    if (App.LSType == LocalSearchType.FirstImprovement) return yFnd;
                    if (App.LSType == LocalSearchType.BestImprovement) continue;
                }
            }
        }
        return yFnd;
    }
    #endregion

    #region [Functions for selecting results for the crossing]
    /// <summary>
    /// RobustMinimalCostFlow random selection of products to implement an crossing operator
    /// </summary>
    private bool RandomSelection(Network.FlowIndex xIndDiffMin, Network.SolutionVariant yVar, out dynamic yProdMax, out Network.FlowIndex xIndProdMax)
    {
        yProdMax = (yVar == Network.SolutionVariant.RelativeApproximated ? float.MinValue : int.MinValue);
        xIndProdMax = new Network.FlowIndex() { i = 0, j = -1 };

        // First draw over the population indices. A second draw is made only when the first hits
        // the excluded index xIndDiffMin.i, passing that index as a third argument.
        int r = App.GetRandValue(0, network._cardX);
        // The initial yProdMax sentinel above is always overwritten here, so this method always
        // returns true.
        if (r == xIndDiffMin.i) r = App.GetRandValue(0, network._cardX, xIndDiffMin.i);

        yProdMax = network._yProdMax[r];
        xIndProdMax.i = r;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow tournament selection to implement an crossing operator
    /// </summary>
    private bool TournamentSelection(Network.FlowIndex xIndDiffMin, Network.SolutionVariant yVar, out dynamic yProdMin, out Network.FlowIndex xIndProdMin)
    {
        yProdMin = (yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue);
        xIndProdMin = new Network.FlowIndex() { i = 0, j = -1 };

        int[] ivs = new int[0];
        // Picks a random subset of population indices, sized by App.GetSubsetSize, and fails the
        // selection if randomizing fails.
        if (!App.ArrayRandomize(out ivs, network._cardX, App.GetSubsetSize(network._cardX))) return false;

        Network.FlowIndex[] xInda = new Network.FlowIndex[ivs.Length];
        for (int i = 0; i < xInda.Length; i++)
            xInda[i] = new Network.FlowIndex() { i = ivs[i], j = -1 };

        // A one-member tournament made up only of the excluded index would leave no candidate, so
        // it falls back to random selection instead.
        if (xInda.Length == 1 && xInda[0].i == xIndDiffMin.i) return RandomSelection(xIndDiffMin, yVar, out yProdMin, out xIndProdMin);
        // The tournament winner is the subset member with the smallest stored maximum product,
        // excluding xIndDiffMin.i.
        return MinimalProductEvaluation(xInda, xIndDiffMin, yVar, out yProdMin, out xIndProdMin);
    }
    #endregion

    #region [Functions of the main algorithm]
    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of crossing operators
    /// </summary>
    private bool FlowHarmonizingOperation(Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out bool xCro)
    {
        xCro = false;
        // xCro reports only whether the harmonizing changed anything; the result is written to the
        // Crossing variant at the default index.
        if (network.Computing.TemporaryFlowHarmonizing(Network.FlowVariant.Crossing, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp1, xIndTemp2, network.FlowTotal)) xCro = true;
        // An error recorded in Computing._e makes the operation fail even when xCro was set, so
        // callers must check the return value before xCro.
        if (network.Computing._e != null) return false;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of crossing operators
    /// </summary>
    private bool FlowComposingOperation(Network.FlowIndex xIndUnit1, Network.FlowIndex xIndUnit2, out bool xCro)
    {
        xCro = false;
        int cardUnit = 0;
        // cardUnit is an out value required by the call and is not used further.
        if (network.Computing.UnitaryFlowComposing(Network.FlowVariant.Crossing, Network._xIndDef, xIndUnit1, xIndUnit2, out cardUnit)) xCro = true;
        if (network.Computing._e != null) return false;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of crossing operators
    /// </summary>
    private bool FlowCenteringOperation(Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out bool xCro)
    {
        xCro = false;
        int card = 0;
        // The returned count is discarded; like the other operators, the error state is checked
        // separately from the crossing flag.
        if (network.Computing.TemporaryFlowCenteringAndRounding(Network.FlowVariant.Crossing, Network._xIndDef, xIndTemp1, xIndTemp2, out card)) xCro = true;
        if (network.Computing._e != null) return false;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of crossing operators
    /// </summary>
    private bool FlowCrossingOperation(FlowCrossingOperationType xCroOperType, Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out bool xCro)
    {
        xCro = false;
        switch (xCroOperType)
        {
            // Any value not listed here returns false with no crossing done.
            case FlowCrossingOperationType.FlowHarmonizing: return FlowHarmonizingOperation(xIndTemp1, xIndTemp2, out xCro);
            case FlowCrossingOperationType.FlowComposing: return FlowComposingOperation(xIndTemp1, xIndTemp2, out xCro);
            case FlowCrossingOperationType.FlowCentering: return FlowCenteringOperation(xIndTemp1, xIndTemp2, out xCro);
        }
        return false;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of mutating operators
    /// </summary>
    private bool LocalSearchOperation(Network.FlowIndex xIndTemp, Network.SolutionVariant yVar, out bool xMut)
    {
        xMut = false;
        // Seeds the temporary product solution with the current best before the search runs, so
        // the result read back afterwards starts from that best.
        network.SetTemporaryProductSolution(network._yProdMin, network._xIndProdMin);
        // The parent flow at xIndTemp is copied into the Mutating variant's default slot, which is
        // the flow the local search then improves.
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, xIndTemp, Network._xIndDef);
        // Runs cost-reducing local search from a random initialization on the Mutating flow.
        // Failure aborts before the best solution is updated.
        if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round,
            Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, true, out xMut)) return false;
        // On success, the temporary product and its index become the minimal product solution.
        network.SetMinimalProductSolution(network._yProdTemp, network._xIndProdTemp);
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of mutating operators
    /// </summary>
    private bool CostReducingOperation(Network.FlowIndex xIndTemp, out bool xMut)
    {
        xMut = false;
        // Draws a random optimal-flow index v, excluding the value recorded in _cardX_S for this
        // slot; for slots seeded from an optimal flow, that is its own source index.
        int v = App.GetRandValue(0, network._cardS, network._cardX_S[xIndTemp.i]);
        if (network.Computing.TemporaryCostReducing(Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp, v, network.FlowTotal)) xMut = true;
        if (network.Computing._e != null) return false;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of mutating operators
    /// </summary>
    private bool FlowPerturbingOperation(Network.FlowIndex xIndTemp, out bool xMut)
    {
        xMut = false;
        // Perturbs the slot's flow into the Mutating variant. xMut and the return value follow the
        // same split as the other operators.
        if (network.Computing.TemporaryFlowPerturbing(Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp, network.FlowTotal)) xMut = true;
        if (network.Computing._e != null) return false;
        return true;
    }

    /// <summary>
    /// RobustMinimalCostFlow functions for diffrent types of mutating operators
    /// </summary>
    /// <param name="xMut">mutacja wykonana</param>
    private bool FlowMutatingOperation(FlowMutatingOperationType xMutOperType, Network.FlowIndex xIndTemp, Network.SolutionVariant yVar, out bool xMut)
    {
        xMut = false;
        switch (xMutOperType)
        {
            // Any value not listed here returns false with no mutation done.
            case FlowMutatingOperationType.LocalSearch: return LocalSearchOperation(xIndTemp, yVar, out xMut);
            case FlowMutatingOperationType.CostReducing: return CostReducingOperation(xIndTemp, out xMut);
            case FlowMutatingOperationType.FlowPerturbing: return FlowPerturbingOperation(xIndTemp, out xMut);
        }

        return false;
    }

    /// <summary>
    /// RobustMinimalCostFlow <x_S/x?> initial structures (satellites) defined as optimal minimal-cost flow initializations
    /// </summary>
    private bool OptimalMaximalMinimalAverageZeroOneCostInsertion()
    {
        // Rebuilds the population from scratch: the size counter is reset and _cardX_S gets one
        // entry per slot, up to network._cardP.
        network._cardX = 0;
        network._cardX_S = new int[network._cardP];

        if (App.XCMax != null)
        {
            Network.FlowIndex xIndTemp = new Network.FlowIndex() { i = network._cardX, j = -1 };
            if (!MaximalCostInsertion(xIndTemp)) return false;

            // Each enabled cost-based flow takes the next slot in a fixed order: maximal, minimal,
            // average, then zero-one. The App setting's value is recorded for that slot.
            network._cardX_S[network._cardX++] = App.XCMax.Value;
        }

        if (App.XCMin != null)
        {
            Network.FlowIndex xIndTemp = new Network.FlowIndex() { i = network._cardX, j = -1 };
            if (!MinimalCostInsertion(xIndTemp)) return false;

            network._cardX_S[network._cardX++] = App.XCMin.Value;
        }

        if (App.XCAvg != null)
        {
            Network.FlowIndex xIndTemp = new Network.FlowIndex() { i = network._cardX, j = -1 };
            if (!AverageCostInsertion(xIndTemp)) return false;

            network._cardX_S[network._cardX++] = App.XCAvg.Value;
        }

        if (App.XC0_1 != null)
        {
            Network.FlowIndex xIndTemp = new Network.FlowIndex() { i = network._cardX, j = -1 };
            if (!ZeroOneCostInsertion(xIndTemp)) return false;

            network._cardX_S[network._cardX++] = App.XC0_1.Value;
        }

        //--> wpisanie rozwiązań optymalnych w miejsca parametrycznych wg ich kolejności
        for (int i = 0; i < network._cardS; i++)
        {
            // Stops once all _cardP slots are filled. Example: _cardP 5 with XCMax and XCMin set
            // fills slots 0 and 1, then optimal flows 0, 1 and 2 in slots 2 to 4, and returns at i
            // 3.
            if (network._cardX >= network._cardP) return true;

            Network.FlowIndex xIndOpt = new Network.FlowIndex() { i = i, j = -1 };
            Network.FlowIndex xIndTemp = new Network.FlowIndex() { i = network._cardX, j = -1 };

            if (!OptimalInsertion(xIndOpt, xIndTemp)) return false;

            // For optimal seeds, the recorded value is the optimal flow's own index. If _cardS
            // runs out first, the population stays smaller than _cardP and the method still
            // returns true.
            network._cardX_S[network._cardX++] = i;
        }

        return true;
    }

    /// <summary>
    /// Copies optimal flow xIndOpt into temporary slot xIndTemp. When the composing crossing type
    /// is enabled, the copy is also decomposed so that operator can work on it; a failed
    /// decomposition fails the insertion.
    /// </summary>
    private bool OptimalInsertion(Network.FlowIndex xIndOpt, Network.FlowIndex xIndTemp)
    {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Optimal, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, xIndOpt, xIndTemp);
        if (App.XCroOperTypeComp && !network.Computing.TemporaryFlowDecomposing(xIndTemp, network.FlowTotal)) return false;
        return true;
    }

    /// <summary>
    /// Same pattern as OptimalInsertion, but the source is the single maximal-cost flow at the
    /// default index.
    /// </summary>
    private bool MaximalCostInsertion(Network.FlowIndex xIndTemp)
    {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.MaximalCost, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp);
        if (App.XCroOperTypeComp && !network.Computing.TemporaryFlowDecomposing(xIndTemp, network.FlowTotal)) return false;
        return true;
    }

    /// <summary>
    /// Same pattern, with the minimal-cost flow at the default index as source.
    /// </summary>
    private bool MinimalCostInsertion(Network.FlowIndex xIndTemp)
    {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.MinimalCost, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp);
        if (App.XCroOperTypeComp && !network.Computing.TemporaryFlowDecomposing(xIndTemp, network.FlowTotal)) return false;
        return true;
    }

    /// <summary>
    /// Same pattern, with the average-cost flow at the default index as source.
    /// </summary>
    private bool AverageCostInsertion(Network.FlowIndex xIndTemp)
    {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.AverageCost, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp);
        if (App.XCroOperTypeComp && !network.Computing.TemporaryFlowDecomposing(xIndTemp, network.FlowTotal)) return false;
        return true;
    }

    /// <summary>
    /// Same pattern, with the zero-one-cost flow at the default index as source.
    /// </summary>
    private bool ZeroOneCostInsertion(Network.FlowIndex xIndTemp)
    {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.ZeroOneCost, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp);
        if (App.XCroOperTypeComp && !network.Computing.TemporaryFlowDecomposing(xIndTemp, network.FlowTotal)) return false;
        return true;
    }
    #endregion
}
#endregion
