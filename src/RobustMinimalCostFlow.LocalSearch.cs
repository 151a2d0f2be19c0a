/*
 * Runs a scenario-driven local search over integer flows on a network whose arcs carry one cost
 * per scenario. An initialization strategy first sets the starting flow. Each local-search step
 * then rebuilds a population of candidate flows: it seeds one candidate for each scenario where a
 * cost reduction succeeds, then repeatedly expands only the slots added in the previous round
 * until a round adds nothing or the population is full. The candidate chosen by
 * SetMinimalProductSolution is verified and copied back as the next start, and the search stops
 * when the tracked product stops falling or App.LSIter is reached. The population count
 * network._cardX and the slot-to-scenario table network._cardX_S are shared state that the
 * builders reset or advance in place.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


using System.Linq.Expressions;

public partial class RobustMinimalCostFlow
{

    #region private methods
    #region single-step methods
    /// <summary>
    /// Centers and rounds the flow in place, then scores it by its largest per-scenario product.
    /// The resulting value goes to network.yProdMin and its scenario index to network.xIndProdMin.
    /// Returns false if either step fails.
    /// </summary>
    private Boolean FlowCenteringInitialization(
        Network.FlowVariant xVar,
        Network.FlowIndex xInd,
        Network.SolutionVariant yVar
        )
    {
        // Iteration count reported by the centering routine; it is only received here and not used
        // afterwards.
        Int32 xIt = 0;

        if (!network.Computing.OptimalFlowCenteringAndRounding(
            xVar, // Initial flow
            xInd,
            out xIt
            ))
        {
            return false;
        }

        // Fails only when no scenario was compared, for example when network._cardS is zero.
        if (!MaximalProductEvaluation(
            xVar,
            xInd,
            yVar,
            out network.yProdMin,
            out network.xIndProdMin))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Selects the initialization strategy. An unknown enum value returns false, so the caller
    /// aborts the search before any loop runs.
    /// </summary>
    private Boolean LocalSearchInitialization(
        LocalSearchInitializationType lsInitType,
        Network.FlowVariant xVar,
        Network.FlowIndex xInd,
        Network.SolutionVariant yVar)
    {
        switch (lsInitType)
        {
            case LocalSearchInitializationType.Random:
                return RandomInitialization(
                    xVar,
                    xInd,
                    yVar);
            case LocalSearchInitializationType.Single:
                return SingleInitialization(
                    xVar,
                    xInd,
                    yVar);
            case LocalSearchInitializationType.Multiple:
                return MultipleInitialization(
                    xVar,
                    xInd,
                    yVar);
            case LocalSearchInitializationType.FlowCentering:
                return FlowCenteringInitialization(
                    xVar,
                    xInd,
                    yVar
                    );
            default:
                return false;
        }
    }

    /// <summary>
    /// Builds one population of candidate flows for flow value x. Slots are written in order, and
    /// _cardX_S records the scenario each slot was reduced under. icRed reports whether the
    /// per-scenario seeding pass added anything. Returns true when expansion finishes or the
    /// population reaches _cardN. Returns false when some reduction fails and the x == F case with
    /// no pending Computing._e does not apply.
    /// </summary>
    private Boolean RobustMinimalCostFlowFindingByCostReducing(
        Network.FlowVariant xVar,
        Network.FlowRoundingVariant xRndVar,
        Network.FlowIndex xInd,
        Int32 x, Int32 F,
        Boolean xMut,
        out Boolean icRed)
    {
        Network.FlowVariant xVarRed = Network.FlowVariant.Initial;
        // Candidates are stored in the mutating variant when xMut is set and in the crossing
        // variant otherwise. The caller later reads the winner from the same variant.
        Network.FlowVariant costReducingVar =
            xMut ?
            Network.FlowVariant.Mutating :
            Network.FlowVariant.Crossing;
        Network.FlowRoundingVariant xRndVarRed =
            Network.FlowRoundingVariant.Round;

        icRed = false;
        Boolean costReducingAdded = false;
        Int32 mutCRedCntr = 0;
        Int32 prevVInd = 0, lastAddedInd = 0;
        // first segment of cost decreasing loop
        network.NullifyFlow(costReducingVar, Network._xIndDef);
        // After the candidate variant at the default index has been cleared, the current flow
        // (xVar at xInd, rounded by xRndVar) is copied into the Initial variant at the default
        // index. The reduction routines start from that copy.
        network.GetIntegerFlow_SetIntegerFlow(xVar,
            xVarRed,
            xRndVar,
            xInd, Network._xIndDef);
        // Resets the population, so any candidates left from an earlier iteration are discarded.
        // The scenario table is sized by _cardN, which matches the capacity check below.
        network._cardX = 0;
        network._cardX_S = new Int32[network._cardN];

        // Seeding pass. Each scenario gets at most one chance to add a first candidate.
        for (Int32 sInd = 0; sInd < network._cardS; sInd++)
        {
            // Population full: stop with success and keep the slots filled so far.
            if (network._cardX >= network._cardN)
                return true;

            // The new candidate always goes into the next free slot, _cardX. j = -1 appears to
            // mark a single-level index.
            Network.FlowIndex temporaryInd = new Network.FlowIndex
            {
                i = network._cardX,
                j = -1
            };
            if (App.Debug)
            {
                network.WallClock.Restart();
            }
            if (network.Computing.InitialCostReducing(
                costReducingVar,
                xRndVarRed,
                temporaryInd, sInd, x
                ))
            {
                if (App.Debug)
                {
                    network.AppendToString("InitialCostReducing", new String[]{
                    "FlowVariant." + costReducingVar.ToString(),
                    "FlowIndex[" + temporaryInd.i.ToString() + ", " + temporaryInd.j.ToString() + "]",
                    "Scenario[" + sInd.ToString() + "]",
                    "FlowValue[" + x.ToString() + "]"
                });
                }

                // Records the scenario for this slot, then advances the count. Later expansion
                // reuses this scenario for every descendant of the slot.
                network._cardX_S[network._cardX++] = sInd;
                icRed = true;
            }
            else if (x == F && network.Computing._e == null)
                continue;
            else
            {
                // cannot reduce the cost of flows for any scenarios for a given flow value
                return false;
            }
        }

        // Expansion runs only if seeding added something. mutCRedCntr holds how many slots the
        // previous round added.
        costReducingAdded = network._cardX != 0;
        mutCRedCntr = network._cardX;
        while (costReducingAdded)
        {
            costReducingAdded = false;

            prevVInd = network._cardX;
            // Start of the previous round's additions. Example: seeding fills slots 0..2
            // (mutCRedCntr 3), so round one expands 0..2. If that round adds slots 3 and 4, round
            // two has prevVInd 5 and lastAddedInd 3, so only 3..4 are expanded.
            lastAddedInd = network._cardX - mutCRedCntr;
            mutCRedCntr = 0;

            // The upper bound is fixed at the round's start. Slots appended during this round wait
            // for the next round.
            for (Int32 vInd = lastAddedInd; vInd < prevVInd; vInd++)
            {
                if (network._cardX >= network._cardN)
                    return true;

                Network.FlowIndex tempPrevInd = new Network.FlowIndex
                {
                    i = vInd,
                    j = -1
                };
                Network.FlowIndex tempCurrInd = new Network.FlowIndex
                {
                    i = network._cardX,
                    j = -1
                };
                // A derived candidate inherits the scenario of the slot it came from.
                Int32 sInd = network._cardX_S[vInd];
                if (App.Debug)
                {
                    network.WallClock.Restart();
                }
                // Tries to reduce from slot vInd (tempPrevInd) into the new slot _cardX
                // (tempCurrInd) under the same scenario.
                if (network.Computing.TemporaryCostReducing(
                    costReducingVar,
                    xRndVarRed,
                    tempCurrInd, tempPrevInd, sInd, x
                    ))
                {
                    if (App.Debug)
                    {
                        network.AppendToString("TemporaryCostReducing", new String[]{
                            "FlowVariant." + costReducingVar.ToString(),
                            "FlowIndex[" + tempCurrInd.i.ToString() + ", " + tempCurrInd.j.ToString() + "]",
                            "TemporaryFlowIndex[" + tempPrevInd.i.ToString() + ", " + tempPrevInd.j.ToString() + "]",
                             "Scenario[" + sInd.ToString() + "]",
                             "FlowValue[" + x.ToString() + "]"
                        });
                    }
                    network._cardX_S[network._cardX++] = sInd;
                    costReducingAdded = true;
                    mutCRedCntr++;
                }
                else if (x == F && network.Computing._e == null)
                    continue;
                else
                {
                    // cannot reduce the cost of flows for any scenarios for a given flow value
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Outer local search. Each pass rebuilds the population, asks SetMinimalProductSolution for a
    /// winner, verifies it and copies it into xVar at xInd as the next start. cRed is true if at
    /// least one winner was adopted. The result is that of the last population build, or false if
    /// none ran.
    /// </summary>
    private Boolean RobustMinimalCostFlowFindingByCostReducing(
        LocalSearchInitializationType lsInitType,
        Network.FlowVariant xVar,
        Network.FlowRoundingVariant xRndVar,
        Network.FlowIndex xInd,
        Network.SolutionVariant yVar,
        Int32 x, Int32 F, Boolean xMut,
        out Boolean cRed)
    {
        Network.FlowVariant costReducingVar =
            xMut ?
            Network.FlowVariant.Mutating :
            Network.FlowVariant.Crossing;
        Network.FlowRoundingVariant xRndVarRed =
            Network.FlowRoundingVariant.Round;

        cRed = false;
        Boolean costReducingAdded = false,
            icRed = false;
        // Best product seen so far, starting from the type's maximum. It is float for
        // RelativeApproximated and int otherwise, which matches the numeric kind GetSolution
        // yields for that variant.
        dynamic yProdMinB = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
        // lsKCntr counts adopted winners and is checked against App.LSIter. lsPCntr counts
        // consecutive passes whose product equals the best so far. lsIterCntr only labels debug
        // output.
        Int32 lsKCntr = 1;
        Int32 lsPCntr = 1;
        Int32 lsIterCntr = 1;

        // Sets the candidate cardinality for the chosen variant and clears the minimal-product
        // solution. SetFlowsCardinality after the loop is the counterpart call.
        network.SetMutatingFlowsCardinality(xMut);
        network.SetMinimalProductSolution(null, Network._xIndDef);

        // The percent argument is 0 or 1 depending on xMut. The counters and the current best
        // product travel in the user-state array.
        App.MainForm.BW1.ReportProgress(Convert.ToInt32(xMut), new object[] { lsKCntr, lsPCntr, network._yProdMin });
        if (App.Debug)
        {
            network.WallClock.Restart();
        }
        if (!LocalSearchInitialization(
            lsInitType,
            xVar,
            xInd,
            yVar))
        {
            return false;
        }

        if (App.Debug)
        {
            network.AppendToString("LocalSearchInitialization", new String[]{
                    "LocalSearchInitializationType." + lsInitType.ToString(),
                    "FlowVariant." + xVar.ToString(),
                    "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]",
                    "SolutionVariant." + yVar.ToString()
                });
        }

        // Continues while the iteration limit is unset or not yet exceeded, and while the product
        // has not repeated. One repeat sets lsPCntr to 2, which ends the loop.
        while ((!App.LSIter.HasValue || lsKCntr <= App.LSIter.Value) && lsPCntr <= 1)
        {
            App.MainForm.BW1.ReportProgress(Convert.ToInt32(xMut), new object[] { lsKCntr, lsPCntr, network._yProdMin });
            if (App.Debug)
            {
                network.WallClock.Restart();
            }

            if (App.Debug)
            {
                network.AppendToString("while", new String[]{
                "i[" + lsKCntr.ToString() + "]",
                "j[" + lsPCntr.ToString() + "]",
                "k[" + (lsIterCntr++).ToString() + "]"
                });
            }
            if (App.Debug)
            {
                network.WallClock.Restart();
            }
            // Stops if the build fails or if no scenario could seed a candidate. The build's
            // result is kept as this method's return value.
            if (!(costReducingAdded = RobustMinimalCostFlowFindingByCostReducing(
                xVar,
                xRndVar,
                xInd,
                x, F,
                xMut,
                out icRed)) || !icRed)
            {
                break;
            }

            if (App.Debug)
            {
                network.AppendToString("RobustMinimalCostFlowFindingByCostReducing", new String[]{
                    "FlowVariant." + xVar.ToString(),
                    "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]",
                    "Flow[" + x.ToString() + "]",
                    "FlowValue[" + F.ToString() + "]",
                    "MutatingFlow[" + xMut.ToString() + "]"
                });
            }

            if (App.Debug)
            {
                network.WallClock.Restart();
            }
            // When a winner is reported, network._xIndProdMin names its slot in the candidate
            // variant and network._yProdMin holds its product. A false result ends the search.
            if (network.SetMinimalProductSolution(
                costReducingVar,
                network._xIndProdMin,
                yVar,
                false))
            {
                if (App.Debug)
                {
                    network.AppendToString("SetMinimalProductSolution", new String[]{
                    "FlowVariant." + costReducingVar.ToString(),
                    "FlowIndex[" + network._xIndProdMin.i.ToString() + ", " + network._xIndProdMin.j.ToString() + "]",
                    "SolutionVariant." + yVar.ToString()
                });
                }

                // A winner that fails verification for flow value x aborts the whole search with
                // false.
                if (!network.VerifyFlow(costReducingVar, xRndVarRed, network._xIndProdMin, x))
                    return false;
                // Copies the winner back to xVar at xInd. The next population build then starts
                // from it.
                network.GetIntegerFlow_SetIntegerFlow(
                    costReducingVar,
                    xVar,
                    xRndVarRed,
                    network._xIndProdMin,
                    xInd);

                lsKCntr++;
                // Example: best 12 and new product 12 gives lsPCntr 2, which stops the loop. A new
                // product of 10 resets lsPCntr to 1.
                lsPCntr = yProdMinB == network._yProdMin ? lsPCntr + 1 : 1;

                // A lower product becomes the new best. A higher one makes the search return
                // false. Equal values leave the best unchanged.
                if (yProdMinB > network._yProdMin)
                    yProdMinB = network._yProdMin;
                else
                {
                    if (yProdMinB < network._yProdMin)
                        return false;
                }
                cRed = true;
                continue;
            }
            break;
        }// local search loop

        // Reached only through a break or by exhausting the loop condition. The early returns
        // above skip this call.
        network.SetFlowsCardinality(xMut);

        return costReducingAdded;
    }

    /// <summary>
    /// Builds a population for flow mutation. It is seeded by
    /// OptimalMaximalMinimalAverageZeroOneCostInsertion, and each new candidate comes from
    /// LocalSearchOperation on a previous-round slot. The capacity here is _cardP, and the method
    /// returns true once that capacity is hit or a round adds nothing.
    /// </summary>
    private Boolean LocalSearchInitialization(
        Network.SolutionVariant yVar)
    {
        Boolean populationCostReducingAdded = false,
            xMut = false;

        Int32 lstMutIdx = 0,
            prevVInd,
            currVInd;

        if (!OptimalMaximalMinimalAverageZeroOneCostInsertion())
            return false;

        // currVInd plays the role of mutCRedCntr in the scenario builder: the number of slots
        // added in the previous round.
        populationCostReducingAdded = network._cardX != 0;
        currVInd = network._cardX;
        while (populationCostReducingAdded)
        {
            populationCostReducingAdded = false;
            prevVInd = network._cardX;
            // Start of the last round's additions. On the first round currVInd is _cardX, so
            // the start is 0 and every inserted flow is expanded.
            lstMutIdx = network._cardX - currVInd;
            currVInd = 0;
            for (Int32 _vInd = lstMutIdx; _vInd < prevVInd; _vInd++)
            {
                // Population full: return success with the slots filled so far.
                if (network._cardX >= network._cardP)
                    return true;

                Network.FlowIndex _tempPrevInd = new Network.FlowIndex
                {
                    i = _vInd,
                    j = -1
                };
                Network.FlowIndex _tempCurrInd = new Network.FlowIndex
                {
                    i = network._cardX,
                    j = -1
                };
                // A failed operation, or one that reports no mutation, skips this slot without
                // stopping the round.
                if (!LocalSearchOperation(_tempPrevInd, yVar, out xMut)||!xMut)
                {
                        continue;
                }

                // Inserts the mutating flow from the default index into the next free slot. A
                // failed insertion also just skips this slot.
                if (!FlowCrossingOrMutatingInsertion(
                    Network.FlowVariant.Mutating,
                    Network.FlowRoundingVariant.Round,
                    Network._xIndDef,
                    _tempCurrInd
                    ))
                {
                    continue;
                }

                // The new slot inherits the source slot's scenario. The left-hand index is read
                // before _cardX is incremented.
                network._cardX_S[network._cardX++] = network._cardX_S[_vInd];
                populationCostReducingAdded = true;
                currVInd++;
            }
        }
        return true;
    }

    /// <summary>
    /// Same generation scheme as LocalSearchInitialization(yVar), but each new candidate comes from
    /// CostReducingOperation, and yVar is not involved.
    /// </summary>
    private Boolean CostReducingInitialization()
    {
        Boolean populationCostReducingAdded = false,
            xMut = false;

        Int32 lstMutIdx = 0,
            prevVInd,
            currVInd;

                // If the seed insertion fails, nothing is expanded and false is returned.
                if (!OptimalMaximalMinimalAverageZeroOneCostInsertion())
            return false;

        populationCostReducingAdded = network._cardX != 0;
        currVInd = network._cardX;
        while (populationCostReducingAdded)
        {
            populationCostReducingAdded = false;
            prevVInd = network._cardX;
            lstMutIdx = network._cardX - currVInd;
            currVInd = 0;
            for (Int32 _vInd = lstMutIdx; _vInd < prevVInd; _vInd++)
            {
                if (network._cardX >= network._cardP)
                    return true;

                Network.FlowIndex _tempPrevInd = new Network.FlowIndex
                {
                    i = _vInd,
                    j = -1
                };
                Network.FlowIndex _tempCurrInd = new Network.FlowIndex
                {
                    i = network._cardX,
                    j = -1
                };
                // Skips the slot when the operation fails or reports no mutation.
                if (!CostReducingOperation(_tempPrevInd, out xMut)||!xMut)
                {
                    continue;
                }

                if (!FlowCrossingOrMutatingInsertion(
                    Network.FlowVariant.Mutating,
                    Network.FlowRoundingVariant.Round,
                    Network._xIndDef,
                    _tempCurrInd
                    ))
                {
                    continue;
                }

                // Appends the candidate under its parent's scenario and counts it toward the next
                // round's range.
                network._cardX_S[network._cardX++] = network._cardX_S[_vInd];
                populationCostReducingAdded = true;
                currVInd++;
            }
        }
        return true;
    }

    /// <summary>
    /// Same generation scheme again, with FlowPerturbingOperation producing each candidate.
    /// </summary>
    private Boolean FlowPerturbingInitialization()
    {
        Boolean populationCostReducingAdded = false,
            xMut = false;

        Int32 lstMutIdx = 0,
            prevVInd,
            currVInd;

                if (!OptimalMaximalMinimalAverageZeroOneCostInsertion())
            return false;

        populationCostReducingAdded = network._cardX != 0;
        currVInd = network._cardX;
        while (populationCostReducingAdded)
        {
            populationCostReducingAdded = false;
            prevVInd = network._cardX;
            lstMutIdx = network._cardX - currVInd;
            currVInd = 0;
            for (Int32 _vInd = lstMutIdx; _vInd < prevVInd; _vInd++)
            {
                if (network._cardX >= network._cardP)
                    return true;

                Network.FlowIndex _tempPrevInd = new Network.FlowIndex
                {
                    i = _vInd,
                    j = -1
                };
                Network.FlowIndex _tempCurrInd = new Network.FlowIndex
                {
                    i = network._cardX,
                    j = -1
                };
                // Skips the slot when perturbing fails or reports no mutation.
                if (!FlowPerturbingOperation(_tempPrevInd, out xMut)||!xMut)
                {
                    continue;
                }

                if (!FlowCrossingOrMutatingInsertion(
                    Network.FlowVariant.Mutating,
                    Network.FlowRoundingVariant.Round,
                    Network._xIndDef,
                    _tempCurrInd
                    ))
                {
                    continue;
                }

                // Appends the candidate under its parent's scenario and counts it for the next
                // round.
                network._cardX_S[network._cardX++] = network._cardX_S[_vInd];
                populationCostReducingAdded = true;
                currVInd++;
            }
        }
        return true;
    }

    /// <summary>
    /// Dispatches on the mutation-initialization kind. Only the LocalSearch variant uses yVar, and
    /// an unknown kind returns false.
    /// </summary>
    private Boolean FlowMutatingInitialization(
        FlowMutatingInitializationType xMutInitType,
        Network.SolutionVariant yVar
        )
    {
        switch (xMutInitType)
        {
            case FlowMutatingInitializationType.LocalSearch:
                return LocalSearchInitialization(
                    yVar
                    );
            case FlowMutatingInitializationType.CostReducing:
                return CostReducingInitialization();
            case FlowMutatingInitializationType.FlowPerturbing:
                return FlowPerturbingInitialization();
            default:
                return false;
        }
    }
    #endregion

    #region whole methods
    #region sum and product evaluations
    /// <summary>
    /// Sums the flow over Arcs with no cost weighting. Always returns true.
    /// </summary>
    public Boolean SumEvaluation(
        Network.FlowVariant xVar,
        Network.FlowRoundingVariant xRndVar,
        Network.FlowIndex xInd,
        out Int32 ySum)
    {
        // Starting at zero means an empty arc set yields 0.
        ySum = 0;

        foreach (Network.Arc A in network.Arcs)
        {
            ySum += network.GetFlow(xVar, xRndVar, xInd, A);
        }
        return true;
    }

    /// <summary>
    /// Cost of the flow under scenario s over Arcs. Starts at zero, so an empty arc set gives 0.
    /// Int32 arithmetic is unchecked, so it may wrap on overflow.
    /// </summary>
    public Boolean ProductEvaluation(
        Network.FlowVariant xVar,
        Network.FlowRoundingVariant xRndVar,
        Network.FlowIndex xInd,
        Int32 s,
        out Int32 yProd)
    {
        yProd = 0;

        foreach (Network.Arc A in network.Arcs)
        {
            // Each arc contributes its scenario-s cost times its flow in the selected variant,
            // rounding mode and index.
            yProd += A.GetCost(s) * network.GetFlow(xVar, xRndVar, xInd, A);
        }
        return true;
    }

    /// <summary>
    /// Scores one flow under every scenario and keeps the largest transformed product, along with
    /// the scenario index in xIndProdMax.i. Returns false only if no scenario was compared, for
    /// example when _cardS is zero. In that case the index stays 0.
    /// </summary>
    public Boolean MaximalProductEvaluation(
        Network.FlowVariant xVar,
        Network.FlowIndex xInd,
        Network.SolutionVariant yVar,
        out dynamic yProdMax,
        out Network.FlowIndex xIndProdMax)
    {
        // The starting value is the minimum of the type GetSolution yields for this variant, so
        // the first real scenario normally replaces it.
        yProdMax = yVar == Network.SolutionVariant.RelativeApproximated ? float.MinValue: int.MinValue;
        xIndProdMax = new Network.FlowIndex
        {
            i = 0,
            j = -1
        };
        Boolean productChanged = false;
        dynamic yProd = 0;

        // Example: if two scenarios score 7 and 9, the result is 9 at s = 1. A tie of 9 and 9 also
        // picks s = 1, because the comparison uses >=.
        for (Int32 s = 0; s < network._cardS; s++)
        {
            foreach (Network.Arc A in network.Arcs)
            {
                // Uses the Costs array and the GetFlow overload without a rounding variant, unlike
                // ProductEvaluation.
                yProd += A.Costs[s] * network.GetFlow(xVar, xInd, A);
            }
            // Raw cost is converted to the requested solution variant using the scenario's value
            // from network._z before it is compared.
            yProd = network.GetSolution(yVar, yProd, network._z[s]);

            if (yProd >= yProdMax)
            {
                yProdMax = yProd;
                xIndProdMax.i = s;
                productChanged = true;
            }
            // Resets the accumulator so the next scenario starts from zero.
            yProd = 0;
        }
        return productChanged;
    }

    /// <summary>
    /// Picks, among the listed flow indices, the one with the largest stored network._yProdMax
    /// value, skipping any entry whose i equals xIndDiffMin.i. The result index is the flow slot,
    /// not the position in the array. Ties go to the later entry.
    /// </summary>
    private Boolean MaximalProductEvaluation(
        Network.FlowIndex[] xInda,
        Network.FlowIndex xIndDiffMin,
        Network.SolutionVariant yVar,
        out dynamic yProdMax,
        out Network.FlowIndex xIndProdMax)
    {
        yProdMax = yVar == Network.SolutionVariant.RelativeApproximated ? float.MinValue : int.MinValue;
        xIndProdMax = new Network.FlowIndex
        {
            i = 0,
            j = -1
        };
        Boolean productChanged = false;

        for (Int32 i = 0; i < xInda.Length; i++)
        {
            // Filtering on xIndDiffMin.i means an array that holds only that slot yields no
            // choice.
            if (xInda[i].i != xIndDiffMin.i && network._yProdMax[xInda[i].i] >= yProdMax)
            {
                yProdMax = network._yProdMax[xInda[i].i];
                xIndProdMax.i = xInda[i].i;
                productChanged = true;
            }
        }
        // False when the array is empty or every entry was excluded. In that case yProdMax stays
        // at the type minimum and the index at 0.
        return productChanged;
    }
    #endregion
    #endregion
    #endregion
}
