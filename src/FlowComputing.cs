/*
 * Runs augmenting-path, cycle, summing, averaging and rounding steps on the flows stored in one
 * Network. Most steps read one flow variant and index and write into another. The path and cycle
 * steps share one pattern: build a fresh ResidualNetwork or search object from the current flows,
 * look for a path or cycle, send the found amount with G.SendFlow, then check the result with
 * G.VerifyFlow against the expected flow value. Results are split between the bool return and the
 * shared field e. False with e null means no further path or cycle was found; false with e set
 * means a send, check or capacity test failed. The public wrappers use that distinction to decide
 * whether to copy a partial result out, and the loop drivers repeat a step until it reports false
 * or reaches the target value.
 */
using System;

public class FlowComputing
{
    /// <summary>
    /// The network whose arc flows every step reads and writes; set once by the constructor.
    /// </summary>
    Network G;
    /// <summary>
    /// Residual graph of the last residual-based step. It is rebuilt on each such call so it
    /// matches the flow at that moment, and it stays in place afterwards for the ResidualGraph
    /// property.
    /// </summary>
    ResidualNetwork G_x;
    /// <summary>
    /// Search object of the last path step. FlowDecomposing and the rounding loops read sp.PathArcs
    /// straight after a FlowAugmenting call, so no other path step may run in between.
    /// </summary>
    ShortestPath sp;
    /// <summary>
    /// Cycle searches of the last cost-reducing step and the last perturbing or harmonizing step;
    /// each call replaces them.
    /// </summary>
    NegativeCycle nc;
    SimpleCycle sc;
    /// <summary>
    /// Status of the last step. It is null after success or after a normal stop with no path or
    /// cycle. It holds an Exception whose message is the failing method's name when a send, check
    /// or capacity test failed. The exception is stored, not thrown.
    /// </summary>
    Exception e;

    public Network FlowNetwork { get { return G; } }
    public ResidualNetwork ResidualGraph { get { return G_x; } }
    public ShortestPath ShortestPathSearch { get { return sp; } }
    public NegativeCycle NegativeCycleSearch { get { return nc; } }
    public SimpleCycle SimpleCycleSearch { get { return sc; } }
    public Exception _e { get { return e; } }

    /// <summary>
    /// Only the network is stored; the residual and search fields stay null until the first step
    /// creates them.
    /// </summary>
    public FlowComputing(Network G)
    {
        this.G = G;
    }

    //Auxiliary methods:

    bool FlowAugmenting(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet, Network.FlowIndex xIndSet, int F)
    {
        sp = new ShortestPath(G);
        // No path is a normal stop, so e is cleared rather than set.
        if (!sp.SetFlowAugmentingPath(xVarGet, xIndGet))
        { e = null; return false; }
        else if (!G.SendFlow(xVarSet, xRndVarSet, xIndSet, 1, sp.PathArcs, false) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F + 1))
        { e = new Exception("FlowAugmenting"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Sends the whole path bottleneck and adds it to F on success. Example: F 4 and bottleneck 3
    /// send 3, check that the target holds 7, and leave F at 7. A bottleneck of zero or less is
    /// treated like no path.
    /// </summary>
    bool FlowAugmenting(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet, Network.FlowIndex xIndSet, ref int F)
    {
        sp = new ShortestPath(G);
        int min = 0;
        if (!sp.SetFlowAugmentingPath(xVarGet, xIndGet) || (min = sp.Bottleneck) <= 0)
        { e = null; return false; }
        else if(!G.SendFlow(xVarSet, xRndVarSet, xIndSet, min, sp.PathArcs, false) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F + min))
        { e = new Exception("FlowAugmenting"); return false; }
        else
        { F = F + min;  e = null; return true; }
    }

    /// <summary>
    /// Caps the bottleneck at maxF - F so the calling loops never overshoot. Example: F 7, maxF 10
    /// and bottleneck 5 give min 3, and F becomes 10. When F already equals maxF the cap is 0, and
    /// the method returns false with e null; that is how the loops stop.
    /// </summary>
    bool FlowAugmenting(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet, Network.FlowIndex xIndSet, ref int F, int maxF)
    {
        sp = new ShortestPath(G);
        int min = 0;
        // The assignments inside the condition run in order: min first takes the bottleneck, then
        // the capped value. Short-circuiting skips both when no path exists.
        if (!sp.SetFlowAugmentingPath(xVarGet, xIndGet) || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(xVarSet, xRndVarSet, xIndSet, min, sp.PathArcs, false) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F + min))
        { e = new Exception("FlowAugmenting"); return false; }
        else
        {  F = F + min;  e = null; return true; }
    }

    /// <summary>
    /// Reads and writes the same flow. The path is searched in G_x, built from that flow, and the
    /// send follows sp.ResidualPathArcs instead of sp.PathArcs.
    /// </summary>
    bool FlowAugmenting(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, ref int F, int maxF)
    {
        G_x = new ResidualNetwork(G, xVar, xRndVar, xInd);
        sp = new ShortestPath(G, G_x);
        int min = 0;
        if (!sp.SetFlowAugmentingPath() || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min)  <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(xVar, xRndVar, xInd, min, sp.ResidualPathArcs) || !G.VerifyFlow(xVar, xRndVar, xInd, F + min))
        { e = new Exception("FlowAugmenting"); return false; }
        else
        { F = F + min; e = null; return true; }
    }

    /// <summary>
    /// Residual step fixed to the Composing flow at the default index with Round.
    /// UnitaryFlowComposing uses it to make up whatever the unit flows did not supply.
    /// </summary>
    bool ComposingFlowAugmenting(ref int F, int maxF)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef);
        sp = new ShortestPath(G, G_x);
        int min = 0;
        if (!sp.SetFlowAugmentingPath() || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, min, sp.ResidualPathArcs) || !G.VerifyFlow(Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, F + min))
        { e = new Exception("ComposingFlowAugmenting"); return false; }
        else
        { F = F + min; e = null; return true; }
    }

    /// <summary>
    /// Residual step fixed to the Rounding flow at the default index; it drives the second phase of
    /// DividingFlowRounding.
    /// </summary>
    bool RoundingFlowAugmenting(ref int F, int maxF)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef);
        sp = new ShortestPath(G, G_x);
        int min = 0;
        if (!sp.SetFlowAugmentingPath() || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, min, sp.ResidualPathArcs) || !G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F + min))
        { e = new Exception("RoundingFlowAugmenting"); return false; }
        else
        { F = F + min; e = null; return true; }
    }

    /// <summary>
    /// The path is found on G from flow xVar at xInd, and the capped amount is sent into Rounding
    /// at the default index. The source flow is not changed here; DividingFlowRounding takes the
    /// sent amount off it afterwards.
    /// </summary>
    bool RoundingFlowAugmenting(Network.FlowVariant xVar, Network.FlowIndex xInd, ref int F, int maxF)
    {
        sp = new ShortestPath(G);
        int min = 0;
        if (!sp.SetFlowAugmentingPath(xVar, xInd) || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, min, sp.PathArcs, false) || !G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F + min))
        { e = new Exception("RoundingFlowAugmenting"); return false; }
        else
        { F = F + min; e = null; return true; }
    }

    /// <summary>
    /// Like the residual step, but the path comes from SetMinimalCostFlowAugmentingPath with s
    /// passed through. MinimalCostFlowFindingByFlowAugmenting repeats it until the target value.
    /// </summary>
    public bool MinimalCostFlowAugmenting(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int s, ref int F, int maxF)
    {
        G_x = new ResidualNetwork(G, xVar, xRndVar, xInd);
        sp = new ShortestPath(G, G_x);
        int min = 0;
        if (!sp.SetMinimalCostFlowAugmentingPath(s) || (min = sp.Bottleneck) <= 0 || (min = (min > maxF - F) ? maxF - F : min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(xVar, xRndVar, xInd, min, sp.ResidualPathArcs) || !G.VerifyFlow(xVar, xRndVar, xInd, F + min))
        { e = new Exception("MinimalCostFlowAugmenting"); return false; }
        else
        { F = F + min; e = null; return true; }
    }

    /// <summary>
    /// Finds a negative cycle in the residual of the given flow and pushes nc._min around nc._c_x.
    /// The check uses F unchanged, since flow pushed around a cycle leaves the net outflow of the
    /// sources as it was.
    /// </summary>
    bool CostReducing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int s, int F)
    {
        G_x = new ResidualNetwork(G, xVar, xRndVar, xInd);
        nc = new NegativeCycle(G, G_x);
        int min = 0;
        if (!nc.SetCostReducingCycle(s) || (min = nc._min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(xVar, xRndVar, xInd, min, nc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
        { e = new Exception("CostReducing"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// The cycle is searched on flow xVarGet, but it is applied to a copy in xVarSet. The copy is
    /// made only after a cycle is found, so when none exists the target keeps its old flow.
    /// </summary>
    bool CostReducing(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarGet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet, Network.FlowIndex xIndSet, int s, int F)
    {
        G_x = new ResidualNetwork(G, xVarGet, xRndVarGet, xIndGet);
        nc = new NegativeCycle(G, G_x);
        int min = 0;
        if (!nc.SetCostReducingCycle(s) || (min = nc._min) <= 0)
        { e = null; return false; }
        else
        {
            // Overwrites the target with the source's integer flow, so the cycle is applied to the
            // same flow it was found on.
            G.GetIntegerFlow_SetIntegerFlow(xVarGet, xVarSet, xRndVarGet, xIndGet, xIndSet);
            if (!G.SendFlow(xVarSet, xRndVarSet, xIndSet, min, nc._c_x) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F))
            { e = new Exception("CostReducing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Public form with the searched flow fixed to Initial at the default index with Round; the
    /// result lands in xVar at xInd.
    /// </summary>
    public bool InitialCostReducing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int s, int F)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Initial, Network.FlowRoundingVariant.Round, Network._xIndDef);
        nc = new NegativeCycle(G, G_x);
        int min = 0;
        if (!nc.SetCostReducingCycle(s) || (min = nc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Initial, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
            if (!G.SendFlow(xVar, xRndVar, xInd, min, nc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
            { e = new Exception("InitialCostReducing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Public form with the searched flow fixed to Temporary at xIndTemp; the result lands in xVar
    /// at xInd.
    /// </summary>
    public bool TemporaryCostReducing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, Network.FlowIndex xIndTemp, int s, int F)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, xIndTemp);
        nc = new NegativeCycle(G, G_x);
        int min = 0;
        if (!nc.SetCostReducingCycle(s) || (min = nc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndTemp, xInd);
            if (!G.SendFlow(xVar, xRndVar, xInd, min, nc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
            { e = new Exception("TemporaryCostReducing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Same pattern as CostReducing, but the cycle comes from SetFlowPerturbingOrHarmonizingCycle
    /// and takes no s. The value check again uses F unchanged.
    /// </summary>
    bool FlowPerturbing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int F)
    {
        G_x = new ResidualNetwork(G, xVar, xRndVar, xInd);
        sc = new SimpleCycle(G, G_x);
        int min = 0;
        if (!sc.SetFlowPerturbingOrHarmonizingCycle() || (min = sc._min) <= 0)
        { e = null; return false; }
        else if (!G.SendFlow(xVar, xRndVar, xInd, min, sc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
        { e = new Exception("FlowPerturbing"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Two-variant perturbing with the same copy-after-search rule as the two-variant CostReducing.
    /// </summary>
    bool FlowPerturbing(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarGet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet, Network.FlowIndex xIndSet, int F)
    {
        G_x = new ResidualNetwork(G, xVarGet, xRndVarGet, xIndGet);
        sc = new SimpleCycle(G, G_x);
        int min = 0;
        if (!sc.SetFlowPerturbingOrHarmonizingCycle() || (min = sc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(xVarGet, xVarSet, xRndVarGet, xIndGet, xIndSet);
            if (!G.SendFlow(xVarSet, xRndVarSet, xIndSet, min, sc._c_x) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F))
            { e = new Exception("FlowPerturbing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Public form that searches the Temporary flow at xIndTemp and writes the perturbed result
    /// into xVar at xInd.
    /// </summary>
    public bool TemporaryFlowPerturbing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, Network.FlowIndex xIndTemp, int F)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, xIndTemp);
        sc = new SimpleCycle(G, G_x);
        int min = 0;
        if (!sc.SetFlowPerturbingOrHarmonizingCycle() || (min = sc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndTemp, xInd);
            if (!G.SendFlow(xVar, xRndVar, xInd, min, sc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
            { e = new Exception("TemporaryFlowPerturbing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// The residual graph is built from two indices of the same variant. Only the flow at xIndGet1
    /// is copied to the target and shifted around the cycle; xIndGet2 affects only the residual
    /// graph.
    /// </summary>
    bool FlowHarmonizing(Network.FlowVariant xVarGet, Network.FlowVariant xVarSet, Network.FlowRoundingVariant xRndVarGet, Network.FlowRoundingVariant xRndVarSet, Network.FlowIndex xIndGet1, Network.FlowIndex xIndGet2, Network.FlowIndex xIndSet, int F)
    {
        G_x = new ResidualNetwork(G, xVarGet, xRndVarGet, xIndGet1, xIndGet2);
        sc = new SimpleCycle(G, G_x);
        int min = 0;
        if (!sc.SetFlowPerturbingOrHarmonizingCycle() || (min = sc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(xVarGet, xVarSet, xRndVarGet, xIndGet1, xIndSet);
            if (!G.SendFlow(xVarSet, xRndVarSet, xIndSet, min, sc._c_x) || !G.VerifyFlow(xVarSet, xRndVarSet, xIndSet, F))
            { e = new Exception("FlowHarmonizing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Public harmonizing form over two Temporary indices; the result starts from the flow at
    /// xIndTemp1.
    /// </summary>
    public bool TemporaryFlowHarmonizing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, int F)
    {
        G_x = new ResidualNetwork(G, Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, xIndTemp1, xIndTemp2);
        sc = new SimpleCycle(G, G_x);
        int min = 0;
        if (!sc.SetFlowPerturbingOrHarmonizingCycle() || (min = sc._min) <= 0)
        { e = null; return false; }
        else
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Temporary, xVar, Network.FlowRoundingVariant.Round, xIndTemp1, xInd);
            if (!G.SendFlow(xVar, xRndVar, xInd, min, sc._c_x) || !G.VerifyFlow(xVar, xRndVar, xInd, F))
            { e = new Exception("TemporaryFlowHarmonizing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Clears Composing first. If the two flows sum without exceeding any arc's minimal capacity,
    /// that sum becomes the start and F takes its value; otherwise the start is zero flow with F 0.
    /// Residual augmentation then runs up to maxF, and the method returns false if paths run out
    /// first.
    /// </summary>
    bool FlowComposing(Network.FlowVariant xVar1, Network.FlowVariant xVar2, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd1, Network.FlowIndex xInd2, out int F, int maxF)
    {
        F = 0;
        int xf = 0;
        G.NullifyFlow(Network.FlowVariant.Composing, Network._xIndDef);
        if (FlowSumming(new Network.FlowVariant[] { xVar1, xVar2 }, xRndVar, new Network.FlowIndex[] { xInd1, xInd2 }, out xf))
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Summing, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);
            F = xf;
        }
        // A summed value above maxF makes the cap negative, so the first augmenting call returns
        // false and so does this method.
        while (F != maxF)
        {
            if (!FlowAugmenting(Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, ref F, maxF))
                return false;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("FlowComposing"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Builds a Composing flow of value maxF from unit flows of two index sets. An optional block
    /// phase, chosen by App.XCompVar, adds many unit flows at once. A single-pair loop follows, and
    /// residual augmentation fills any gap. Each addition is summed on top of the current Composing
    /// flow and kept only if it fits every arc's minimal capacity.
    /// </summary>
    bool UnitaryFlowComposing(Network.FlowIndex xIndUnit1, Network.FlowIndex xIndUnit2, out int F, int maxF)
    {
        F = 0;
        int xf = 0;
        int b0 = 0;
        // c0 is maxF rounded up by half and m is rounded down: maxF 9 gives m 4 and c0 5.
        int c0 = maxF - maxF / 2;
        int m = maxF / 2;
        int mm = maxF;
        int k = 0;
        int[] arrayA1 = new int[0];
        int[] arrayA2 = new int[0];
        // Both arrays come from App.ArrayRandomize with maxF. Their entries are used as the second
        // xUnit subscript, and one position pairs an entry from each array.
        if (!App.ArrayRandomize(out arrayA1, maxF) || !App.ArrayRandomize(out arrayA2, maxF))
            return false;
        else
        {
            // Composing starts from zero, so its flow is exactly what the accepted additions put
            // there.
            G.NullifyFlow(Network.FlowVariant.Composing, Network._xIndDef);
            
            switch (App.XCompVar)
            {
                // SingleFlow skips the block phase; all additions come from the single-pair loop
                // and augmentation.
                case Network.FlowComposingVariant.SingleFlow:
                    break;
                case Network.FlowComposingVariant.SingleBlockFlow:
                    // Tries m pairs starting at b0. On success it commits them and removes those
                    // entries from both arrays so the pair loop cannot add them again. b0 advances
                    // by m either way. Example maxF 10: m 5, block 0 to 5 fits, mm becomes 5, b0
                    // 5, and since 10 exceeds 5 the pass restarts with b0 0 and m 2.
                    while (F != maxF && (b0 + m) <= mm && m > 1)
                    {
                        if (ComposingAndUnitaryFlowSumming(xIndUnit1, xIndUnit2, arrayA1, arrayA2, b0, m, out xf))
                        {
                            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Summing, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);
                            F = xf;
                            App.ArrayRemoveRange<int>(ref arrayA1, b0, m);
                            App.ArrayRemoveRange<int>(ref arrayA2, b0, m);
                            mm = arrayA1.Length;
                            k++;
                        }
                        b0 = b0 + m;
                        // k caps accepted blocks per size at maxF / (2m); with maxF 10 and m 2
                        // that is 2 before m halves.
                        if ((b0 + m) > mm || k >= maxF / (2 * m))
                        {
                            b0 = 0; m /= 2; k = 0;
                        }
                    }
                    break;
                case Network.FlowComposingVariant.DoubleBlockFlow:
                    // Two cursors use blocks of size m, halved every round: b0 from the start and
                    // c0 from the middle. b0 advances only after success. c0 moves back by m/2
                    // after success and forward by m - m/2 after failure. Example maxF 10: if both
                    // blocks fit, b0 becomes 5, c0 3 and m 2, and then 7 > 5 ends the loop.
                    while (F != maxF && (b0 + m) <= (mm / 2) && c0 >= (mm / 2) && m > 0)
                    {
                        if (ComposingAndUnitaryFlowSumming(xIndUnit1, xIndUnit2, arrayA1, arrayA2, b0, m, out xf))
                        {
                            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Summing, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);
                            F = xf;
                            b0 = b0 + m;
                        }
                        if (ComposingAndUnitaryFlowSumming(xIndUnit1, xIndUnit2, arrayA1, arrayA2, c0, m, out xf))
                        {
                            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Summing, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);
                            F = xf;
                            c0 = c0 - m / 2;
                        }
                        else
                            c0 = c0 + m - m / 2;
                        m /= 2;
                    }
                    // The pair loop then stops at c0 instead of at the array end; entries are not
                    // removed in this mode.
                    mm = c0;
                    break;
            }
            
            // Adds one pair per position. A pair that breaks capacity is skipped, not retried.
            while (F != maxF && b0 < mm)
            {
                xIndUnit1.j = arrayA1[b0];
                // With F one below maxF, the second index is -1, which the summing skips, so only
                // the first set's unit flow is added.
                xIndUnit2.j = (F == maxF - 1) ? -1 : arrayA2[b0];
                if (ComposingAndUnitaryFlowSumming(xIndUnit1, xIndUnit2, out xf))
                {
                    G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Summing, Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, Network._xIndDef);
                    F = xf;
                }
                b0++;
            }
            // Residual augmentation covers what the unit flows could not; it fails if no path
            // exists before maxF.
            while (F != maxF)
            {
                if (!ComposingFlowAugmenting(ref F, maxF))
                    return false;
            }
            if (!G.VerifyFlow(Network.FlowVariant.Composing, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
            { e = new Exception("UnitaryFlowComposing"); return false; }
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// The target is G.FlowTotal. Composing is copied into xVar at xInd after success or a stop
    /// with e null. True is returned only when F equals G.FlowTotal and no error is recorded.
    /// </summary>
    public bool UnitaryFlowComposing(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.FlowIndex xIndUnit1, Network.FlowIndex xIndUnit2, out int F)
    {
        if (UnitaryFlowComposing(xIndUnit1, xIndUnit2, out F, G.FlowTotal) || (e == null))
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Composing, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
            return (F == G.FlowTotal && e == null);
        }
        else
            return false;
    }

    /// <summary>
    /// Copies the given flow into Integer, then peels off F unit paths one by one. Each path goes
    /// into its own Decomposing index as a flow of value 1 and is then taken off Integer.
    /// </summary>
    bool FlowDecomposing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int F)
    {
        G.GetIntegerFlow_SetIntegerFlow(xVar, Network.FlowVariant.Integer, xRndVar, xInd, Network._xIndDef);
        G.NullifyFlow(Network.FlowVariant.Decomposing, Network._xIndDef);
        for (int i = 0; i < F; i++)
        {
            // A fresh index per iteration carrying the loop counter, so each unit path is written
            // to its own target.
            Network.FlowIndex xIndTemp = new Network.FlowIndex { i = -1, j = i };
            if (!FlowAugmenting(Network.FlowVariant.Integer, Network.FlowVariant.Decomposing, Network.FlowRoundingVariant.Round, Network._xIndDef, xIndTemp, 0))
                return false;
            // One unit is taken off Integer along the same path, with the last argument true. The
            // check against F - i - 1 confirms it: with F 3, Integer holds 2, then 1, then 0. The
            // next search therefore runs on the remaining flow.
            if (!G.SendFlow(Network.FlowVariant.Integer, Network.FlowRoundingVariant.Round, Network._xIndDef, 1, sp.PathArcs, true) || !G.VerifyFlow(Network.FlowVariant.Integer, Network.FlowRoundingVariant.Round, Network._xIndDef, F - i - 1))
            { e = new Exception("FlowDecomposing"); return false; }
        }
        e = null;
        return true;
    }

    /// <summary>
    /// The Temporary flow at xIndTemp is split, and GetDecomposingFlow_SetUnitaryFlow receives that
    /// same index.
    /// </summary>
    public bool TemporaryFlowDecomposing(Network.FlowIndex xIndTemp, int F)
    {
        // Decomposition is passed on to the unitary flows even when it stopped early without an
        // error set, but only one into all F unit flows succeeds.
        bool xDcmp;
        if ((xDcmp = FlowDecomposing(Network.FlowVariant.Temporary, Network.FlowRoundingVariant.Round, xIndTemp, F)) || (e == null))
        {
            G.GetDecomposingFlow_SetUnitaryFlow(xIndTemp);
            return xDcmp;
        }
        else
            return false;
    }

    /// <summary>
    /// Sums several flows arc by arc into Summing and counts the value on arcs leaving a source.
    /// Example: on an arc with minimal capacity 3, flows 2 and 1 sum to 3 and pass, while 2 and 2
    /// sum to 4 and fail.
    /// </summary>
    bool FlowSumming(Network.FlowVariant[] xVara, Network.FlowRoundingVariant xRndVar, Network.FlowIndex[] xInda, out int F)
    {
        F = 0;
        int uMin = 0;
        int xCard = xVara.Length;
        int xSum = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            uMin = G.GetMinimalCapacity(G.Arcs[i]);
            for (int j = 0; j < xCard; j++)
                xSum += G.GetFlow(xVara[j], xRndVar, xInda[j], G.Arcs[i]);
            // Aborts mid-loop; arcs already processed keep their new Summing values.
            if (xSum < 0 || xSum > uMin)
            {
                e = new Exception("FlowSumming"); return false;
            }
            G.SetFlow(Network.FlowVariant.Summing, Network._xIndDef, xSum, ref G.Arcs[i]);
            // The flow value is the total on arcs whose tail vertex is a source.
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? xSum : 0);
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Summing, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("FlowSumming"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Adds up to two unit flows to the Composing flow on every arc. An index with a negative part
    /// drops its term. The result is written straight into xSum and then checked as the Summing
    /// flow.
    /// </summary>
    bool ComposingAndUnitaryFlowSumming(Network.FlowIndex xIndUnit1, Network.FlowIndex xIndUnit2, out int F)
    {
        F = 0;
        int uMin = 0;
        int xSum = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            uMin = G.Arcs[i].uMin;
            xSum = G.Arcs[i].xComp;
            if (xIndUnit1.i >= 0 && xIndUnit1.j >= 0)
                xSum += G.Arcs[i].xUnit[xIndUnit1.i][xIndUnit1.j];
            if (xIndUnit2.i >= 0 && xIndUnit2.j >= 0)
                xSum += G.Arcs[i].xUnit[xIndUnit2.i][xIndUnit2.j];
            if (xSum < 0 || xSum > uMin)
            {
                e = new Exception("ComposingAndUnitaryFlowSumming"); return false;
            }
            G.Arcs[i].xSum = xSum;
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? xSum : 0);
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Summing, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("ComposingAndUnitaryFlowSumming"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Block form: adds n entries of fa1 and fa2 starting at f0, so f0 + n must stay within both
    /// arrays. Negative entries are skipped.
    /// </summary>
    bool ComposingAndUnitaryFlowSumming(Network.FlowIndex xIndUnit1, Network.FlowIndex xIndUnit2, int[] fa1, int[] fa2, int f0, int n, out int F)
    {
        F = 0;
        int uMin = 0;
        int xSum = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            uMin = G.Arcs[i].uMin;
            xSum = G.Arcs[i].xComp;
            for (int j = 0; j < n; j++)
            {
                if (xIndUnit1.i >= 0 && fa1[f0 + j] >= 0)
                    xSum += G.Arcs[i].xUnit[xIndUnit1.i][fa1[f0 + j]];
                if (xIndUnit2.i >= 0 && fa2[f0 + j] >= 0)
                    xSum += G.Arcs[i].xUnit[xIndUnit2.i][fa2[f0 + j]];
            }
            if (xSum < 0 || xSum > uMin)
            {
                e = new Exception("ComposingAndUnitaryBlockFlowSumming"); return false;
            }
            G.Arcs[i].xSum = xSum;
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? xSum : 0);
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Summing, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("ComposingAndUnitaryBlockFlowSumming"); return false; }
        else
        { e = null; return true; }
    }

    //Flow centering and rounding:

    bool FlowDividing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int n, out float F)
    {
        F = 0;
        int xSum = 0;
        float val = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            xSum = G.GetFlow(xVar, xRndVar, xInd, G.Arcs[i]);
            val = (float)xSum / n;
            G.SetFlow(Network.FlowVariant.Dividing, xRndVar, Network._xIndDef, val, ref G.Arcs[i]);
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? val : 0);
        }
        if (!G.VerifyFlow(Network.FlowVariant.Dividing, Network._xIndDef, F))
        { e = new Exception("FlowDividing"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Averages one variant over several indices. The integer sum goes to Summing and the average
    /// to Dividing. xInt stays true only if every arc's average is whole. Example: flows 3 and 4
    /// give sum 7 and average 3.5, so xInt is false.
    /// </summary>
    bool FlowCentering(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex[] xInda, out float F, out bool xInt)
    {
        F = 0;
        xInt = true;
        int xCard = xInda.Length;
        int xSum = 0;
        float val = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            for (int j = 0; j < xCard; j++)
                xSum += G.GetFlow(xVar, xRndVar, xInda[j], G.Arcs[i]);
            val = (float)xSum / xCard;
            G.SetFlow(Network.FlowVariant.Summing, Network._xIndDef, xSum, ref G.Arcs[i]);
            G.SetFlow(Network.FlowVariant.Dividing, xRndVar, Network._xIndDef, val, ref G.Arcs[i]);
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? val : 0);
            // Once a fractional average is seen, xInt stays false.
            if (xInt)
                if (val % 1 != 0) xInt = false;
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Dividing, Network._xIndDef, F))
        { e = new Exception("FlowCentering"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Averages the G._cardS optimal flows of every arc and writes xSum and xDiv directly.
    /// </summary>
    bool OptimalFlowCentering(out float F, out bool xInt)
    {
        F = 0;
        xInt = true;
        int xCard = G._cardS;
        int xSum = 0;
        float val = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            for (int j = 0; j < xCard; j++)
                xSum += G.Arcs[i].xOpt[j];
            val = (float)xSum / xCard;
            G.Arcs[i].xSum = xSum;
            G.Arcs[i].xDiv = val;
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? val : 0);
            if (xInt)
                if (val % 1 != 0) xInt = false;
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Dividing, Network._xIndDef, F))
        { e = new Exception("OptimalFlowCentering"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// The divisor is always 2, even when one index is negative and its term is skipped. Example: a
    /// temporary flow of 4 alone gives average 2.
    /// </summary>
    bool TemporaryFlowCentering(Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out float F, out bool xInt)
    {
        F = 0;
        xInt = true;
        int xCard = 2;
        int xSum = 0;
        float val = 0;
        for (int i = 0; i < G._cardA; i++)
        {
            if (xIndTemp1.i >= 0)
                xSum += G.Arcs[i].xTemp[xIndTemp1.i];
            if (xIndTemp2.i >= 0)
                xSum += G.Arcs[i].xTemp[xIndTemp2.i];
            val = (float)xSum / xCard;
            G.Arcs[i].xSum = xSum;
            G.Arcs[i].xDiv = val;
            F = F + (G.Vertices[G.Arcs[i].TailNode].src ? val : 0);
            if (xInt)
                if (val % 1 != 0) xInt = false;
            xSum = 0;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Dividing, Network._xIndDef, F))
        { e = new Exception("TemporaryFlowCentering"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// A whole average on every arc is copied by truncation into Rounding, which is exact.
    /// Otherwise the rounded value becomes the target and FlowRounding builds an integer flow of
    /// that value from Dividing.
    /// </summary>
    bool FlowCenteringAndRounding(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex[] xInda, out int F)
    {
        F = 0;
        float FD = 0;
        bool xInt = false;
        if (!FlowCentering(xVar, xRndVar, xInda, out FD, out xInt))
            return false;
        else if (xInt)
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Truncate, FD);
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Dividing, Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Truncate, Network._xIndDef, Network._xIndDef);
            if (!G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
            { e = new Exception("FlowCenteringAndRounding"); return false; }
            else
            { e = null; return true; }
        }
        else
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Round, FD);
            // The argument F is read as maxF before FlowRounding resets its out F to 0, so the
            // target is the rounded value.
            if (!FlowRounding(Network.FlowVariant.Dividing, Network._xIndDef, out F, F))
                return false;
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Same as the centering-and-rounding method above, but for the optimal flows; the fractional
    /// case goes through DividingFlowRounding.
    /// </summary>
    bool OptimalFlowCenteringAndRounding(out int F)
    {
        F = 0;
        float FD = 0;
        bool xInt = false;
        if (!OptimalFlowCentering(out FD, out xInt))
            return false;
        else if (xInt)
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Truncate, FD);
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Dividing, Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Truncate, Network._xIndDef, Network._xIndDef);
            if (!G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
            { e = new Exception("OptimalFlowCenteringAndRounding"); return false; }
            else
            { e = null; return true; }
        }
        else
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Round, FD);
            if (!DividingFlowRounding(out F, F))
                return false;
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Copies Rounding into xVar at xInd after success or a stop with e null. True only if the
    /// value equals G.FlowTotal.
    /// </summary>
    public bool OptimalFlowCenteringAndRounding(Network.FlowVariant xVar, Network.FlowIndex xInd, out int F)
    {
        if (OptimalFlowCenteringAndRounding(out F) || (e == null))
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Rounding, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
            return (F == G.FlowTotal && e == null);
        }
        else
            return false;
    }

    /// <summary>
    /// Two-index temporary form of the centering and rounding above.
    /// </summary>
    bool TemporaryFlowCenteringAndRounding(Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out int F)
    {
        F = 0;
        float FD = 0;
        bool xInt = false;
        if (!TemporaryFlowCentering(xIndTemp1, xIndTemp2, out FD, out xInt))
            return false;
        else if (xInt)
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Truncate, FD);
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Dividing, Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Truncate, Network._xIndDef, Network._xIndDef);
            if (!G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
            { e = new Exception("TemporaryFlowCenteringAndRounding"); return false; }
            else
            { e = null; return true; }
        }
        else
        {
            F = Network.GetIntegerFlow(Network.FlowRoundingVariant.Round, FD);
            if (!DividingFlowRounding(out F, F))
                return false;
            else
            { e = null; return true; }
        }
    }

    /// <summary>
    /// Copies the rounded temporary average into xVar at xInd. True only if its value equals
    /// G.FlowTotal.
    /// </summary>
    public bool TemporaryFlowCenteringAndRounding(Network.FlowVariant xVar, Network.FlowIndex xInd, Network.FlowIndex xIndTemp1, Network.FlowIndex xIndTemp2, out int F)
    {
        if (TemporaryFlowCenteringAndRounding(xIndTemp1, xIndTemp2, out F) || (e == null))
        {
            G.GetIntegerFlow_SetIntegerFlow(Network.FlowVariant.Rounding, xVar, Network.FlowRoundingVariant.Round, Network._xIndDef, xInd);
            return (F == G.FlowTotal && e == null);
        }
        else
            return false;
    }

    /// <summary>
    /// Two phases. First, paths found on flow xVar at xInd feed Rounding, and the sent amount is
    /// removed from xVar; this phase ends at the first false. Then residual augmentation on
    /// Rounding continues up to maxF. The xVar flow is consumed along the way.
    /// </summary>
    public bool FlowRounding(Network.FlowVariant xVar, Network.FlowIndex xInd, out int F, int maxF)
    {
        F = 0;
        int x = 0;
        G.NullifyFlow(Network.FlowVariant.Rounding, Network._xIndDef);
        while ((x = F) != maxF)
        {
            if (!FlowAugmenting(xVar, Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, xInd, Network._xIndDef, ref F, maxF))
                break;
            // F - x is the amount the last call just sent. Taking it off xVar makes the next
            // search see only the remaining flow.
            if (!G.SendFlow(xVar, xInd, F - x, sp.PathArcs, true))
                return false;
        }
        // Covers any value the first phase could not take from xVar.
        while (F != maxF)
        {
            if (!FlowAugmenting(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, ref F, maxF))
                return false;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("FlowRounding"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Same two phases as FlowRounding, reading and consuming the Dividing flow.
    /// </summary>
    bool DividingFlowRounding(out int F, int maxF)
    {
        F = 0;
        int x = 0;
        G.NullifyFlow(Network.FlowVariant.Rounding, Network._xIndDef);
        while ((x = F) != maxF)
        {
            if (!RoundingFlowAugmenting(Network.FlowVariant.Dividing, Network._xIndDef, ref F, maxF))
                break;
            if (!G.SendFlow(Network.FlowVariant.Dividing, Network._xIndDef, F - x, sp.PathArcs, true))
                return false;
        }
        while (F != maxF)
        {
            if (!RoundingFlowAugmenting(ref F, maxF))
                return false;
        }
        if (!G.VerifyFlow(Network.FlowVariant.Rounding, Network.FlowRoundingVariant.Round, Network._xIndDef, F))
        { e = new Exception("DividingFlowRounding"); return false; }
        else
        { e = null; return true; }
    }

    /// <summary>
    /// Augments the given flow in its residual graph until the value equals F. xAug records whether
    /// any step succeeded.
    /// </summary>
    public bool FlowFindingByFlowAugmenting(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int F, out bool xAug)
    {
        xAug = false;
        G.MaxFlow.SetFlowValue(xVar, xRndVar, xInd);
        // The loop tests G._x but advances G.x by reference, starting from whatever
        // G.MaxFlow.SetFlowValue leaves there.
        while (G._x != F && FlowAugmenting(xVar, xRndVar, xInd, ref G.x, F))
            xAug = true;
        return (G._x == F && e == null);
    }

    /// <summary>
    /// Same loop, using minimal-cost paths with s passed through.
    /// </summary>
    public bool MinimalCostFlowFindingByFlowAugmenting(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int s, int F, out bool xAug)
    {
        xAug = false;
        G.MaxFlow.SetFlowValue(xVar, xRndVar, xInd);
        while (G._x != F && MinimalCostFlowAugmenting(xVar, xRndVar, xInd, s, ref G.x, F))
            xAug = true;
        return (G._x == F && e == null);
    }

    /// <summary>
    /// Cancels negative cycles until none is left; cRed records whether any cycle was cancelled.
    /// </summary>
    public bool MinimalCostFlowFindingByCostReducing(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd, int s, int F, out bool cRed)
    {
        cRed = false;
        G.MaxFlow.SetFlowValue(xVar, xRndVar, xInd);
        // F is not used inside the loop. Cycles keep the value, so F is only compared with G._x at
        // the end.
        while (CostReducing(xVar, xRndVar, xInd, s, G._x))
            cRed = true;
        return (G._x == F && e == null);
    }
}
