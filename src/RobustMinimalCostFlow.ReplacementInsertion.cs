public partial class RobustMinimalCostFlow
{

    /// <summary>
    /// This procedure inserts a flow into the network in case the new partially minimal production is smaller 
    /// than the existent that has a larger or equal number of elastic operations, and localizes an overall optimal 
    /// production range for the network.
    /// </summary>
    private bool ReplacementInsertion(Network.FlowVariant xVar, Network.FlowIndex xInd, dynamic yProdMin, Network.FlowIndex xIndProdMin,
        dynamic yProdMax, Network.FlowIndex xIndProdMax)
    {
        // A maximal production equal to the current minimum gives no better range, so nothing is
        // replaced.
        if (yProdMax == network._yProdMin)
            return true;
        // The mutating insertion copies the flow at the default index into the temporary slot at
        // xIndProdMax; a false result means the flows were equal or decomposition failed, and the
        // stored solutions stay untouched.
        if (!FlowCrossingOrMutatingInsertion(Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndProdMax))
            return true;
        network.SetMaximalProductSolution(yProdMin, xIndProdMin, xIndProdMax);
        // Ties replace too: an equal minimal production still overwrites the stored minimal
        // solution with the newer flow.
        if (yProdMin <= network._yProdMin)
        {
            network.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndProdMax, xInd);
            network.SetMinimalProductSolution(yProdMin, xIndProdMax);
        }
        // Every path returns true, so callers cannot tell a replacement from a skipped one.
        return true;
    }

    /// <summary>
    /// This function checks whether the supply existing at the nodes are crossing over or mutating as the elastic nodes 
    /// are changed with integer values for the new and the existing temporary integer flows. Normally there can be non-negative flows 
    /// going in both directions even in the nonlinear integer flow case, but for optimality either the forward or the reverse flow
    /// is 0 throughout a path.
    /// </summary>
    private bool FlowCrossingOrMutatingInsertion(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar,
        Network.FlowIndex xInd, Network.FlowIndex xIndTemp)
    {
        if (!network.AreTemporaryFlowsUnequalTo(xVar, xRndVar, xInd))
            return false;
        network.GetIntegerFlow_SetIntegerFlow(xVar, Network.FlowVariant.Temporary, xRndVar, xInd, xIndTemp);
        // Decomposition is checked only when the crossing-operation setting is on.
        if (App.XCroOperTypeComp && !this.network.Computing.TemporaryFlowDecomposing(xIndTemp, this.network.FlowTotal))
            return false;
        return true;
    }
}
