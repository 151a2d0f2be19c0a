/*
 * Runs an evolutionary search over network flows to drive the stored minimal product value down.
 * After the mutation population is initialised and evaluated, each loop round picks two entries by
 * tournament, crosses them and, if crossing succeeds, evaluates and inserts the offspring; with a
 * set probability it also mutates a randomly selected entry and puts the result back by
 * replacement. The loop stops on an iteration cap, on a cap for rounds without change, or on a
 * relative-deviation threshold, and any failing step aborts the whole routine with false. When
 * App.Debug is set, each step restarts network.WallClock and then appends a log entry naming the
 * step and its arguments.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static Network;

    // ROBUST MINIMAL COST FLOW
    public partial class RobustMinimalCostFlow
    {
        // ROUTINES
        private bool RobustMinimalCostFlowFindingByFlowCrossingAndMutating(FlowCrossingOperationType xCroOperType,
            FlowMutatingOperationType xMutOperType, FlowMutatingInitializationType xMutInitType, FlowVariant xVar, 
            FlowIndex xInd, SolutionVariant yVar, out bool xCroMut)
        {
            // initialization
            FlowVariant xVarTemp = FlowVariant.Temporary;
            FlowRoundingVariant xRndVar = FlowRoundingVariant.Round;
            FlowVariant croFlowVar = FlowVariant.Crossing;
            FlowVariant mutFlowVar = FlowVariant.Mutating;
            // Stays false unless at least one full loop round completes, so a caller can tell
            // whether any evolution happened even when the result is true.
            xCroMut = false;
            bool xCro = false;
            bool xMut = false;
            float dRelDev = 1f, yQuotSim = 1f;
            // The solution values are float for SolutionVariant.RelativeApproximated and int
            // otherwise; dynamic lets one code path compare both, and the Min/Max sentinels lose
            // to any real value.
            dynamic yProdMax = (yVar == SolutionVariant.RelativeApproximated) ? float.MinValue : int.MinValue;
            dynamic yProdMin = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProdSlt1 = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProdSlt2 = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProdSim = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProdMinPrev = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            // A j of -1 marks an index that has not been set by a selection yet.
            FlowIndex xIndProdMax = new FlowIndex() { i = 0, j = -1 }, xIndProdMin = new FlowIndex() { i = 0, j = -1 },
                xIndSlt1 = new FlowIndex() { i = 0, j = -1 }, xIndSlt2 = new FlowIndex() { i = 0, j = -1 },
                xIndProdSim = new FlowIndex() { i = 0, j = -1 };
            // evoIter counts rounds, yRep counts consecutive rounds in which network._yProdMin
            // stayed the same, and kIter is only used in the debug log.
            int evoIter = 1, yRep = 1, kIter = 1;
            // The temporary flow and the minimal product solution are cleared before the first
            // progress report, which sends the counters and network._yProdMin as user state with a
            // percentage of -1.
            network.NullifyFlow(xVarTemp, _xIndDef); network.SetMinimalProductSolution(null, _xIndDef);
            App.MainForm.BW1.ReportProgress(-1, new object[] { evoIter, yRep, network._yProdMin });
            if (App.Debug) network.WallClock.Restart();
            // The population has to exist before MinimalProductEvaluation, which writes its
            // maximum and minimum straight into the network fields.
            if (!FlowMutatingInitialization(xMutInitType, yVar)) return false;
            if (App.Debug) network.AppendToString("FlowMutatingInitialization", "FlowMutatingInitializationType." + 
                xMutInitType.ToString(), "SolutionVariant." + yVar.ToString());
            if (App.Debug) network.WallClock.Restart();
            if (!MinimalProductEvaluation(xVarTemp, xVar, xRndVar, xInd, yVar, out network.yProdMax, 
                out network.xIndProdMax, out network.yProdMin, out network.xIndProdMin)) return false;
            if (App.Debug) network.AppendToString("MinimalProductEvaluation", "GetFlowVariant." + xVarTemp.ToString(),
                "SetFlowVariant." + xVar.ToString(), "SetFlowIndex[" + xInd.i.ToString() + ", "
                + xInd.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
            // Evolution only runs when either _cardS or _cardN exceeds 1; otherwise the evaluated
            // initial state is returned as is and xCroMut stays false.
            if (network._cardS > 1 || network._cardN > 1)
            {
                // Each null setting disables its limit. dRelDev starts at 1, so with App.YVar set,
                // the first round runs only if App.YVar is below 100.
                while ((App.EvoIter == null || evoIter <= App.EvoIter) && (App.YRep == null || yRep <= App.YRep) &&
                    (App.YVar == null || dRelDev * 100f > App.YVar))
                {
                    App.MainForm.BW1.ReportProgress(-1, new object[] { evoIter, yRep, network._yProdMin });
                    if (App.Debug) network.WallClock.Restart();
                    if (App.Debug) network.AppendToString("while", "i[" + evoIter.ToString() + "]", "j[" + 
                        yRep.ToString() + "]", "k[" + kIter++ + "]");
                    if (App.Debug) network.WallClock.Restart();
                    if (!TournamentSelection(_xIndDef, yVar, out yProdSlt1, out xIndSlt1)) return false;
                    if (App.Debug) network.AppendToString("TournamentSelection", "MinimalDifferenceFlowIndex[" +
                        _xIndDef.i.ToString() + ", " + _xIndDef.j.ToString() + "]", "SolutionVariant." +
                        yVar.ToString());
                    if (App.Debug) network.WallClock.Restart();
                    // The second tournament receives the first winner's index instead of _xIndDef.
                    if (!TournamentSelection(xIndSlt1, yVar, out yProdSlt2, out xIndSlt2)) return false;
                    if (App.Debug) network.AppendToString("TournamentSelection", "MinimalDifferenceFlowIndex[" +
                        xIndSlt1.i.ToString() + ", " + xIndSlt1.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                    if (App.Debug) network.WallClock.Restart();
                    // xCro reports whether crossing produced anything; only then is there a
                    // crossed flow to evaluate and insert.
                    if (!FlowCrossingOperation(xCroOperType, xIndSlt1, xIndSlt2, out xCro)) return false;
                    if (App.Debug) network.AppendToString("FlowCrossingOperation", "FlowCrossingOperationType." +
                        xCroOperType.ToString(), "TemporaryFlowIndex1[" + xIndSlt1.i.ToString() + ", " +
                        xIndSlt1.j.ToString() + "]", "TemporaryFlowIndex2[" + xIndSlt2.i.ToString() + ", " +
                        xIndSlt2.j.ToString() + "]");
                    if (xCro)
                    {
                        if (App.Debug) network.WallClock.Restart(); if (!MaximalProductEvaluation(croFlowVar, _xIndDef, yVar, 
                            out yProdMin, out xIndProdMin)) return false;
                        if (App.Debug) network.AppendToString("MaximalProductEvaluation", "FlowVariant." + croFlowVar.ToString(),
                            "FlowIndex[" + _xIndDef.i.ToString() + ", " + _xIndDef.j.ToString() + "]", "SolutionVariant." +
                            yVar.ToString());
                        if (App.Debug) network.WallClock.Restart();
                        // This call also overwrites yProdMax and xIndProdMax, but the mutation
                        // branch below sets them again before it uses them.
                        if (!TournamentInsertion(xVar, xInd, yVar, yProdMin, xIndProdMin, out yQuotSim, out yProdMax, 
                            out xIndProdMax, out yProdSim, out xIndProdSim)) return false;
                        if (App.Debug) network.AppendToString("TournamentInsertion", new string[] { "FlowVariant." + 
                            xVar.ToString(), "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]", 
                            "SolutionVariant." + yVar.ToString(), "MinimalProductSolution[" + yProdMin + "]", 
                            "MinimalProductFlowIndex[" + xIndProdMin.i.ToString() + ", " + xIndProdMin.j.ToString() + "]" });
                    }
                    // The mutation branch always runs when App.MutProb is unset; otherwise it runs
                    // when the random draw is not greater than it, so with MutProb 30 a draw of 30
                    // mutates and 31 does not.
                    if (!App.MutProb.HasValue || !(App.GetRandValue(1, 101) > App.MutProb.Value))
                    {
                        if (App.Debug) network.WallClock.Restart();
                        // The randomly selected entry becomes the mutation target, and its value
                        // and index are later passed to ReplacementInsertion as the entry being
                        // replaced.
                        if (!RandomSelection(network._xIndProdMin, yVar, out yProdMax, out xIndProdMax)) return false;
                        if (App.Debug) network.AppendToString("RandomSelection", "MinimalDifferenceFlowIndex[" +
                            network._xIndProdMin.i.ToString() + ", " + network._xIndProdMin.j.ToString() + "]", 
                            "SolutionVariant." + yVar.ToString());
                        if (App.Debug) network.WallClock.Restart();
                        if (!FlowMutatingOperation(xMutOperType, xIndProdMax, yVar, out xMut)) return false;
                        if (App.Debug) network.AppendToString("FlowMutatingOperation", "FlowMutatingOperationType." + 
                            xMutOperType.ToString(), "TemporaryFlowIndex[" + xIndProdMax.i.ToString() + ", " + 
                            xIndProdMax.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                        // The replacement step is skipped when the mutation changed nothing.
                        if (xMut)
                        {
                            if (App.Debug) network.WallClock.Restart();
                            if (!MaximalProductEvaluation(mutFlowVar, _xIndDef, yVar, out yProdMin, 
                                out xIndProdMin)) return false;
                            if (App.Debug) network.AppendToString("MaximalProductEvaluation", "FlowVariant." +
                                mutFlowVar.ToString(), "FlowIndex[" + _xIndDef.i.ToString() + ", " + 
                                _xIndDef.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                            if (App.Debug) network.WallClock.Restart();
                            if (!ReplacementInsertion(xVar, xInd, yProdMin, xIndProdMin, yProdMax, xIndProdMax))
                                return false;
                            if (App.Debug) network.AppendToString("ReplacementInsertion", new string[] { "FlowVariant." + 
                                xVar.ToString(), "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]",
                                "MinimalProductSolution[" + yProdMin + "]", "MinimalProductFlowIndex[" +
                                xIndProdMin.i.ToString() + ", " + xIndProdMin.j.ToString() + "]",
                                "MaximalProductSolution[" + yProdMax + "]", "MaximalProductFlowIndex[" +
                                xIndProdMax.i.ToString() + ", " + xIndProdMax.j.ToString() + "]" });
                        }
                    }
                    evoIter++;
                    // yProdMinPrev starts at the sentinel, so the first round resets yRep to 1.
                    // With App.YRep 3 and a best of 50 in rounds one to four, yRep runs 1, 2, 3, 4
                    // and the loop stops after round four.
                    yRep = (yProdMinPrev == network._yProdMin) ? yRep + 1 : 1;
                    // The previous best only ever moves down. If network._yProdMin has risen above
                    // it, the routine returns false instead of continuing.
                    dRelDev = network.GetSolutionQuotient(yVar, network._yProdMin); if (yProdMinPrev > network._yProdMin)
                        yProdMinPrev = network._yProdMin; else if (yProdMinPrev < network._yProdMin) return false;
                    xCroMut = true;
                }
            }
            // This is also reached when the loop never runs, in which case xCroMut stays false.
            return true;
        }
    }
