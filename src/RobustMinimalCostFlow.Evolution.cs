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
            FlowVariant yFlowVar = FlowVariant.Temporary;
            FlowRoundingVariant zRoundVar = FlowRoundingVariant.Round;
            FlowVariant croFlowVar = FlowVariant.Crossing;
            FlowVariant mutFlowVar = FlowVariant.Mutating;
            xCroMut = false;
            bool yCroOper = false;
            bool zMutOper = false;
            float dRelDev = 1f, dChgCof = 1f;
            // Sentinels are float when the solution is relative approximated and int otherwise, so
            // comparisons against network products stay in the matching numeric type; dynamic lets
            // one variable hold either.
            dynamic uProdMaxReset = (yVar == SolutionVariant.RelativeApproximated) ? float.MinValue : int.MinValue;
            dynamic uProdMinMax = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic uProdMinReset = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProdDif = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProMaxMin = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            dynamic yProMinMax = (yVar == SolutionVariant.RelativeApproximated) ? float.MaxValue : int.MaxValue;
            FlowIndex zIndProMin = new FlowIndex() { i = 0, j = -1 }, zIndDifInd = new FlowIndex() { i = 0, j = -1 },
                xIndSlt1 = new FlowIndex() { i = 0, j = -1 }, xIndSlt2 = new FlowIndex() { i = 0, j = -1 },
                xIndMut = new FlowIndex() { i = 0, j = -1 };
            int zIterCnt = 1, zIterRep = 1, kIterRep = 1;
            // The temporary flow and the minimal product solution are cleared before
            // initialization so the first progress report and evaluation do not carry values from
            // a previous run.
            network.NullifyFlow(yFlowVar, _xIndDef); network.SetMinimalProductSolution(null, _xIndDef);
            App.MainForm.BW1.ReportProgress(-1, new object[] { zIterCnt, zIterRep, network._yProdMin });
            if (App.Debug) network.WallClock.Restart();
            // Any failing step returns false at once, leaving the network in whatever state that
            // step left it.
            if (!FlowMutatingInitialization(xMutInitType, yVar)) return false;
            if (App.Debug) network.AppendToString("FlowMutatingInitialization", "FlowMutatingInitializationType." + 
                xMutInitType.ToString(), "SolutionVariant." + yVar.ToString());
            if (App.Debug) network.WallClock.Restart();
            if (!MinimalProductEvaluation(yFlowVar, xVar, zRoundVar, xInd, yVar, out network.yProdMax, 
                out network.xIndProdMax, out network.yProdMin, out network.xIndProdMin)) return false;
            if (App.Debug) network.AppendToString("MinimalProductEvaluation", "GetFlowVariant." + yFlowVar.ToString(),
                "SetFlowVariant." + xVar.ToString(), "SetFlowIndex[" + xInd.i.ToString() + ", "
                + xInd.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
            // The search runs only when there is more than one element in either set; otherwise
            // the evaluated initial flow is the answer and xCroMut stays false.
            if (network._cardS > 1 || network._cardN > 1)
            {
                // Each limit applies only when its setting is non-null; with all three null the
                // loop ends only when a step returns false.
                while ((App.EvoIter == null || zIterCnt <= App.EvoIter) && (App.YRep == null || zIterRep <= App.YRep) &&
                    (App.YVar == null || dRelDev * 100f > App.YVar))
                {
                    App.MainForm.BW1.ReportProgress(-1, new object[] { zIterCnt, zIterRep, network._yProdMin });
                    if (App.Debug) network.WallClock.Restart();
                    // In debug mode the wall clock is restarted before each step and its time is
                    // appended with the step's arguments.
                    if (App.Debug) network.AppendToString("while", "i[" + zIterCnt.ToString() + "]", "j[" + 
                        zIterRep.ToString() + "]", "k[" + kIterRep++ + "]");
                    if (App.Debug) network.WallClock.Restart();
                    if (!TournamentSelection(_xIndDef, yVar, out uProdMinReset, out xIndSlt1)) return false;
                    if (App.Debug) network.AppendToString("TournamentSelection", "MinimalDifferenceFlowIndex[" +
                        _xIndDef.i.ToString() + ", " + _xIndDef.j.ToString() + "]", "SolutionVariant." +
                        yVar.ToString());
                    if (App.Debug) network.WallClock.Restart();
                    // The second parent is selected relative to the first parent's index, so the
                    // two selections must run in this order.
                    if (!TournamentSelection(xIndSlt1, yVar, out yProdDif, out xIndSlt2)) return false;
                    if (App.Debug) network.AppendToString("TournamentSelection", "MinimalDifferenceFlowIndex[" +
                        xIndSlt1.i.ToString() + ", " + xIndSlt1.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                    if (App.Debug) network.WallClock.Restart();
                    if (!FlowCrossingOperation(xCroOperType, xIndSlt1, xIndSlt2, out yCroOper)) return false;
                    if (App.Debug) network.AppendToString("FlowCrossingOperation", "FlowCrossingOperationType." +
                        xCroOperType.ToString(), "TemporaryFlowIndex1[" + xIndSlt1.i.ToString() + ", " +
                        xIndSlt1.j.ToString() + "]", "TemporaryFlowIndex2[" + xIndSlt2.i.ToString() + ", " +
                        xIndSlt2.j.ToString() + "]");
                    // Crossing results are evaluated and inserted only when the crossing actually
                    // produced a flow.
                    if (yCroOper)
                    {
                        if (App.Debug) network.WallClock.Restart(); if (!MaximalProductEvaluation(croFlowVar, _xIndDef, yVar, 
                            out uProdMinMax, out zIndDifInd)) return false;
                        if (App.Debug) network.AppendToString("MaximalProductEvaluation", "FlowVariant." + croFlowVar.ToString(),
                            "FlowIndex[" + _xIndDef.i.ToString() + ", " + _xIndDef.j.ToString() + "]", "SolutionVariant." +
                            yVar.ToString());
                        if (App.Debug) network.WallClock.Restart();
                        if (!TournamentInsertion(xVar, xInd, yVar, uProdMinMax, zIndDifInd, out dChgCof, out uProdMaxReset, 
                            out zIndProMin, out yProMaxMin, out xIndMut)) return false;
                        if (App.Debug) network.AppendToString("TournamentInsertion", new string[] { "FlowVariant." + 
                            xVar.ToString(), "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]", 
                            "SolutionVariant." + yVar.ToString(), "MinimalProductSolution[" + uProdMinMax + "]", 
                            "MinimalProductFlowIndex[" + zIndDifInd.i.ToString() + ", " + zIndDifInd.j.ToString() + "]" });
                    }
                    // Mutation runs every round when no mutation probability is set; otherwise
                    // only when a draw from 1 to 100 is at most the probability, so a value of 30
                    // gives roughly a 30 percent chance.
                    if (!App.MutProb.HasValue || !(App.GetRandValue(1, 101) > App.MutProb.Value))
                    {
                        if (App.Debug) network.WallClock.Restart();
                        // Mutation starts from a random selection around the current minimal
                        // product index, not from the crossing parents.
                        if (!RandomSelection(network._xIndProdMin, yVar, out uProdMaxReset, out zIndProMin)) return false;
                        if (App.Debug) network.AppendToString("RandomSelection", "MinimalDifferenceFlowIndex[" +
                            network._xIndProdMin.i.ToString() + ", " + network._xIndProdMin.j.ToString() + "]", 
                            "SolutionVariant." + yVar.ToString());
                        if (App.Debug) network.WallClock.Restart();
                        if (!FlowMutatingOperation(xMutOperType, zIndProMin, yVar, out zMutOper)) return false;
                        if (App.Debug) network.AppendToString("FlowMutatingOperation", "FlowMutatingOperationType." + 
                            xMutOperType.ToString(), "TemporaryFlowIndex[" + zIndProMin.i.ToString() + ", " + 
                            zIndProMin.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                        if (zMutOper)
                        {
                            if (App.Debug) network.WallClock.Restart();
                            if (!MaximalProductEvaluation(mutFlowVar, _xIndDef, yVar, out uProdMinMax, 
                                out zIndDifInd)) return false;
                            if (App.Debug) network.AppendToString("MaximalProductEvaluation", "FlowVariant." +
                                mutFlowVar.ToString(), "FlowIndex[" + _xIndDef.i.ToString() + ", " + 
                                _xIndDef.j.ToString() + "]", "SolutionVariant." + yVar.ToString());
                            if (App.Debug) network.WallClock.Restart();
                            // Replacement uses the maximal product and index from the random
                            // selection, so it must follow that selection in the same round.
                            if (!ReplacementInsertion(xVar, xInd, uProdMinMax, zIndDifInd, uProdMaxReset, zIndProMin))
                                return false;
                            if (App.Debug) network.AppendToString("ReplacementInsertion", new string[] { "FlowVariant." + 
                                xVar.ToString(), "FlowIndex[" + xInd.i.ToString() + ", " + xInd.j.ToString() + "]",
                                "MinimalProductSolution[" + uProdMinMax + "]", "MinimalProductFlowIndex[" +
                                zIndDifInd.i.ToString() + ", " + zIndDifInd.j.ToString() + "]",
                                "MaximalProductSolution[" + uProdMaxReset + "]", "MaximalProductFlowIndex[" +
                                zIndProMin.i.ToString() + ", " + zIndProMin.j.ToString() + "]" });
                        }
                    }
                    zIterCnt++;
                    // The repetition counter grows only while the best minimal product stays equal
                    // to the one kept from the round before, and any change resets it to 1, so the
                    // repetition limit counts consecutive unchanged rounds.
                    zIterRep = (yProMinMax == network._yProdMin) ? zIterRep + 1 : 1;
                    // The kept best may only fall or stay; if the network's minimal product rises
                    // above it the method stops and returns false.
                    dRelDev = network.GetSolutionQuotient(yVar, network._yProdMin); if (yProMinMax > network._yProdMin)
                        yProMinMax = network._yProdMin; else if (yProMinMax < network._yProdMin) return false;
                    // Set after every completed round, so true means at least one crossing and
                    // mutation round ran.
                    xCroMut = true;
                }
            }
            return true;
        }
    }
