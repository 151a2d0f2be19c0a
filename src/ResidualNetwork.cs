using System;
using System.Collections.Generic;

/// <summary>
/// Residual network of one flow (forward arcs with spare capacity, backward arcs with flow), or of
/// two flows for harmonizing (the arcs along which the first flow moves toward the second). Its
/// arcs are listed in the vertices' a_x_out and ResidualInArcs, which ShortestPath walks.
/// </summary>
public class ResidualNetwork
{
    public class ResidualArc
    {
        // Tail and head vertex, the network arc it stands for, residual capacity and direction
        public int i, j, k, u;
        public bool back;

        private Network.Arc a;

        public ResidualArc(Network.Arc a, int u, bool back)
        {
            this.a = a;
            this.i = back ? a.HeadNode : a.TailNode;
            this.j = back ? a.TailNode : a.HeadNode;
            this.k = a.Index;
            this.u = u;
            this.back = back;
        }

        // A backward arc takes flow away, so its cost is negated.
        public int GetCost(int s) => back ? -a.GetCost(s) : a.GetCost(s);
    }

    private Network G;
    private ResidualArc[] A_x;

    public ResidualArc[] _A_x { get { return A_x; } }
    public int _cardA_x { get { return A_x.Length; } }

    public ResidualNetwork(Network G, Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
    {
        this.G = G;
        var A = new List<ResidualArc>();
        foreach (Network.Arc a in G.Arcs)
        {
            int x = G.GetFlow(xVar, xRndVar, xInd, a), u = G.GetCapacity(xVar, xInd, a);
            // No flow may enter a source or leave a sink, so such arcs get no forward residual arc.
            if (u - x > 0 && !G.Vertices[a.HeadNode].src && !G.Vertices[a.TailNode].sink) A.Add(new ResidualArc(a, u - x, false));
            if (x > 0) A.Add(new ResidualArc(a, x, true));
        }
        SetResidualArcs(A);
    }

    public ResidualNetwork(Network G, Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd1, Network.FlowIndex xInd2)
    {
        this.G = G;
        var A = new List<ResidualArc>();
        foreach (Network.Arc a in G.Arcs)
        {
            int x1 = G.GetFlow(xVar, xRndVar, xInd1, a), x2 = G.GetFlow(xVar, xRndVar, xInd2, a);
            if (x1 < x2) A.Add(new ResidualArc(a, x2 - x1, false));
            if (x1 > x2) A.Add(new ResidualArc(a, x1 - x2, true));
        }
        SetResidualArcs(A);
    }

    private void SetResidualArcs(List<ResidualArc> A)
    {
        // The searches on the residual network start from clean labels and empty arc lists.
        G.ResetVertices();
        A_x = A.ToArray();
        foreach (ResidualArc a in A_x)
        {
            Array.Resize(ref G.Vertices[a.i].a_x_out, G.Vertices[a.i].a_x_out.Length + 1);
            G.Vertices[a.i].a_x_out[G.Vertices[a.i].a_x_out.Length - 1] = a;
            Array.Resize(ref G.Vertices[a.j].ResidualInArcs, G.Vertices[a.j].ResidualInArcs.Length + 1);
            G.Vertices[a.j].ResidualInArcs[G.Vertices[a.j].ResidualInArcs.Length - 1] = a;
        }
    }

    public bool FindResidualArcIndex(int i, int j, bool back, out int k)
    {
        k = Array.FindIndex(A_x, a => a.i == i && a.j == j && a.back == back);
        return k >= 0;
    }
}
