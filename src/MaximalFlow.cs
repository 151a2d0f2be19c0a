using System;

/// <summary>
/// Maximal flow of a network, by augmenting paths (ShortestPath, as App.ShPathAlg selects) or by
/// blocking flows in layered residual networks (LayeredNetwork, pushing from the vertex of least
/// flow potential).
/// </summary>
public class MaximalFlow
{
    public enum Algorithm { FlowAugmenting, LayeredNetwork }

    private Network G;

    public MaximalFlow(Network G) { this.G = G; }

    // The procedure that is logged, in the Get/Set form of the robust procedures
    public bool GetMaximalFlow(Network.FlowVariant xVar, Network.FlowIndex xInd)
    {
        G.Timer.Reset();
        Network.Identity++;
        Network.Method = Network.MethodName.SetMaximalFlow;
        Network.Parameters = new string[] {
                "FlowVariant." + xVar.ToString(),
                "Algorithm." + App.MaxFlowAlg.ToString()
            };
        Network.Result = true;

        G.NullifyFlow(xVar, xInd);
        G.Timer.Start();
        Network.Result &= SetMaximalFlow(xVar, xInd);
        G.Timer.Stop();
        Network.Result &= G.VerifyFlow(xVar, App.XRndVar, xInd, G._xMax);

        G.SetFlowMatrixVectorElement(xVar, App.XRndVar, xInd);
        G.SetSolutionSum(xVar, App.XRndVar, xInd);
        G.SetTime(G.Timer.Elapsed);
        G.AppendToString();
        if (App.Debug) G.AppendToFile();

        return Network.Result;
    }

    // A flow of value FlowTotal, augmented from the flow that is there
    public bool SetFlow(Network.FlowVariant xVar, Network.FlowIndex xInd)
    {
        return G.Computing.FlowFindingByFlowAugmenting(xVar, App.XRndVar, xInd, G.FlowTotal, out _);
    }

    public bool SetMaximalFlow(Network.FlowVariant xVar, Network.FlowIndex xInd)
    {
        switch (App.MaxFlowAlg)
        {
            // No value is asked for, so augmenting goes on until no path is left.
            case Algorithm.FlowAugmenting:
                G.Computing.FlowFindingByFlowAugmenting(xVar, App.XRndVar, xInd, int.MaxValue, out _);
                if (G.Computing._e != null) return false;
                break;
            case Algorithm.LayeredNetwork:
                var L = new LayeredNetwork(G);
                while (L.ConstructLayeredResidualNetwork(xVar, App.XRndVar, xInd) && !L.MaxFlowReached)
                    SetBlockingFlow(L, xVar, xInd);
                break;
            default: return false;
        }
        SetMaximalFlowValue(xVar, App.XRndVar, xInd);
        return true;
    }

    public void SetFlowValue(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
    {
        G._x = GetFlowValue(xVar, xRndVar, xInd);
    }

    public void SetMaximalFlowValue(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
    {
        G._xMax = GetFlowValue(xVar, xRndVar, xInd);
    }

    // The value of a flow is what leaves the source.
    private int GetFlowValue(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
    {
        int x = 0;
        foreach (Network.Arc a in G.Vertices[0].a_out) x += G.GetFlow(xVar, xRndVar, xInd, a);
        foreach (Network.Arc a in G.Vertices[0].InArcs) x -= G.GetFlow(xVar, xRndVar, xInd, a);
        return x;
    }

    // Saturates the layered network: each round sends the least flow potential b of its vertices
    // from that vertex on to the sink and back to the source, so the vertex drops out.
    private void SetBlockingFlow(LayeredNetwork L, Network.FlowVariant xVar, Network.FlowIndex xInd)
    {
        int i_l1, i_l2;
        L.SetLayeredVertexFlowPotentialInAndOut();
        L.DeleteLayeredArcsWithMinimalCapacityNull();
        L.DeleteLayeredVerticesWithFlowPotentialNull();
        L.SetLayeredVertexFlowPotential();
        while (L.FindLayeredVertexIndicesNotDeletedWithFlowPotentialMinimal(out i_l1, out i_l2))
        {
            int b = L.LayeredVertices[i_l1][i_l2].Predecessor;
            L.SetLayeredVertexFlowValue(i_l1, i_l2, b);
            for (int d = i_l1; d < L.SinkLayer; d++)
                foreach (Network.Vertex v in L.LayeredVertices[d])
                    foreach (Network.Arc a in v.a_out)
                        SendLayeredFlow(xVar, xInd, a, v, L.LayeredVertices[a.HeadLabel1][a.HeadLabel2], true);
            L.SetLayeredVertexFlowValue(i_l1, i_l2, b);
            for (int d = i_l1; d > 0; d--)
                foreach (Network.Vertex v in L.LayeredVertices[d])
                    foreach (Network.Arc a in v.InArcs)
                        SendLayeredFlow(xVar, xInd, a, L.LayeredVertices[a.TailLabel1][a.TailLabel2], v, false);
            L.DeleteLayeredArcsWithMinimalCapacityNull();
            L.DeleteLayeredVerticesWithFlowPotentialNull();
            L.SetLayeredVertexFlowPotential();
        }
    }

    // Moves the balance of the vertex that holds it (v forward, w backward) over one layered arc
    // from v to w, as far as the arc's residual capacity allows.
    private void SendLayeredFlow(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.Arc a, Network.Vertex v, Network.Vertex w, bool forward)
    {
        int f = Math.Min(a.uMin, forward ? v.Balance : w.Balance);
        if (a.del || f <= 0) return;
        // A layered arc against its network arc cancels flow.
        if (a.TailNode == v.Index) G.AddFlow(xVar, xInd, f, ref G.Arcs[a.Index]);
        else G.RemoveFlow(xVar, xInd, f, ref G.Arcs[a.Index]);
        a.uMin -= f;
        v.p_out -= f; w.PredecessorIn -= f;
        if (forward) { v.Balance -= f; w.Balance += f; }
        else { w.Balance -= f; v.Balance += f; }
    }
}
