using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Finds a cycle of negative cost in a residual network, the step of minimal cost flow by cost
/// reducing. The vertex labels are left alone, since ShortestPath reads them afterwards.
/// </summary>
public class NegativeCycle
{
    public enum Algorithm { BellmanFord }

    private Network G;
    private ResidualNetwork G_x;
    // Arcs of the cycle in the order they follow each other, and its bottleneck capacity
    private ResidualNetwork.ResidualArc[] c_x;
    private int min;

    public ResidualNetwork.ResidualArc[] _c_x { get { return c_x; } }
    public int _min { get { return min; } }

    public NegativeCycle(Network G, ResidualNetwork G_x) { this.G = G; this.G_x = G_x; }

    public bool SetCostReducingCycle(int s)
    {
        int v;
        ResidualNetwork.ResidualArc[] pred;
        if (!FindNegativeLengthCycleVertex(s, out v, out pred))
            return false;
        // Walks the predecessors around the cycle once, then puts its arcs into path order.
        var c = new List<ResidualNetwork.ResidualArc>();
        int w = v;
        do { c.Add(pred[w]); w = pred[w].i; } while (w != v);
        c.Reverse();
        c_x = c.ToArray();
        min = c_x.Min(a => a.u);
        return true;
    }

    public bool HasNegativeLengthCycle(int s)
    {
        return FindNegativeLengthCycleVertex(s, out _, out _);
    }

    private bool FindNegativeLengthCycleVertex(int s, out int v, out ResidualNetwork.ResidualArc[] pred)
    {
        v = -1;
        pred = new ResidualNetwork.ResidualArc[G._cardV];
        switch (App.NegCycleAlg)
        {
            case Algorithm.BellmanFord:
                // All distances start at 0, as from a virtual source joined to every vertex. An
                // arc still improving a distance in the |V|-th round lies on or behind a
                // negative cycle.
                int[] dist = new int[G._cardV];
                for (int round = 0; round < G._cardV; round++)
                {
                    v = -1;
                    foreach (ResidualNetwork.ResidualArc a in G_x._A_x)
                        if (a.u > 0 && dist[a.i] + a.GetCost(s) < dist[a.j])
                        {
                            dist[a.j] = dist[a.i] + a.GetCost(s);
                            pred[a.j] = a;
                            v = a.j;
                        }
                    if (v < 0) return false;
                }
                // |V| steps back along the predecessors surely end on the cycle.
                for (int i = 0; i < G._cardV; i++) v = pred[v].i;
                return true;
            default: return false;
        }
    }
}
