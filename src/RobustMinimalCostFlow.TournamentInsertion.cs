/*
 * Tries to improve the network's solutions by inserting one candidate flow. A similar-product
 * candidate is tried first; only when none is found is the maximal-product flow among a random
 * subset of flows used. The chosen candidate goes to a crossing insertion. If that succeeds, the
 * maximal-product solution is updated. When yProdMin is also no greater than network._yProdMin,
 * the candidate's rounded flow is copied into xInd and recorded as the minimal solution.
 */
using System;

public partial class RobustMinimalCostFlow
{
	#region Heuristic (incremental)
	private bool TournamentInsertion(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar, dynamic yProdMin, Network.FlowIndex xIndProdMin, out float yQuotSim, out dynamic yProdMax, out Network.FlowIndex xIndProdMax, out dynamic yProdSim, out Network.FlowIndex xIndProdSim)
	{
		yQuotSim = 1.0f;
		// Out values start at their type's extremes (float for RelativeApproximated, int
		// otherwise), with j = -1 on the indices.
		yProdMax = (yVar == Network.SolutionVariant.RelativeApproximated) ? Single.MinValue : Int32.MinValue;
		xIndProdMax = new Network.FlowIndex { i = 0, j = -1 };
		yProdSim = (yVar == Network.SolutionVariant.RelativeApproximated) ? Single.MaxValue : Int32.MaxValue;
		xIndProdSim = new Network.FlowIndex { i = 0, j = -1 };
		if (SimilarProductEvaluation(yVar, yProdMin, out yQuotSim, out yProdSim, out xIndProdSim))
		{
			// A similar product no larger than yProdMin needs no insertion.
			if (yProdSim <= yProdMin) return true;
			//candidate agent(1): similar product
			else if (FlowCrossingOrMutatingInsertion(Network.FlowVariant.Crossing, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndProdSim))
			{
				network.SetMaximalProductSolution(yProdMin, xIndProdMin, xIndProdSim);
				if (yProdMin <= network._yProdMin)
				{
					network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndProdSim, xInd);
					network.SetMinimalProductSolution(yProdMin, xIndProdSim);
				}
				return true;
			}
			// True is returned even when the insertion fails.
			return true;
		}
		else
		{
			int[] xInds = new int[0];
			// Picks a random subset of the _cardX flow indices; failure returns false.
			if (App.ArrayRandomize(out xInds, network._cardX, App.GetSubsetSize(network._cardX)))
			{
				Network.FlowIndex[] xInda = new Network.FlowIndex[xInds.Length];
				for (int j = 0; j < xInda.Length; j++)
					xInda[j] = new Network.FlowIndex { i = xInds[j], j = -1 };
				if (MaximalProductEvaluation(xInda, Network._xIndDef, yVar, out yProdMax, out xIndProdMax))
				{
					//candidate agent(2): maximal product
					if (yProdMax == network._yProdMin) return true;
					else if (FlowCrossingOrMutatingInsertion(Network.FlowVariant.Crossing, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndProdMax))
					{
						network.SetMaximalProductSolution(yProdMin, xIndProdMin, xIndProdMax);
						if (yProdMin <= network._yProdMin)
						{
							network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndProdMax, xInd);
							network.SetMinimalProductSolution(yProdMin, xIndProdMax);
						}
						return true;
					}
					// As above, a failed insertion still reports true.
					return true;
				}
				else return false;
			}
			else return false;
		}
	}
	#endregion
}
