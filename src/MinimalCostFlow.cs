/// <summary>
/// Flow of value FlowTotal with the least cost under s (a scenario, or one of the negative
/// selectors of Arc.GetCost), by the two ways FlowComputing holds.
/// </summary>
public class MinimalCostFlow
{
    public enum Algorithm { FlowAugmenting, CostReducing }

    private Network G;

    public MinimalCostFlow(Network G) { this.G = G; }

    // The procedure that is logged, in the Get/Set form of the robust procedures; afterwards the
    // network's solution is the flow's cost and its time the time taken.
    public bool GetMinimalCostFlow(Network.FlowVariant xVar, Network.FlowIndex xInd, int s)
    {
        G.Timer.Reset();
        Network.Identity++;
        Network.Method = Network.MethodName.SetMinimalCostFlow;
        Network.Parameters = new string[] {
                "FlowVariant." + xVar.ToString(),
                "Algorithm." + App.MinCostFlowAlg.ToString(),
                "Cost." + s.ToString()
            };
        Network.Result = true;

        G.NullifyFlow(xVar, xInd);
        G.Timer.Start();
        Network.Result &= SetMinimalCostFlow(xVar, xInd, s);
        G.Timer.Stop();

        G.SetFlowMatrixVectorElement(xVar, App.XRndVar, xInd);
        G.SetSolutionProduct(xVar, App.XRndVar, xInd, s);
        G.SetTime(G.Timer.Elapsed);
        G.AppendToString();
        if (App.Debug) G.AppendToFile();

        return Network.Result;
    }

    private bool SetMinimalCostFlow(Network.FlowVariant xVar, Network.FlowIndex xInd, int s)
    {
        switch (App.MinCostFlowAlg)
        {
            // Successive cheapest augmenting paths
            case Algorithm.FlowAugmenting:
                return G.Computing.MinimalCostFlowFindingByFlowAugmenting(xVar, App.XRndVar, xInd, s, G.FlowTotal, out _);
            // Any flow of the value, then negative cycles cancelled
            case Algorithm.CostReducing:
                return G.Computing.FlowFindingByFlowAugmenting(xVar, App.XRndVar, xInd, G.FlowTotal, out _) &&
                    G.Computing.MinimalCostFlowFindingByCostReducing(xVar, App.XRndVar, xInd, s, G.FlowTotal, out _);
            default: return false;
        }
    }
}
