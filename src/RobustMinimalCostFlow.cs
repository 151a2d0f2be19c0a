public partial class RobustMinimalCostFlow
{
    /// <summary>
    /// Both initializations write their evaluation results straight into fields of this network
    /// through out arguments.
    /// </summary>
    private Network network;
    public Network Graph { get { return network; } } // Property to access the network variable

    // Basic definitions
    public RobustMinimalCostFlow(Network G)
    {
        this.network = G;
    }

    bool RandomInitialization(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        // Returns false when the evaluation fails; otherwise yProdMin and xIndProdMin on the
        // network hold its results.
        if (!MaximalProductEvaluation(xVar, xInd, yVar, out network.yProdMin, out network.xIndProdMin))
            return false;
        else
            return true;
    }

    bool SingleInitialization(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.SolutionVariant yVar)
    {
        // Fixes the Optimal flow and Round rounding variants and fills both the max and min result
        // pairs.
        if (!MinimalProductEvaluation(Network.FlowVariant.Optimal, xVar, Network.FlowRoundingVariant.Round, xInd, yVar, out network.yProdMax, out network.xIndProdMax, out network.yProdMin, out network.xIndProdMin))
            return false;
        else
            return true;
    }


}
