/*
 * Builds a layered residual network from a base Network for the current flow, and keeps per-vertex
 * throughput sums used to push flow through it. ConstructLayeredResidualNetwork sweeps
 * breadth-first from the source (vertex 0) toward the sink (last vertex). Each newly reached
 * vertex goes into the next layer. Each base arc with spare capacity (forward) or positive flow
 * (backward) is cloned into A_l, and adjacency and in/out arc lists are then wired from those
 * clones. Callers then set in and out potentials, take their minimum, and prune vertices or arcs
 * through the del flags on the clones. Vertices are addressed by (layer, position) pairs and arcs
 * by IndexLabel; base indices map back through A_l_v and A_l_m.
 */
using System;

public class LayeredNetwork
{
    private Network G;
    /// <summary>
    /// Layers of cloned vertices as V_l[layer][position]. Layer 0 holds only the source, and each
    /// vertex's IndexL1 and IndexL2 are meant to match its slot.
    /// </summary>
    private Network.Vertex[][] V_l;
    /// <summary>
    /// Layered arcs in order of creation. IndexLabel is the position in this array, and uMin holds
    /// the residual capacity, not the base capacity.
    /// </summary>
    private Network.Arc[] A_l;
    /// <summary>
    /// Layered arc lookup by base tail and head vertex index, sized _cardV by _cardV; a backward
    /// arc is stored under its base direction.
    /// </summary>
    private Network.Arc[,] A_l_m;
    /// <summary>
    /// Layered arc lookup by base arc index, so each base arc yields at most one layered arc.
    /// </summary>
    private Network.Arc[] A_l_v;
    private int cardV_l;
    private int cardA_l;
    /// <summary>
    /// True when the last construction did not reach the sink.
    /// </summary>
    private bool max;
    /// <summary>
    /// Layer index of the sink after a construction that reached it.
    /// </summary>
    private int d;

    public Network BaseNetwork
    {
        get { return G; }
    }

    public Network.Vertex[][] LayeredVertices
    {
        get { return V_l; }
    }

    public Network.Arc[] LayeredArcs
    {
        get { return A_l; }
    }

    public Network.Arc[,] LayeredArcMatrix
    {
        get { return A_l_m; }
    }

    public Network.Arc[] LayeredArcsByIndex
    {
        get { return A_l_v; }
    }

    public int _cardV_l
    {
        get { return cardV_l; }
    }

    public int _cardA_l
    {
        get { return cardA_l; }
    }

    public bool MaxFlowReached
    {
        get { return max; }
        set { max = value; }
    }

    public int SinkLayer
    {
        get { return d; }
        set { d = value; }
    }

    public LayeredNetwork(Network G)
    {
        this.G = G;
    }

    /// <summary>
    /// Returns false without building anything unless vertex 0 is a source and the last vertex a
    /// sink. Otherwise it rebuilds all state and returns true, whether or not the sink was reached.
    /// Residual capacities depend on which flow the three variant arguments select in G.GetFlow.
    /// </summary>
    public bool ConstructLayeredResidualNetwork(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
    {
        if (!(G.Vertices[0].src && G.Vertices[G._cardV - 1].sink))
            return false;

        int j, k, i_l1, i_l2, k_l;
        int n, p, s, t, d_l = 0, u;
        Network.Vertex v, vh, vnl;
        Network.Vertex[] V_iTemp = new Network.Vertex[] { }, V_jTemp, V_jOther;

        // Layer 0 starts as a clone of the source, with empty arc lists, at position (0,0).
        ResizeLayeredVertices(0, G.Vertices[0], ref V_iTemp);
        V_iTemp[0].IndexL1 = 0;
        V_iTemp[0].IndexL2 = 0;

        V_l = new Network.Vertex[][] { V_iTemp };
        cardV_l = 1;
        A_l = new Network.Arc[] { };
        // Both lookups are reset on each call, so arcs from an earlier build are not found.
        A_l_m = new Network.Arc[G._cardV, G._cardV];
        A_l_v = new Network.Arc[G._cardA];
        cardA_l = 0;
        max = false;
        d = 0;

        // Grows one layer per pass until the sink sits in a committed layer or the latest layer is
        // empty; an empty V_jTemp is still appended, which ends the next test.
        while (FindLayeredVertexIndices((v = G.Vertices[G._cardV - 1]).Index, out i_l1, out i_l2) == false && (n = V_l[d_l].Length) > 0)
        {
            V_jTemp = new Network.Vertex[] { };
            foreach (Network.Vertex vl in V_l[d_l])
            {
                // Forward residual arcs: base arcs leaving vl.
                foreach (Network.Arc aOut in G.Vertices[vl.Index].a_out)
                {
                    vnl = G.Vertices[aOut.HeadNode];

                    // The head must not already sit in a committed layer, and u = uMin minus flow
                    // must be positive; e.g. uMin 7 with flow 4 gives a layered arc of capacity 3.
                    if (FindLayeredVertexIndices(vnl.Index, out i_l1, out i_l2) == false && (u = G.Arcs[aOut.Index].uMin - G.GetFlow(xVar, xRndVar, xInd, G.Arcs[aOut.Index])) > 0)
                        if (G.FindArcIndex(vl.Index, vnl.Index, out j))
                        {
                            // A vertex reached from several vertices of the current layer is added
                            // once and later reuses its position. The base vertex also takes the
                            // layer labels.
                            if (FindLayeredVertexIndex(vnl.Index, V_jTemp, out i_l2) == false)
                            {
                                ResizeLayeredVertices(n = V_jTemp.Length, vnl, ref V_jTemp);
                                V_jTemp[n].IndexL1 = vnl.IndexL1 = d_l + 1;
                                V_jTemp[n].IndexL2 = vnl.IndexL2 = n;
                                cardV_l += 1;
                            }
                            else
                            {
                                vnl.IndexL1 = V_jTemp[i_l2].IndexL1;
                                vnl.IndexL2 = V_jTemp[i_l2].IndexL2;
                            }

                            // An arc is cloned only the first time its base index is met; its
                            // labels point from the current layer to the next one.
                            if (FindLayeredArcIndex(j, out k) == false)
                            {
                                ResizeLayeredArcs(p = A_l.Length, G.Arcs[j]);
                                A_l[p].TailLabel1 = vl.IndexL1;
                                A_l[p].TailLabel2 = vl.IndexL2;
                                A_l[p].HeadLabel1 = vnl.IndexL1;
                                A_l[p].HeadLabel2 = vnl.IndexL2;
                                A_l[p].IndexLabel = p;
                                A_l[p].uMin = u;
                                cardA_l += 1;
                            }
                        }
                }
                // Backward residual arcs: base arcs entering vl whose flow is positive. The clone
                // still points from vl to vnl, so layered arcs run only forward, and u is the flow
                // that can be cancelled, e.g. flow 4 gives capacity 4.
                foreach (Network.Arc aIn in G.Vertices[vl.Index].InArcs)
                {
                    vnl = G.Vertices[aIn.TailNode];

                    if (FindLayeredVertexIndices(vnl.Index, out i_l1, out i_l2) == false && (u = G.GetFlow(xVar, xRndVar, xInd, G.Arcs[aIn.Index])) > 0)
                        if (G.FindArcIndex(vnl.Index, vl.Index, out j))
                        {
                            if (FindLayeredVertexIndex(vnl.Index, V_jTemp, out i_l2) == false)
                            {
                                ResizeLayeredVertices(n = V_jTemp.Length, vnl, ref V_jTemp);
                                V_jTemp[n].IndexL1 = vnl.IndexL1 = d_l + 1;
                                V_jTemp[n].IndexL2 = vnl.IndexL2 = n;
                                cardV_l += 1;
                            }
                            else
                            {
                                vnl.IndexL1 = V_jTemp[i_l2].IndexL1;
                                vnl.IndexL2 = V_jTemp[i_l2].IndexL2;
                            }

                            if (FindLayeredArcIndex(j, out k) == false)
                            {
                                ResizeLayeredArcs(p = A_l.Length, G.Arcs[j]);
                                A_l[p].TailLabel1 = vl.IndexL1;
                                A_l[p].TailLabel2 = vl.IndexL2;
                                A_l[p].HeadLabel1 = vnl.IndexL1;
                                A_l[p].HeadLabel2 = vnl.IndexL2;
                                A_l[p].IndexLabel = p;
                                A_l[p].uMin = u;
                                cardA_l += 1;
                            }
                        }
                }
            }

            // When the sink enters the new layer alongside other vertices, those others are
            // dropped so the last layer holds the sink alone.
            vh = G.Vertices[G._cardV - 1];
            if (FindLayeredVertexIndex(vh.Index, V_jTemp, out i_l2))
                if (FindLayeredVerticesNot(vh.Index, V_jTemp, out V_jOther))
                {
                    // The kept sink is renumbered to position 0 in layer d_l + 1. Its a_out and
                    // InArcs are still empty here, so only its own labels change.
                    if (RemoveLayeredVerticesNot(vh.Index, ref V_jTemp, out t))
                    {
                        this.cardV_l -= t;
                        this.SetLayeredVerticesIndices(ref V_jTemp, d_l + 1);
                    }
                    // Arcs touching any dropped vertex are removed, and the rest are renumbered so
                    // IndexLabel again equals the array position.
                    if (RemoveLayeredArcsEndWith(ref V_jOther, out s))
                    {
                        cardA_l -= s;
                        SetLayeredArcsIndex();
                        // The arcs left into the new layer all end in the sink, now its only vertex.
                        Array.ForEach(A_l, a_l => { if (a_l.HeadLabel1 == d_l + 1) a_l.HeadLabel2 = V_jTemp[0].IndexL2; });
                    }
                }
            // d_l becomes the index of the layer just appended, which the next pass expands.
            ResizeLayeredVertices(d_l = V_l.Length, V_jTemp);
        }

        // With the layers fixed, each arc links its two ends as neighbours both ways and joins its
        // tail's a_out and its head's InArcs. The potential and delete methods read these lists.
        for (k_l = 0; k_l < A_l.Length; k_l++)
        {
            ResizeLayeredAdjacentVertices(A_l[k_l].TailLabel1, A_l[k_l].TailLabel2, A_l[k_l].HeadLabel1, A_l[k_l].HeadLabel2);
            ResizeLayeredAdjacentVertices(A_l[k_l].HeadLabel1, A_l[k_l].HeadLabel2, A_l[k_l].TailLabel1, A_l[k_l].TailLabel2);
            ResizeLayeredOutputArcs(A_l[k_l].TailLabel1, A_l[k_l].TailLabel2, A_l[k_l].IndexLabel);
            ResizeLayeredInputArcs(A_l[k_l].HeadLabel1, A_l[k_l].HeadLabel2, A_l[k_l].IndexLabel);
        }

        // If the sink was reached, d records its layer. Otherwise no augmenting path exists for
        // the flow read, and MaxFlowReached is set.
        if (FindLayeredVertexIndices((v = G.Vertices[G._cardV - 1]).Index, out i_l1, out i_l2))
        {
            max = false;
            d = d_l;
        }
        else
            max = true;
        return true;
    }

    private bool FindLayeredVertexIndex(int i, Network.Vertex[] V_i, out int i_l2Out)
    {
        i_l2Out = Array.FindIndex(V_i, v_l => v_l.Index == i);
        return i_l2Out >= 0;
    }

    public bool FindLayeredVertexIndices(int i, out int i_l1Out, out int i_l2Out)
    {
        int i_l2Temp = -1;
        // FindIndex on the layers stops at the first layer holding i, so i_l2Temp keeps that
        // layer's position. When nothing matches, i_l1Out is -1 and the method returns false.
        i_l1Out = Array.FindIndex(V_l, V_i => (i_l2Temp = Array.FindIndex(V_i, v_l => v_l.Index == i)) >= 0);
        i_l2Out = i_l2Temp;
        return i_l1Out >= 0 && i_l2Out >= 0;
    }

    /// <summary>
    /// Picks the non-deleted vertex with the smallest positive potential (Predecessor), scanning
    /// layer by layer and keeping the first one met on ties. Vertices with zero potential are
    /// skipped, and false means none remains.
    /// </summary>
    public bool FindLayeredVertexIndicesNotDeletedWithFlowPotentialMinimal(out int i_l1Out, out int i_l2Out)
    {
        int i_l1Temp = -1;
        int i_l2Temp = -1;
        int pTemp = int.MaxValue;

        Array.ForEach(V_l, V_i =>
        {
            Array.ForEach(V_i, v_l =>
            {
                // Outputs come from the vertex's own IndexL1 and IndexL2, so those labels must be
                // current.
                if (v_l.del == false && v_l.Predecessor > 0 && v_l.Predecessor < pTemp)
                {
                    i_l1Temp = v_l.IndexL1;
                    i_l2Temp = v_l.IndexL2;
                    pTemp = v_l.Predecessor;
                }
            }
        );
        }
        );

        i_l1Out = i_l1Temp;
        i_l2Out = i_l2Temp;
        return i_l1Out >= 0 && i_l2Out >= 0;
    }

    private bool FindLayeredVertexIndicesNotDeletedWithFlowPotentialNull(out int i_l1Out, out int i_l2Out)
    {
        int i_l2Temp = -1;
        // Finds the first non-deleted vertex, in layer order, with zero in-potential or zero
        // out-potential.
        i_l1Out = Array.FindIndex(V_l, V_i => (i_l2Temp = Array.FindIndex(V_i, v_l => v_l.del == false && (v_l.PredecessorIn == 0 || v_l.p_out == 0))) >= 0);
        i_l2Out = i_l2Temp;
        return i_l1Out >= 0 && i_l2Out >= 0;
    }

    private bool FindLayeredVerticesNot(int i, Network.Vertex[] V_i, out Network.Vertex[] V_jOut)
    {
        V_jOut = Array.FindAll(V_i, v_l => v_l.Index != i);
        return V_jOut.Length > 0;
    }

    public bool FindLayeredArcIndex(int i, int j, out int k_lOut)
    {
        // Indices are base tail and head vertex indices, not layer labels.
        k_lOut = (A_l_m[i, j] == null) ? -1 : A_l_m[i, j].IndexLabel;
        return k_lOut >= 0;
    }

    private bool FindLayeredArcIndex(int k, out int k_lOut)
    {
        k_lOut = (A_l_v[k] == null) ? -1 : A_l_v[k].IndexLabel;
        return k_lOut >= 0;
    }

    private bool FindLayeredArcIndexNotDeletedWithMinimalCapacityNull(out int k_lOut)
    {
        // Finds the first non-deleted layered arc with zero residual capacity.
        k_lOut = Array.FindIndex(A_l, a_l => a_l.del == false && a_l.uMin == 0);
        return k_lOut >= 0;
    }

    private bool ExistsLayeredAdjacentVertex(int i_l1, int i_l2, int j_l1, int j_l2)
    {
        // Neighbours are matched by layer labels, not base index.
        return Array.Exists(V_l[i_l1][i_l2].AdjacentVertices, v => v.IndexL1 == j_l1 && v.IndexL2 == j_l2);
    }

    private bool RemoveLayeredVerticesNot(int i, ref Network.Vertex[] V_i, out int nOut)
    {
        // Keeps only vertices whose base index is i; nOut is the count that App.ArrayRemoveAll
        // reports.
        nOut = App.ArrayRemoveAll(ref V_i, v_l => v_l.Index != i);
        return nOut > 0;
    }

    private bool RemoveLayeredArcsEndWith(ref Network.Vertex[] V_j, out int mOut)
    {
        int mTemp = 0;
        // Arcs are matched by their ends in the base network, so every arc into a dropped vertex
        // goes, forward or backward. Each removal count is summed.
        Array.ForEach(V_j, v_l => mTemp += App.ArrayRemoveAll(ref A_l, a_l => a_l.HeadNode == v_l.Index || a_l.TailNode == v_l.Index));
        mOut = mTemp;
        return mOut > 0;
    }

    private void ResizeLayeredVertices(int i_l, Network.Vertex[] V)
    {
        // Called with i_l equal to V_l.Length, so it appends a layer.
        Array.Resize(ref V_l, i_l + 1);
        V_l[i_l] = V;
    }

    /// <summary>
    /// Appends a clone of v to V_i with fresh empty neighbour and arc arrays. The layered lists
    /// then hold only layered neighbours and arcs, which are filled after the sweep.
    /// </summary>
    private void ResizeLayeredVertices(int j_l, Network.Vertex v, ref Network.Vertex[] V_i)
    {
        Array.Resize(ref V_i, j_l + 1);
        V_i[j_l] = v.Clone();
        V_i[j_l].AdjacentVertices = new Network.Vertex[] { };
        V_i[j_l].a_out = new Network.Arc[] { };
        V_i[j_l].InArcs = new Network.Arc[] { };
    }

    private void ResizeLayeredAdjacentVertices(int i_l1, int i_l2, int j_l1, int j_l2)
    {
        if (ExistsLayeredAdjacentVertex(i_l1, i_l2, j_l1, j_l2))
            return;
        int n = V_l[i_l1][i_l2].AdjacentVertices.Length;
        Array.Resize(ref V_l[i_l1][i_l2].AdjacentVertices, n + 1);
        V_l[i_l1][i_l2].AdjacentVertices[n] = V_l[j_l1][j_l2];
    }

    private void ResizeLayeredArcs(int k_l, Network.Arc a)
    {
        Array.Resize(ref A_l, k_l + 1);
        Network.Arc b;
        A_l[k_l] = b = a.Clone();
        // The clone b is registered under its base arc index and its base tail and head, so later
        // lookups find the layered copy.
        A_l_v[a.Index] = b = A_l_m[a.TailNode, a.HeadNode] = b;
    }

    private void ResizeLayeredOutputArcs(int i_l1, int i_l2, int k_lOut)
    {
        int n;
        n = V_l[i_l1][i_l2].a_out.Length;
        Array.Resize(ref V_l[i_l1][i_l2].a_out, n + 1);
        V_l[i_l1][i_l2].a_out[n] = A_l[k_lOut];
    }

    private void ResizeLayeredInputArcs(int j_l1, int j_l2, int k_lIn)
    {
        int n;
        n = V_l[j_l1][j_l2].InArcs.Length;
        Array.Resize(ref V_l[j_l1][j_l2].InArcs, n + 1);
        V_l[j_l1][j_l2].InArcs[n] = A_l[k_lIn];
    }

    /// <summary>
    /// Renumbers every vertex from its slot and pushes the new labels to its arcs in A_l through
    /// a_out and InArcs.
    /// </summary>
    private void SetLayeredVerticesIndices()
    {
        for (int i_l1 = 0; i_l1 < V_l.Length; i_l1++)
            for (int i_l2 = 0; i_l2 < V_l[i_l1].Length; i_l2++)
            {
                V_l[i_l1][i_l2].IndexL1 = i_l1;
                V_l[i_l1][i_l2].IndexL2 = i_l2;
                for (int k_lOut = 0; k_lOut < V_l[i_l1][i_l2].a_out.Length; k_lOut++)
                {
                    A_l[V_l[i_l1][i_l2].a_out[k_lOut].IndexLabel].TailLabel1 = i_l1;
                    A_l[V_l[i_l1][i_l2].a_out[k_lOut].IndexLabel].TailLabel2 = i_l2;
                }
                for (int k_lIn = 0; k_lIn < V_l[i_l1][i_l2].InArcs.Length; k_lIn++)
                {
                    A_l[V_l[i_l1][i_l2].InArcs[k_lIn].IndexLabel].HeadLabel1 = i_l1;
                    A_l[V_l[i_l1][i_l2].InArcs[k_lIn].IndexLabel].HeadLabel2 = i_l2;
                }
            }
    }

    /// <summary>
    /// Renumbers one layer's vertices as layer i_l1 and updates the labels of their arcs in A_l.
    /// </summary>
    private void SetLayeredVerticesIndices(ref Network.Vertex[] V_i, int i_l1)
    {
        for (int i_l2 = 0; i_l2 < V_i.Length; i_l2++)
        {
            V_i[i_l2].IndexL1 = i_l1;
            V_i[i_l2].IndexL2 = i_l2;
            for (int k_lOut = 0; k_lOut < V_i[i_l2].a_out.Length; k_lOut++)
            {
                A_l[V_i[i_l2].a_out[k_lOut].IndexLabel].TailLabel1 = i_l1;
                A_l[V_i[i_l2].a_out[k_lOut].IndexLabel].TailLabel2 = i_l2;
            }
            for (int k_lIn = 0; k_lIn < V_i[i_l2].InArcs.Length; k_lIn++)
            {
                A_l[V_i[i_l2].InArcs[k_lIn].IndexLabel].HeadLabel1 = i_l1;
                A_l[V_i[i_l2].InArcs[k_lIn].IndexLabel].HeadLabel2 = i_l2;
            }
        }
    }

    /// <summary>
    /// Restores IndexLabel as the array position after arcs are removed.
    /// </summary>
    private void SetLayeredArcsIndex()
    {
        for (int k_l = 0; k_l < A_l.Length; k_l++)
            A_l[k_l].IndexLabel = k_l;
    }

    /// <summary>
    /// Sets flow 0 on the first cardA_l layered arcs through G.SetFlow, passing xVar and xInd
    /// through.
    /// </summary>
    public void NullifyLayeredNetworkFlow(Network.FlowVariant xVar, Network.FlowIndex xInd)
    {
        for (int k_l = 0; k_l < cardA_l; k_l++)
            G.SetFlow(xVar, xInd, 0, ref A_l[k_l]);
    }

    /// <summary>
    /// Sums uMin over non-deleted arcs entering the vertex; e.g. arcs of 3 and 5 give 8.
    /// </summary>
    public int GetLayeredVertexFlowPotentialIn(int i_l1, int i_l2)
    {
        int p_in = 0;
        foreach (Network.Arc ain in V_l[i_l1][i_l2].InArcs)
            if (A_l[ain.IndexLabel].del == false)
                p_in += A_l[ain.IndexLabel].uMin;
        return p_in;
    }

    private int GetLayeredVertexFlowPotentialOut(int i_l1, int i_l2)
    {
        int p_out = 0;
        foreach (Network.Arc aout in V_l[i_l1][i_l2].a_out)
            if (A_l[aout.IndexLabel].del == false)
                p_out += A_l[aout.IndexLabel].uMin;
        return p_out;
    }

    /// <summary>
    /// The source's in-potential and the sink's out-potential are int.MaxValue, so the minimum
    /// taken later is set by their other side.
    /// </summary>
    public void SetLayeredVertexFlowPotentialInAndOut()
    {
        for (int i_l1 = 0; i_l1 < V_l.Length; i_l1++)
            for (int i_l2 = 0; i_l2 < V_l[i_l1].Length; i_l2++)
            {
                V_l[i_l1][i_l2].PredecessorIn = V_l[i_l1][i_l2].src ? int.MaxValue : GetLayeredVertexFlowPotentialIn(i_l1, i_l2);

                V_l[i_l1][i_l2].p_out = V_l[i_l1][i_l2].sink ? int.MaxValue : GetLayeredVertexFlowPotentialOut(i_l1, i_l2);
            }
    }

    /// <summary>
    /// Potential is the minimum of the in and out sums; e.g. in 8 and out 4 give 4, an upper bound
    /// on flow through the vertex. It must follow SetLayeredVertexFlowPotentialInAndOut.
    /// </summary>
    public void SetLayeredVertexFlowPotential()
    {
        for (int i_l1 = 0; i_l1 < V_l.Length; i_l1++)
            for (int i_l2 = 0; i_l2 < V_l[i_l1].Length; i_l2++)
                V_l[i_l1][i_l2].Predecessor = Math.Min(V_l[i_l1][i_l2].PredecessorIn, V_l[i_l1][i_l2].p_out);
    }

    /// <summary>
    /// Clears Balance on every vertex, then sets b on the given vertex, so it is the only one
    /// carrying a balance.
    /// </summary>
    public void SetLayeredVertexFlowValue(int i_l1In, int i_l2In, int b)
    {
        for (int i_l1 = 0; i_l1 < V_l.Length; i_l1++)
            for (int i_l2 = 0; i_l2 < V_l[i_l1].Length; i_l2++)
                V_l[i_l1][i_l2].Balance = 0;
        V_l[i_l1In][i_l2In].Balance = b;
    }

    /// <summary>
    /// Repeats until no non-deleted vertex has zero in- or out-potential. Each deleted vertex marks
    /// its live arcs deleted and takes their uMin off the far ends' sums, which can drop a
    /// neighbour to zero for a later pass. Predecessor is not recomputed here;
    /// SetLayeredVertexFlowPotential rebuilds it.
    /// </summary>
    public void DeleteLayeredVerticesWithFlowPotentialNull()
    {
        int i_l1, i_l2;
        while (FindLayeredVertexIndicesNotDeletedWithFlowPotentialNull(out i_l1, out i_l2))
        {
            V_l[i_l1][i_l2].del = true;
            foreach (Network.Arc aout in V_l[i_l1][i_l2].a_out)
                if (A_l[aout.IndexLabel].del == false)
                {
                    // The head's labels are read from the arc held in a_out.
                    V_l[aout.HeadLabel1][aout.HeadLabel2].PredecessorIn -= A_l[aout.IndexLabel].uMin;
                    A_l[aout.IndexLabel].del = true;
                }
            foreach (Network.Arc ain in V_l[i_l1][i_l2].InArcs)
                if (A_l[ain.IndexLabel].del == false)
                {
                    V_l[ain.TailLabel1][ain.TailLabel2].p_out -= A_l[ain.IndexLabel].uMin;
                    A_l[ain.IndexLabel].del = true;
                }
        }
    }

    /// <summary>
    /// Marks non-deleted arcs with uMin 0 as deleted, one at a time until none remain, taking their
    /// uMin off the end vertices' sums.
    /// </summary>
    public void DeleteLayeredArcsWithMinimalCapacityNull()
    {
        int k_l;
        while (FindLayeredArcIndexNotDeletedWithMinimalCapacityNull(out k_l))
        {
            A_l[k_l].del = true;
            V_l[A_l[k_l].HeadLabel1][A_l[k_l].HeadLabel2].PredecessorIn -= A_l[k_l].uMin;
            V_l[A_l[k_l].TailLabel1][A_l[k_l].TailLabel2].p_out -= A_l[k_l].uMin;
        }
    }
}
