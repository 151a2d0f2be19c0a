using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Finds a simple directed cycle in a residual network, costs ignored, the step of flow
/// perturbing and flow harmonizing. The search starts from the vertices in random order, so
/// repeated perturbing steps take different cycles.
/// </summary>
public class SimpleCycle
{
    public enum Algorithm { DepthFirstSearch }

    private Network G;
    private ResidualNetwork G_x;
    private ResidualNetwork.ResidualArc[] c_x;
    private int min;
    // 0 not visited, 1 on the search path, 2 done
    private int[] state;
    private ResidualNetwork.ResidualArc[] pred;

    public ResidualNetwork.ResidualArc[] _c_x { get { return c_x; } }
    public int _min { get { return min; } }

    public SimpleCycle(Network G, ResidualNetwork G_x) { this.G = G; this.G_x = G_x; }

    public bool SetFlowPerturbingOrHarmonizingCycle()
    {
        int[] order;
        state = new int[G._cardV];
        pred = new ResidualNetwork.ResidualArc[G._cardV];
        if (!App.ArrayRandomize(out order, G._cardV)) return false;
        switch (App.SimCycleAlg)
        {
            case Algorithm.DepthFirstSearch:
                foreach (int v in order)
                    if (state[v] == 0 && DepthFirstSearch(v)) return true;
                return false;
            default: return false;
        }
    }

    private bool DepthFirstSearch(int v)
    {
        state[v] = 1;
        foreach (ResidualNetwork.ResidualArc a in G.Vertices[v].a_x_out)
        {
            // Going straight back over the same network arc is no cycle: it would leave the flow
            // as it is.
            if (a.u <= 0 || (pred[v] != null && pred[v].k == a.k)) continue;
            if (state[a.j] == 1)
            {
                var c = new List<ResidualNetwork.ResidualArc> { a };
                for (int w = v; w != a.j; w = pred[w].i) c.Add(pred[w]);
                c.Reverse();
                c_x = c.ToArray();
                min = c_x.Min(b => b.u);
                return true;
            }
            if (state[a.j] == 0)
            {
                pred[a.j] = a;
                if (DepthFirstSearch(a.j)) return true;
            }
        }
        state[v] = 2;
        return false;
    }
}
