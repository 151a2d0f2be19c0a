using System;
using System.Linq;
using System.Diagnostics;

public partial class RobustMinimalCostFlow
{
    #region Enumeration
    public enum Algorithm { LocalSearch_Evolution, LocalSearch, Evolution }

    public enum InsertionType { Optimal, Tournament, Replacement, FlowCrossing, FlowMutating }
    public enum SelectionType { Random, Tournament }
    public enum OperationType { FlowCrossing, FlowMutating }

    public enum FlowCrossingOperationType { FlowHarmonizing, FlowComposing, FlowCentering }
    public enum FlowMutatingOperationType { LocalSearch, CostReducing, FlowPerturbing }

    public enum FlowMutatingInitializationType { LocalSearch, CostReducing, FlowPerturbing }
    public enum LocalSearchInitializationType { Random, Single, Multiple, FlowCentering }
    public enum InitializationType { LocalSearch, FlowMutating }

    public enum EvaluationType { Sum, Product }
    public enum ProductEvaluationType { Maximal, Minimal, Similar }

    public enum LocalSearchType { BestImprovement, FirstImprovement }
    #endregion
    #region Members
    #endregion
    #region Get procedures
    // This is the main procedure that belongs to the corresponding menu command
    public bool GetRobustMinimalCostFlow(bool xMax)
    {
        // First, calculate the relaxed solution and related data
        if (!GetRelaxedRoundingRobustMinimalCostFlow(Network.FlowVariant.AbsoluteRelaxed, Network._xIndDef, Network.SolutionVariant.AbsoluteRelaxedRounding) ||
            !GetRelaxedRoundingRobustMinimalCostFlow(Network.FlowVariant.DeviationRelaxed, Network._xIndDef, Network.SolutionVariant.DeviationRelaxedRounding) ||
            !GetRelaxedRoundingRobustMinimalCostFlow(Network.FlowVariant.RelativeRelaxed, Network._xIndDef, Network.SolutionVariant.RelativeRelaxedRounding))
            return false;

        // First, calculate minimal or maximal cost flow solutions and related data
        foreach (LocalSearchInitializationType lsInitType in Enum.GetValues(typeof(LocalSearchInitializationType)))
        {
            // Each initialization type is run once for every one of the three evaluation measures,
            // so the output holds 4×3 local search records.
            if (xMax)
            {
                if (!GetRobustMinimalCostMaximalFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.AbsoluteApproximated) ||
                    !GetRobustMinimalCostMaximalFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.DeviationApproximated) ||
                    !GetRobustMinimalCostMaximalFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.RelativeApproximated))
                    return false;
            }
            else
            {
                if (!GetRobustMinimalCostFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.AbsoluteApproximated) ||
                    !GetRobustMinimalCostFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.DeviationApproximated) ||
                    !GetRobustMinimalCostFlow(lsInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.RelativeApproximated))
                    return false;
            }
        }

        foreach (FlowCrossingOperationType xCroOperType in Enum.GetValues(typeof(FlowCrossingOperationType)))
        {
            // This global flag is set before each crossing type's runs and read during them, so it
            // has to be set ahead of the inner loops and not inside them.
            App.XCroOperTypeComp = xCroOperType == FlowCrossingOperationType.FlowComposing;
            foreach (FlowMutatingOperationType xMutOperType in Enum.GetValues(typeof(FlowMutatingOperationType)))
            {
                foreach (FlowMutatingInitializationType xMutInitType in Enum.GetValues(typeof(FlowMutatingInitializationType)))
                    if (App.XMutOperTypeInit == false || xMutOperType.ToString() == xMutInitType.ToString())
                        if (!GetRobustMinimalCostFlow(xCroOperType, xMutOperType, xMutInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.AbsoluteApproximated) ||
                            !GetRobustMinimalCostFlow(xCroOperType, xMutOperType, xMutInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.DeviationApproximated) ||
                            !GetRobustMinimalCostFlow(xCroOperType, xMutOperType, xMutInitType, Network.FlowVariant.Default, Network._xIndDef, Network.SolutionVariant.RelativeApproximated))
                            return false;
            }
        }

        return true;
    }
    // This is the procedure that finds the robust minimal-cost flow for relaxed roundings of flows in relaxed solutions
    private bool GetRelaxedRoundingRobustMinimalCostFlow(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        // The timer is reset here but only started inside the Set procedure. As a result, the
        // elapsed time covers the search alone, not the bookkeeping and output.
        network.Timer.Reset();
        // Each run gets a new identity, so the appended text and CSV rows can be told apart.
        Network.Identity++;
        Network.Method = Network.MethodName.SetRelaxedRoundingRobustMinimalCostFlow;
        Network.Parameters = new string[] {
                "SolutionVariant." + yVar.ToString()
            };
        Network.Result = true;

        // The compound &= always evaluates its right side, so the feasibility check still runs,
        // and the record below is still appended, after a failed rounding.
        Network.Result &= SetRelaxedRoundingRobustMinimalCostFlow(xVar, xInd, yVar);
        // Feasibility is checked on the Rounding flow variant, not on xVar, because the rounding
        // result is stored under Rounding.
        Network.Result &= IsRobustMinimalCostFlowFeasible(Network.FlowVariant.Rounding, xInd, yVar);

        // Appends data to next text and CSV file
        network.AppendToString();
        if (App.Debug) network.AppendToFile();

        return Network.Result;
    }
    // This is the procedure that finds the robust minimal-cost flow by a local search procedure 
    private bool GetRobustMinimalCostFlow(LocalSearchInitializationType lsInitType, Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        network.Timer.Reset();
        // The robust direction must be set before the search, because the evaluation used during
        // the search depends on it.
        Network.SetRobustVariant(yVar); // The direction for searching the robust evaluation
        Network.SetHeuristicVariant(lsInitType);
        Network.Identity++;
        Network.Method = Network.MethodName.SetRobustMinimalCostFlow;
        Network.Parameters = new string[] {
                "LocalSearchInitializationType." + lsInitType.ToString(),
                "SolutionVariant." + yVar.ToString()
            };
        Network.Result = true;

        Network.Result &= SetRobustMinimalCostFlow(lsInitType, xVar, xInd, yVar);
        // In Evolution-only mode the local search step is skipped, so the flow stays nullified.
        // The feasibility check is bypassed here so that such a run is not reported as a failure.
        Network.Result &= (App.RobMinCostFlowAlg == Algorithm.Evolution) || IsRobustMinimalCostFlowFeasible(xVar, xInd, yVar);

        // Appends data to next text and CSV file
        network.AppendToString();
        if (App.Debug) network.AppendToFile();

        return Network.Result;
    }
    // This is the procedure that finds the robust minimal-cost maximal flow by a local search procedure 
    private bool GetRobustMinimalCostMaximalFlow(LocalSearchInitializationType lsInitType, Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        network.Timer.Reset();
        Network.SetRobustVariant(yVar); // The direction for searching the robust evaluation
        Network.SetHeuristicVariant(lsInitType);
        Network.Identity++;
        Network.Method = Network.MethodName.SetRobustMinimalCostMaximalFlow;
        Network.Parameters = new string[] {
                "LocalSearchInitializationType." + lsInitType.ToString(),
                "SolutionVariant." + yVar.ToString()
            };
        Network.Result = true;

        Network.Result &= SetRobustMinimalCostMaximalFlow(lsInitType, xVar, xInd, yVar);
        Network.Result &= (App.RobMinCostFlowAlg == Algorithm.Evolution) || IsRobustMinimalCostMaximalFlowFeasible(xVar, xInd, yVar);

        // Appends data to next text and CSV file
        network.AppendToString();
        if (App.Debug) network.AppendToFile();

        return Network.Result;
    }
    // This is the procedure that finds the robust minimal-cost flow by a genetic algorithm procedure 
    private bool GetRobustMinimalCostFlow(FlowCrossingOperationType xCroOperType, FlowMutatingOperationType xMutOperType, FlowMutatingInitializationType xMutInitType,
        Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        network.Timer.Reset();
        Network.SetRobustVariant(yVar); // The direction for searching the robust evaluation
        Network.SetHeuristicVariant(xCroOperType, xMutOperType);
        Network.Identity++;
        Network.Method = Network.MethodName.SetRobustMinimalCostFlow;
        Network.Parameters = new string[] {
                "FlowCrossingOperationType." + xCroOperType.ToString(),
                "FlowMutatingOperationType." + xMutOperType.ToString(),
                "FlowMutatingInitializationType." + xMutInitType.ToString(),
                "SolutionVariant." + yVar.ToString()
            };
        Network.Result = true;

        Network.Result &= SetRobustMinimalCostFlow(xCroOperType, xMutOperType, xMutInitType, xVar, xInd, yVar);
        // This mirrors the local search case: in LocalSearch-only mode the genetic step is
        // skipped, so its nullified flow is not checked.
        Network.Result &= (App.RobMinCostFlowAlg == Algorithm.LocalSearch) || IsRobustMinimalCostFlowFeasible(xVar, xInd, yVar);

        // Appends data to next text and CSV file
        network.AppendToString();
        if (App.Debug) network.AppendToFile();

        return Network.Result;
    }
    #endregion
    #region Set procedures
    // This is the procedure that finds the robust minimal-cost flow for relaxed roundings of flows in relaxed solutions
    private bool SetRelaxedRoundingRobustMinimalCostFlow(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        int z = 0;

        network.Timer.Start();

        // Nullifies flows during flow rounding
        if (!network.Computing.FlowRounding(xVar, xInd, out z, network.FlowTotal))
            return false;

        // The timer stops before the rounded flow is stored, so the recorded time excludes storing
        // the solution.
        network.Timer.Stop();

        // The rounded flow is read back under FlowVariant.Rounding with the Round rounding
        // variant, whatever xVar was.
        network.SetFlowMatrixVectorElement(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, xInd);
        network.MaxFlow.SetFlowValue(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, xInd);
        network.SetRelaxedRoundingSolution(Network.FlowVariant.Rounding, xInd, yVar);
        network.SetRelaxedRoundingTime(yVar, network.Timer.Elapsed);

        return true;
    }
    // This is the procedure that finds the robust minimal-cost flow by a local search procedure using cost reducing and flow perturbing operations
    private bool SetRobustMinimalCostFlow(LocalSearchInitializationType lsInitType, Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        bool increment;

        // The flow is cleared before the switch. This ensures that a skipped algorithm records a
        // zero flow, not the flow left over from the previous run.
        network.NullifyFlow(xVar, xInd);
        // The minimal product solution is cleared, so state from the previous run does not carry
        // into this one.
        network.SetMinimalProductSolution(null, Network._xIndDef);

        switch (App.RobMinCostFlowAlg)
        {
            case Algorithm.Evolution: break;
            case Algorithm.LocalSearch_Evolution:
            case Algorithm.LocalSearch:
                network.Timer.Start();

                // The local search starts from a flow that SetFlow builds up to FlowTotal.
                if (!network.MaxFlow.SetFlow(xVar, xInd)) return false;

                // Initial values of the flow is set to minimal values
                if (!RobustMinimalCostFlowFindingByCostReducing(lsInitType, xVar, App.XRndVar, xInd, yVar, network.FlowTotal, network.FlowTotal, false, out increment))
                    return false;

                network.Timer.Stop();
                break;
            // An unknown algorithm value fails the run before anything is stored.
            default: return false;
        }

        // The results are stored under App.XRndVar. This must match the rounding variant used
        // during the search, or the stored matrix would differ from the one searched.
        network.SetFlowMatrixVectorElement(xVar, App.XRndVar, xInd);
        network.MaxFlow.SetFlowValue(xVar, App.XRndVar, xInd);
        network.SetApproximatedSolution(xVar, xInd, yVar);
        network.SetApproximatedTime(yVar, network.Timer.Elapsed);
        return true;
    }

    // This is the procedure that finds the robust-minimal cost maximal flow by a local search procedure using cost reducing and flow perturbing operations
    private bool SetRobustMinimalCostMaximalFlow(LocalSearchInitializationType lsInitType, Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        bool increment;

        network.NullifyFlow(xVar, xInd);
        network.SetMinimalProductSolution(null, Network._xIndDef);

        switch (App.RobMinCostFlowAlg)
        {
            case Algorithm.Evolution: break;
            case Algorithm.LocalSearch_Evolution:
            case Algorithm.LocalSearch:
                network.Timer.Start();

                // Initial values of the flow is set to maximal values
                if (!network.MaxFlow.SetMaximalFlow(xVar, xInd)) return false;

                // _maxF takes the place of FlowTotal, so the search keeps the maximal flow amount
                // fixed.
                if (!RobustMinimalCostFlowFindingByCostReducing(lsInitType, xVar, App.XRndVar, xInd, yVar, network._maxF, network._maxF, false, out increment))
                    return false;

                network.Timer.Stop();
                break;
            default: return false;
        }

        network.SetFlowMatrixVectorElement(xVar, App.XRndVar, xInd);
        // The value is stored as a maximal flow value, matching the _xMax check in the maximal
        // flow feasibility test.
        network.MaxFlow.SetMaximalFlowValue(xVar, App.XRndVar, xInd);
        network.SetApproximatedSolution(xVar, xInd, yVar);
        network.SetApproximatedTime(yVar, network.Timer.Elapsed);
        return true;
    }

    // This is the procedure that finds the robust minimal-cost flow by a genetic algorithm procedure using flow crossing and mutating operations
    private bool SetRobustMinimalCostFlow(FlowCrossingOperationType xCroOperType, FlowMutatingOperationType xMutOperType, FlowMutatingInitializationType xMutInitType,
        Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        bool increment;

        network.NullifyFlow(xVar, xInd);
        network.SetMinimalProductSolution(null, Network._xIndDef);

        switch (App.RobMinCostFlowAlg)
        {
            // In LocalSearch-only mode the genetic search is skipped, and the nullified flow is
            // stored below as the result.
            case Algorithm.LocalSearch: break;
            case Algorithm.Evolution:
            case Algorithm.LocalSearch_Evolution:
                network.Timer.Start();

                // Crossing, mutation and initialization types are all passed through, so each
                // combination from the main loop is searched separately.
                if (!RobustMinimalCostFlowFindingByFlowCrossingAndMutating(xCroOperType, xMutOperType, xMutInitType, xVar, xInd, yVar, out increment))
                    return false;

                network.Timer.Stop();
                break;
            default: return false;
        }

        network.SetFlowMatrixVectorElement(xVar, App.XRndVar, xInd);
        network.MaxFlow.SetFlowValue(xVar, App.XRndVar, xInd);
        network.SetApproximatedSolution(xVar, xInd, yVar);
        network.SetApproximatedTime(yVar, network.Timer.Elapsed);
        return true;
    }
    #endregion
    #region Auxiliary procedures
    // This is the procedure that checks feasibility of the robust minimal-cost flow
    private bool IsRobustMinimalCostFlowFeasible(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        // A flow passes only if it is feasible and carries exactly FlowTotal, or FlowTotal is
        // zero. Optimality against the exact value is required only when _cardS is at most 1. An
        // exact value of zero counts as a pass. Any other solution variant, including the relaxed
        // rounding ones, passes only when _cardS > 1.
        return network.IsFlowFeasible(xVar, xInd, network._x) &&
            (network.FlowTotal == 0 || network._x == network.FlowTotal) && // Checks if the rounded relaxed flow is robust minimal-cost flow
            (network._cardS > 1 || // The bypass of optimality checking: if the neighborhood contains more than a single profile vector
            (yVar == Network.SolutionVariant.AbsoluteApproximated ? (network._yAbsEx == 0 || network._yAbsAx == network._yAbsEx) : // The checking of optimality for absolute evaluation
             yVar == Network.SolutionVariant.DeviationApproximated ? (network._yDevEx == 0 || network._yDevAx == network._yDevEx) : // The checking of optimality for deviation evaluation
             yVar == Network.SolutionVariant.RelativeApproximated ? (network._yRelEx == 0 || network._yRelAx == network._yRelEx) : false)); // The checking of optimality for relative evaluation
    }
    // This is the procedure that checks feasibility of the robust minimal-cost maximal flow
    private bool IsRobustMinimalCostMaximalFlowFeasible(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        // This is the same rule as the check above, but applied to _xMax against _maxF.
        return network.IsFlowFeasible(xVar, xInd, network._xMax) &&
            (network._maxF == 0 || network._xMax == network._maxF) && // Checks if the rounded relaxed flow is robust minimal-cost maximal flow
            (network._cardS > 1 || // The bypass of optimality checking: if the neighborhood contains more than a single profile vector
            (yVar == Network.SolutionVariant.AbsoluteApproximated ? (network._yAbsEx == 0 || network._yAbsAx == network._yAbsEx) : // The checking of optimality for absolute evaluation
             yVar == Network.SolutionVariant.DeviationApproximated ? (network._yDevEx == 0 || network._yDevAx == network._yDevEx) : // The checking of optimality for deviation evaluation
             yVar == Network.SolutionVariant.RelativeApproximated ? (network._yRelEx == 0 || network._yRelAx == network._yRelEx) : false) || // The checking of optimality for relative evaluation
            network.FlowTotal != network._maxF); // The optimality checking is bypassed when the total flow differs from the maximal flow
    }
    #endregion
}
