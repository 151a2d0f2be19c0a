/*
 * Picks the starting flow whose local search gives the smallest product value. Each available
 * start flow is tried in turn: the cost-variant flows whose App source is set, then the Optimal
 * flow for each i below _cardS. Each start is copied into the Testing flow and improved by
 * RobustMinimalCostFlowFindingByCostReducing, which leaves its result in _yProdMin. A result good
 * enough for its variant is copied into xVar at xInd and recorded. The per-variant bests are then
 * compared to choose the minimal product solution.
 */
using System;

public partial class RobustMinimalCostFlow
{

  /// BEST PRODUCT ///
  private bool MultipleInitialization(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
  {
    // The sentinel is float.MaxValue for the RelativeApproximated variant and int.MaxValue
    // otherwise, so the first search result for each variant passes the <= test below.
    network._yProdOpt = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
    // Index {0, -1} is the placeholder until a result for this variant is recorded.
    network._xIndProdOpt = new Network.FlowIndex { i = 0, j = -1 };
    network._yProdCMax = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
    network._xIndProdCMax = new Network.FlowIndex { i = 0, j = -1 };
    network._yProdCMin = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
    network._xIndProdCMin = new Network.FlowIndex { i = 0, j = -1 };
    network._yProdCAvg = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
    network._xIndProdCAvg = new Network.FlowIndex { i = 0, j = -1 };
    network._yProdC0_1 = yVar == Network.SolutionVariant.RelativeApproximated ? float.MaxValue : int.MaxValue;
    network._xIndProdC0_1 = new Network.FlowIndex { i = 0, j = -1 }; 

    bool cRed = false;

    // Runs only when App.XCMax is set; a null source skips this start flow and its final
    // comparison.
    if (App.XCMax != null)
    {
      // The rounded MaximalCost flow is copied into Testing, which is the flow the search starts
      // from and works on.
      network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.MaximalCost, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);

      // A failed search aborts the whole method with false, leaving any flows already copied to
      // xVar in place.
      if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, false, out cRed)) return false;

      // The test uses <=, so a tie with the stored best still overwrites xVar at xInd with the
      // newer flow.
      if (network._yProdMin <= network._yProdCMax)
      {
        // Every accepted result, from any start variant, is written to the same xVar slot at xInd,
        // so the last accepted one remains there.
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Testing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
        network.SetMaximalCostProductSolution(network._yProdMin, Network._xIndDef);
      }
    }

    if (App.XCMin != null)
    {
      network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.MinimalCost, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);

      if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, false, out cRed)) return false;

      if (network._yProdMin <= network._yProdCMin)
      {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Testing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
        network.SetMinimalCostProductSolution(network._yProdMin, Network._xIndDef);
      }
    }

    if (App.XCAvg != null)
    {
      network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.AverageCost, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);

      if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, false, out cRed)) return false;

      if (network._yProdMin <= network._yProdCAvg)
      {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Testing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
        network.SetAverageCostProductSolution(network._yProdMin, Network._xIndDef);
      }
    }

    // The zero-one cost start follows the same copy, search and compare steps as the three blocks
    // above.
    if (App.XC0_1 != null)
    {
      network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.ZeroOneCost, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);

      if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, false, out cRed)) return false;

      if (network._yProdMin <= network._yProdC0_1)
      {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Testing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
        network.SetZeroOneCostProductSolution(network._yProdMin, Network._xIndDef);
      }
    }

    // Each pass copies the Optimal flow at index {i, -1} into Testing and searches from it; all
    // passes share the single _yProdOpt best.
    for (int i = 0; i < network._cardS; i++)
    {
      Network.FlowIndex xIndOpt = new Network.FlowIndex { i = i, j = -1 };

      network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Optimal, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, xIndOpt, Network._xIndDef);

      if (!RobustMinimalCostFlowFindingByCostReducing(LocalSearchInitializationType.Random, Network.FlowVariant.Testing, Network.FlowRoundingVariant.Round, Network._xIndDef, yVar, network.FlowTotal, network.FlowTotal, false, out cRed)) return false;

      if (network._yProdMin <= network._yProdOpt)
      {
        network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Testing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd); 
        network.SetOptimalProductSolution(network._yProdMin, Network._xIndDef); 
      }
    }

    // The final choice starts from the best Optimal-start result.
    network.SetMinimalProductSolution(network._yProdOpt, network._xIndProdOpt);

    // Each cost-variant best replaces the current choice only when it is strictly smaller than
    // _yProdMin, so a tie keeps the earlier choice.
    if ((App.XCMax != null) && (network._yProdCMax < network._yProdMin))
    {
      network.SetMinimalProductSolution(network._yProdCMax, network._xIndProdCMax);
    }

    if ((App.XCMin != null) && (network._yProdCMin < network._yProdMin))
    {
      network.SetMinimalProductSolution(network._yProdCMin, network._xIndProdCMin);
    }

    if ((App.XCAvg != null) && (network._yProdCAvg < network._yProdMin))
    {
      network.SetMinimalProductSolution(network._yProdCAvg, network._xIndProdCAvg);
    }

    if ((App.XC0_1 != null) && (network._yProdC0_1 < network._yProdMin))
    {
      network.SetMinimalProductSolution(network._yProdC0_1, network._xIndProdC0_1);
    }

    // True means every search run here succeeded.
    return true;
  }
  /// END BEST PRODUCT ///

}
