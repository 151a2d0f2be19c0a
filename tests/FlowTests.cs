/*
 * Unit tests of the flow algorithms on a four-arc sample, with one source and one sink joined
 * through a and b. Each test chooses its algorithm with SetSetting before the network is built and
 * solved. The helpers SetFlow and GetFlow read and write one rounded flow variant and index, with
 * one value per arc in the order of Arcs. Cost must call SetSolutionProduct before it reads
 * _yProd, because that call is what fills it.
 */
using System;
using System.Reflection;
using Xunit;

public class FlowTests : Fixture
{
    /// <summary>
    /// Index used wherever a test needs no particular scenario or flow.
    /// </summary>
    private static readonly Network.FlowIndex Def = Network._xIndDef;

    // Arcs of the sample, in the order Network numbers them: s-a, s-b, a-t, b-t.
    private static void SetFlow(Network G, Network.FlowVariant xVar, Network.FlowIndex xInd, params int[] x)
    {
        // Value k goes to arc k; arcs beyond x.Length keep their flow, and the ref writes into the
        // array element itself.
        for (int k = 0; k < x.Length; k++) G.SetFlow(xVar, Network.FlowRoundingVariant.Round, xInd, x[k], ref G.Arcs[k]);
    }

    /// <summary>
    /// One value per arc, in the same order SetFlow takes them.
    /// </summary>
    private static int[] GetFlow(Network G, Network.FlowVariant xVar, Network.FlowIndex xInd) =>
        Array.ConvertAll(G.Arcs, a => G.GetFlow(xVar, Network.FlowRoundingVariant.Round, xInd, a));

    private static int Cost(Network G, Network.FlowVariant xVar, Network.FlowIndex xInd, int s)
    {
        G.SetSolutionProduct(xVar, Network.FlowRoundingVariant.Round, xInd, s);
        return G._yProd;
    }

    [Theory]
    [InlineData(MaximalFlow.Algorithm.FlowAugmenting)]
    [InlineData(MaximalFlow.Algorithm.LayeredNetwork)]
    public void MaximalFlowSaturatesTheSample(MaximalFlow.Algorithm algorithm)
    {
        SetSetting("maxFlowAlg", algorithm);
        Network G = ReadSample();
        Assert.True(Network.SetMaximalFlow(ref G));
        // Each of s-a-t and s-b-t carries 2, so the value leaving s is 2 + 2 = 4.
        Assert.Equal(4, G._xMax);
        Assert.Equal(8, G._yMax);
        Assert.Equal(new[] { 2, 2, 2, 2 }, GetFlow(G, Network.FlowVariant.Maximal, Def));
        Assert.Equal(new[] { 0, 2, 2, 0 }, G._XMax[0]);
    }

    // Random dense and layered networks, where later phases have to cancel flow along backward
    // arcs of the layered network.
    [Fact]
    public void LayeredNetworkAgreesWithAugmentingPathsOnGeneratedNetworks()
    {
        for (int n = 0; n < 5; n++)
        {
            // Even n gives a layered network and odd n a dense one, so the five runs alternate
            // between the two kinds.
            var cplex = new CPLEXNetwork(0, 2, 8, 60, null, n % 2 == 0, null);
            SetSetting("maxFlowAlg", MaximalFlow.Algorithm.FlowAugmenting);
            // Both networks are read from the same generated data, so only the algorithm differs
            // between G1 and G2.
            Network G1 = new Network(cplex), G2 = new Network(cplex);
            Assert.True(Network.SetMaximalFlow(ref G1));
            SetSetting("maxFlowAlg", MaximalFlow.Algorithm.LayeredNetwork);
            Assert.True(Network.SetMaximalFlow(ref G2));
            Assert.Equal(G1._xMax, G2._xMax);
            // The generator records the maximal flow value, and the computed value must match it.
            Assert.Equal(cplex.FlowValMax, G2._xMax);
        }
    }

    // Whichever of a-b and a-d the first phase uses, the sink shares its layer with the dead end
    // e, and a first phase over a-b leaves the second to take that unit back.
    [Fact]
    public void LayeredNetworkSaturatesWhereFlowHasToBeTakenBack()
    {
        SetSetting("maxFlowAlg", MaximalFlow.Algorithm.LayeredNetwork);
        Network G = new Network(new CPLEXNetwork("data/RMCF-F_2-s_1-v_7-a_8.dat"));
        Assert.True(Network.SetMaximalFlow(ref G));
        Assert.Equal(2, G._xMax);
    }

    [Theory]
    [InlineData(MinimalCostFlow.Algorithm.FlowAugmenting)]
    [InlineData(MinimalCostFlow.Algorithm.CostReducing)]
    public void MinimalCostFlowIsTheCheapestOfItsValue(MinimalCostFlow.Algorithm algorithm)
    {
        SetSetting("minCostFlowAlg", algorithm);
        Network G = ReadSample();
        Assert.True(Network.SetOptimalFlow(ref G));
        Assert.Equal(new[] { 4, 4 }, G._z);
        // Scenario 0 sends both units over a, scenario 1 over b.
        Assert.Equal(new[] { 0, 2, 0, 0 }, G._XOpt[0][0]);
        Assert.Equal(new[] { 0, 0, 2, 0 }, G._XOpt[1][0]);
        // Selector -1 costs every arc its dearest scenario: 3 + 1 on either path.
        Assert.True(Network.SetMaximalCostFlow(ref G));
        Assert.Equal(8, G._yCMax);
        // Selector -2 costs every arc its cheapest scenario: 1 + 1 on either path.
        Assert.True(Network.SetMinimalCostFlow(ref G));
        Assert.Equal(4, G._yCMin);
        // The minimal cost flow must carry the full FlowTotal.
        Assert.True(G.IsFlowFeasible(Network.FlowVariant.MinimalCost, Network.FlowRoundingVariant.Round, Def, G.FlowTotal));
    }

    [Fact]
    public void MinimalCostFlowFailsWhenTheValueCannotBeSent()
    {
        Network G = ReadSample();
        // Value 5 exceeds the maximal flow of 4: augmenting still happens, then stops at 4 and the
        // call fails.
        Assert.False(G.Computing.MinimalCostFlowFindingByFlowAugmenting(Network.FlowVariant.Default, Network.FlowRoundingVariant.Round, Def, 0, 5, out bool xAug));
        Assert.True(xAug);
        Assert.Equal(4, G._x);
    }

    [Fact]
    public void CostReducingLowersTheCostUntilNoNegativeCycleIsLeft()
    {
        Network G = ReadSample();
        // Arcs s-a, s-b, a-t, b-t get 0, 2, 0, 2, so both units go over b, which costs 8 in
        // scenario 0 against 4 over a.
        SetFlow(G, Network.FlowVariant.Default, Def, 0, 2, 0, 2);
        Assert.Equal(8, Cost(G, Network.FlowVariant.Default, Def, 0));
        Assert.True(G.Computing.MinimalCostFlowFindingByCostReducing(Network.FlowVariant.Default, Network.FlowRoundingVariant.Round, Def, 0, 2, out bool cRed));
        Assert.True(cRed);
        Assert.Equal(4, Cost(G, Network.FlowVariant.Default, Def, 0));
        Assert.True(G.IsFlowFeasible(Network.FlowVariant.Default, Network.FlowRoundingVariant.Round, Def, 2));
        // A second pass over the already optimal flow finds nothing to reduce, so cRed turns
        // false.
        Assert.True(G.Computing.MinimalCostFlowFindingByCostReducing(Network.FlowVariant.Default, Network.FlowRoundingVariant.Round, Def, 0, 2, out cRed));
        Assert.False(cRed);
        Assert.False(new NegativeCycle(G, new ResidualNetwork(G, Network.FlowVariant.Default, Network.FlowRoundingVariant.Round, Def)).HasNegativeLengthCycle(0));
    }

    [Fact]
    public void PerturbingAndHarmonizingKeepTheFlowFeasible()
    {
        Network G = ReadSample();
        // One unit on each path; perturbing into the Mutating variant moves both units onto a
        // single path.
        SetFlow(G, Network.FlowVariant.Temporary, Index(0), 1, 1, 1, 1);
        Assert.True(G.Computing.TemporaryFlowPerturbing(Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, Def, Index(0), 2));
        int[] x = GetFlow(G, Network.FlowVariant.Mutating, Def);
        Assert.True(x[0] == 2 && x[1] == 0 || x[0] == 0 && x[1] == 2);
        Assert.True(G.IsFlowFeasible(Network.FlowVariant.Mutating, Network.FlowRoundingVariant.Round, Def, 2));

        // Flow 0 uses a and flow 1 uses b; harmonizing them leaves the Crossing flow on b.
        SetFlow(G, Network.FlowVariant.Temporary, Index(0), 2, 0, 2, 0);
        SetFlow(G, Network.FlowVariant.Temporary, Index(1), 0, 2, 0, 2);
        Assert.True(G.Computing.TemporaryFlowHarmonizing(Network.FlowVariant.Crossing, Network.FlowRoundingVariant.Round, Def, Index(0), Index(1), 2));
        Assert.Equal(new[] { 0, 2, 0, 2 }, GetFlow(G, Network.FlowVariant.Crossing, Def));
        // Two equal flows leave no cycle to harmonize along.
        Assert.False(G.Computing.TemporaryFlowHarmonizing(Network.FlowVariant.Crossing, Network.FlowRoundingVariant.Round, Def, Index(1), Index(1), 2));
        // A failed harmonizing leaves _e empty.
        Assert.Null(G.Computing._e);
    }

    // The queue-based Bellman-Ford also searches paths in the network itself, which decomposing
    // walks.
    [Fact]
    public void DecomposingSplitsTheFlowIntoUnitPaths()
    {
        SetSetting("shPathAlg", ShortestPath.Algorithm.BellmanFord_HS);
        Network G = ReadSample();
        SetFlow(G, Network.FlowVariant.Temporary, Index(0), 1, 1, 1, 1);
        Assert.True(G.Computing.TemporaryFlowDecomposing(Index(0), 2));
        // Index j picks the f-th unit path that decomposing wrote to the Unitary variant.
        int[] Unit(int f) => GetFlow(G, Network.FlowVariant.Unitary, new Network.FlowIndex { i = 0, j = f });
        // The two unit paths added arc by arc must give back the decomposed flow 1, 1, 1, 1.
        Assert.Equal(new[] { 1, 1, 1, 1 }, Array.ConvertAll(G.Arcs, a => Unit(0)[a.Index] + Unit(1)[a.Index]));
    }

    // With one scenario and no cost flows the population starts from one flow, which has to be
    // perturbed too.
    [Fact]
    public void MutatingInitializationExpandsEveryInsertedFlow()
    {
        // Clearing these settings leaves no cost flow to seed the population.
        foreach (string field in new[] { "xCMax", "xCMin", "xCAvg", "xC0_1" }) SetSetting(field, null);
        Network G = new Network(new CPLEXNetwork("data/RMCF-F_2-s_1-v_4-a_4.dat"));
        // Reflection is needed because the method is private, which InternalsVisibleTo does not
        // reach.
        typeof(RobustMinimalCostFlow).GetMethod("FlowMutatingInitialization", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(new RobustMinimalCostFlow(G), new object[] { RobustMinimalCostFlow.FlowMutatingInitializationType.FlowPerturbing, Network.SolutionVariant.AbsoluteApproximated });
        Assert.Equal(2, G._cardX);
        // The inserted flow was perturbed onto s-b and b-t.
        Assert.Equal(new[] { 0, 2, 0, 2 }, GetFlow(G, Network.FlowVariant.Temporary, Index(1)));
    }
}
