/*
 * Reads, writes and builds the flow matrices of a network, one for each FlowVariant, where some
 * variants also take the index pair carried by a FlowIndex. SetFlow writes a single value into the
 * matching field of one arc, and the two copy loops use it to move one variant into another across
 * all cardA arcs. Building starts at the unindexed SetFlowMatrixVectorElement, which picks the
 * index range for the variant. It then calls the indexed overload, which allocates the outer array
 * through SetFlowMatrix and hands each node pair that has an arc to SetFlowElement. The two
 * GetFlowMatrix overloads return a variant as float or as int rows, converting between the five
 * float-stored variants and the int-stored rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/* Elements and calculations of total, admissible and maximum flows */
public partial class Network : ICloneable<Network>, ICloneable
{
    /* Sets particular flow matrix elements */
    public void SetFlow(FlowVariant xVar, FlowIndex xInd, int x, ref Arc a)
    {
        // Dispatches on xVar to the one arc field that holds that variant. The arc is passed by
        // ref so the write reaches the caller's variable, such as the array element arcs[a] passed
        // by the copy loops below.
        switch (xVar)
        {
            case FlowVariant.Float:
                a.FloatFlow = x;
                break;
            case FlowVariant.Integer:
                a.IntegerFlow = x;
                break;
            case FlowVariant.Initial:
                a.xInit = x;
                break;
            case FlowVariant.Optimal:
                // Optimal keeps one value per index i. A negative xInd.i drops x with no error, so
                // callers must supply a real index for this variant.
                if (xInd.i >= 0)
                    a.xOpt[xInd.i] = x;
                break;
            case FlowVariant.AbsoluteExacted:
                a.xAbsEx = x;
                break;
            case FlowVariant.AbsoluteRelaxed:
                a.AbsoluteRelaxedFlow = x;
                break;
            case FlowVariant.DeviationExacted:
                a.xDevEx = x;
                break;
            case FlowVariant.DeviationRelaxed:
                a.DeviationRelaxedFlow = x;
                break;
            case FlowVariant.RelativeExacted:
                a.RelativeExactedFlow = x;
                break;
            case FlowVariant.RelativeRelaxed:
                a.RelativeRelaxedFlow = x;
                break;
            case FlowVariant.Maximal:
                a.xMax = x;
                break;
            case FlowVariant.MaximalCost:
                a.xCMax = x;
                break;
            case FlowVariant.MinimalCost:
                a.xCMin = x;
                break;
            case FlowVariant.AverageCost:
                a.AverageCostFlow = x;
                break;
            case FlowVariant.ZeroOneCost:
                a.ZeroOneCostFlow = x;
                break;
            case FlowVariant.Temporary:
                // Temporary and TemporaryMutating use the same guard as Optimal: only xInd.i
                // selects the slot, and a negative one drops the write.
                if (xInd.i >= 0)
                    a.xTemp[xInd.i] = x;
                break;
            case FlowVariant.TemporaryMutating:
                if (xInd.i >= 0)
                    a.TemporaryMutatingFlow[xInd.i] = x;
                break;
            case FlowVariant.Unitary:
                // Unitary is addressed [i][j], so x is dropped if either index is negative.
                if (xInd.i >= 0 && xInd.j >= 0)
                    a.xUnit[xInd.i][xInd.j] = x;
                break;
            case FlowVariant.Crossing:
                a.CrossingFlow = x;
                break;
            case FlowVariant.Mutating:
                a.MutatingFlow = x;
                break;
            case FlowVariant.Testing:
                a.xTest = x;
                break;
            case FlowVariant.Augmenting:
                a.AugmentingFlow = x;
                break;
            case FlowVariant.CostReducing:
                a.xCRed = x;
                break;
            case FlowVariant.Perturbing:
                a.PerturbingFlow = x;
                break;
            case FlowVariant.Composing:
                a.xComp = x;
                break;
            case FlowVariant.Decomposing:
                // Decomposing is addressed by j alone, so xInd.i is ignored here and only a
                // negative j drops the write.
                if (xInd.j >= 0)
                    a.DecomposingFlow[xInd.j] = x;
                break;
            case FlowVariant.Summing:
                a.xSum = x;
                break;
            case FlowVariant.Dividing:
                a.xDiv = x;
                break;
            case FlowVariant.Rounding:
                a.xRnd = x;
                break;
            // Any variant without its own case writes to the plain Flow field.
            default:
                a.Flow = x;
                break;
        };
    }
	
    /* Sets all floating point matrix elements */
    public void GetFloatFlow_SetFloatFlow(FlowVariant xVar1, FlowVariant xVar2, FlowRoundingVariant xRndVar2, FlowIndex xInd1, FlowIndex xInd2)
    {
        // For each of the cardA arcs, reads the xVar1 value at xInd1 and writes it as xVar2 at
        // xInd2 through the SetFlow overload that takes a rounding variant, so xRndVar2 is handed
        // to the writing side. The read is evaluated as an argument before the write runs, so
        // xVar1 and xVar2 may name the same variant.
        for (int a = 0; a < cardA; a++)
            SetFlow(xVar2, xRndVar2, xInd2, GetFlow(xVar1, xInd1, arcs[a]), ref arcs[a]);
    }

    /* Sets all integer matrix elements */
    public void GetIntegerFlow_SetIntegerFlow(FlowVariant xVar1, FlowVariant xVar2, FlowRoundingVariant xRndVar1, FlowIndex xInd1, FlowIndex xInd2)
    {
        // Mirrors the loop above, except that the rounding variant xRndVar1 goes to the GetFlow
        // read. Its int result is then written by the SetFlow shown above, so an indexed target
        // with a negative xInd2 index leaves every arc unchanged.
        for (int a = 0; a < cardA; a++)
            SetFlow(xVar2, xInd2, GetFlow(xVar1, xRndVar1, xInd1, arcs[a]), ref arcs[a]);
    }

    /* Sets all integer unitary matrix elements */
    public void GetDecomposingFlow_SetUnitaryFlow(FlowIndex xIndTemp)
    {
        // Only xIndTemp.i is used here. The whole DecomposingFlow member of each arc, which
        // SetFlow indexes by j, is stored in slot i of xUnit, where SetFlow also indexes by j.
        for (int a = 0; a < cardA; a++)				// for each arc
            arcs[a].xUnit[xIndTemp.i] = arcs[a].DecomposingFlow;		// sets unitary matrix from decomposing matrix
    }
	
    /* Gets flow variant name */
    private string GetFlowVariant(FlowVariant xVar)
    {
        // Each label is exactly eight characters, and shorter names carry a trailing space. For
        // example, "FlowMax " has the same width as "FlowCMax".
        string f;

        switch (xVar)
        {
            case FlowVariant.Float:
                f = "FlowFlt ";
                break;
            case FlowVariant.Integer:
                f = "FlowInt ";
                break;
            case FlowVariant.Initial:
                f = "FlowInit";
                break;
            case FlowVariant.Optimal:
                f = "FlowOpt ";
                break;
            case FlowVariant.AbsoluteExacted:
                f = "FlowAbsX";
                break;
            case FlowVariant.AbsoluteRelaxed:
                f = "FlowAbsR";
                break;
            case FlowVariant.DeviationExacted:
                f = "FlowDevX";
                break;
            case FlowVariant.DeviationRelaxed:
                f = "FlowDevR";
                break;
            case FlowVariant.RelativeExacted:
                f = "FlowRelX";
                break;
            case FlowVariant.RelativeRelaxed:
                f = "FlowRelR";
                break;
            case FlowVariant.Maximal:
                f = "FlowMax ";
                break;
            case FlowVariant.MaximalCost:
                f = "FlowCMax";
                break;
            case FlowVariant.MinimalCost:
                f = "FlowCMin";
                break;
            case FlowVariant.AverageCost:
                f = "FlowCAvg";
                break;
            case FlowVariant.ZeroOneCost:
                f = "FlowC0_1";
                break;
            case FlowVariant.Temporary:
                f = "FlowTemp";
                break;
            case FlowVariant.TemporaryMutating:
                f = "FlowMtmp";
                break;
            case FlowVariant.Unitary:
                f = "FlowUnit";
                break;
            case FlowVariant.Crossing:
                f = "FlowCro ";
                break;
            case FlowVariant.Mutating:
                f = "FlowMut ";
                break;
            case FlowVariant.Testing:
                f = "FlowTest";
                break;
            case FlowVariant.Augmenting:
                f = "FlowAug ";
                break;
            case FlowVariant.CostReducing:
                f = "FlowCRed";
                break;
            case FlowVariant.Perturbing:
                f = "FlowPer ";
                break;
            case FlowVariant.Composing:
                f = "FlowComp";
                break;
            case FlowVariant.Decomposing:
                f = "FlowDcmp";
                break;
            case FlowVariant.Summing:
                f = "FlowSum ";
                break;
            case FlowVariant.Dividing:
                f = "FlowDiv ";
                break;
            case FlowVariant.Rounding:
                f = "FlowRnd ";
                break;
            // Unlisted variants get "FlowDef ", matching the default branches of the other
            // switches, which use Flow and FlowMatrix.
            default:
                f = "FlowDef ";
                break;
        }
        return f;
    }

    /* Set flows cardinality */
    public void SetFlowsCardinality(bool xMut)
    {
        // With xMut false nothing changes. When it is true, the mutating count and structure
        // replace the live ones, and cardX_S gets a new array of the same length filled by CopyTo,
        // so later edits to either array do not reach the other. cardXMut_S must be non-null here
        // because its Length is read.
        if (xMut)
        {
            cardX = cardXMut;						// pass mutating values for arcs flow cardinality and structure
            cardX_S = new int[cardXMut_S.Length];	// reset arcs flow cardinality structure
            cardXMut_S.CopyTo(cardX_S, 0);
        }
    }

    /* Set mutating flows cardinality */
    public void SetMutatingFlowsCardinality(bool xMut)
    {
        // Does the reverse of SetFlowsCardinality, storing the live cardX and cardX_S into the
        // mutating pair with a fresh array. Calling this and later calling
        // SetFlowsCardinality(true) restores the values held here, as long as nothing writes
        // cardXMut or cardXMut_S in between. cardX also bounds the Temporary, TemporaryMutating
        // and Unitary build loops below.
        if (xMut)
        {
            cardXMut = cardX;						// pass arcs flow cardinality and structure to mutating values
            cardXMut_S = new int[cardX_S.Length];	// reset mutating arcs flow cardinality structure
            cardX_S.CopyTo(cardXMut_S, 0);
        }
    }
    
    /* Gets particular flow matrix as a function */
    private float[][] GetFlowMatrix(FlowVariant xVar, FlowIndex xInd)
    {
        // The five float-stored variants (Float, AbsoluteRelaxed, DeviationRelaxed,
        // RelativeRelaxed, Dividing) return the stored array itself, so writes through the result
        // change the network. The other variants return null or a new array built by
        // Array.ConvertAll, so writes to that array do not reach the network.
        switch (xVar)
        {
            case FlowVariant.Float:
                return FloatFlows;
            case FlowVariant.Integer:
                // Array.ConvertAll throws on a null array, so the matrix and each of its rows must
                // be non-null before this runs. SetFlowMatrix alone leaves the rows null.
                return Array.ConvertAll(IntegerFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Initial:
                return Array.ConvertAll(XInit, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Optimal:
                // A negative index returns null instead of throwing, so callers must check the
                // result. XOpt itself must already exist for a non-negative index.
                return xInd.i >= 0 ? Array.ConvertAll(XOpt[xInd.i], v => Array.ConvertAll(v, x => (float)x)) : null;
            case FlowVariant.AbsoluteExacted:
                return Array.ConvertAll(XAbsEx, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.AbsoluteRelaxed:
                return AbsoluteRelaxedFlows;
            case FlowVariant.DeviationExacted:
                return Array.ConvertAll(XDevEx, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.DeviationRelaxed:
                return DeviationRelaxedFlows;
            case FlowVariant.RelativeExacted:
                return Array.ConvertAll(RelativeExactedFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.RelativeRelaxed:
                return RelativeRelaxedFlows;
            case FlowVariant.Maximal:
                return Array.ConvertAll(XMax, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.MaximalCost:
                return Array.ConvertAll(XCMax, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.MinimalCost:
                return Array.ConvertAll(XCMin, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.AverageCost:
                return Array.ConvertAll(AverageCostFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.ZeroOneCost:
                return Array.ConvertAll(ZeroOneCostFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Temporary:
                return xInd.i >= 0 ? Array.ConvertAll(XTemp[xInd.i], v => Array.ConvertAll(v, x => (float)x)) : null;
            case FlowVariant.TemporaryMutating:
                return xInd.i >= 0 ? Array.ConvertAll(TemporaryMutatingFlows[xInd.i], v => Array.ConvertAll(v, x => (float)x)) : null;
            case FlowVariant.Unitary:
                // Both XUnit[i] and XUnit[i][j] must have been built by SetFlowMatrix, since
                // nothing here creates them.
                return xInd.i >= 0 && xInd.j >= 0 ? Array.ConvertAll(XUnit[xInd.i][xInd.j], v => Array.ConvertAll(v, x => (float)x)) : null;
            case FlowVariant.Crossing:
                return Array.ConvertAll(CrossingFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Mutating:
                return Array.ConvertAll(MutatingFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Testing:
                return Array.ConvertAll(XTest, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Augmenting:
                return Array.ConvertAll(AugmentingFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.CostReducing:
                return Array.ConvertAll(XCRed, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Perturbing:
                return Array.ConvertAll(PerturbingFlows, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Composing:
                return Array.ConvertAll(XComp, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Decomposing:
                // Decomposing is selected by xInd.j, matching the j-only guards in SetFlow and
                // SetFlowMatrix.
                return xInd.j >= 0 ? Array.ConvertAll(DecomposingFlows[xInd.j], v => Array.ConvertAll(v, x => (float)x)) : null;
            case FlowVariant.Summing:
                return Array.ConvertAll(XSum, v => Array.ConvertAll(v, x => (float)x));
            case FlowVariant.Dividing:
                return XDiv;
            case FlowVariant.Rounding:
                return Array.ConvertAll(XRnd, v => Array.ConvertAll(v, x => (float)x));
            default:
                return Array.ConvertAll(FlowMatrix, v => Array.ConvertAll(v, x => (float)x));
        };
    }

    /* Gets particular flow matrix as a function */
    private int[][] GetFlowMatrix(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd)
    {
        // Mirrors the float overload. Int-stored matrices are returned as the same arrays the
        // network holds, while the five float-stored ones are converted element by element through
        // GetIntegerFlow, so xRndVar has an effect only for those five.
        switch (xVar)
        {
            case FlowVariant.Float:
                return Array.ConvertAll(FloatFlows, v => Array.ConvertAll(v, x => GetIntegerFlow(xRndVar, x)));
            case FlowVariant.Integer:
                return IntegerFlows;
            case FlowVariant.Initial:
                return XInit;
            case FlowVariant.Optimal:
                // A non-negative index returns whatever the slot holds, which is null for a slot
                // that SetFlowMatrix never built.
                return xInd.i >= 0 ? XOpt[xInd.i] : null;
            case FlowVariant.AbsoluteExacted:
                return XAbsEx;
            case FlowVariant.AbsoluteRelaxed:
                return Array.ConvertAll(AbsoluteRelaxedFlows, v => Array.ConvertAll(v, x => GetIntegerFlow(xRndVar, x)));
            case FlowVariant.DeviationExacted:
                return XDevEx;
            case FlowVariant.DeviationRelaxed:
                return Array.ConvertAll(DeviationRelaxedFlows, v => Array.ConvertAll(v, x => GetIntegerFlow(xRndVar, x)));
            case FlowVariant.RelativeExacted:
                return RelativeExactedFlows;
            case FlowVariant.RelativeRelaxed:
                return Array.ConvertAll(RelativeRelaxedFlows, v => Array.ConvertAll(v, x => GetIntegerFlow(xRndVar, x)));
            case FlowVariant.Maximal:
                return XMax;
            case FlowVariant.MaximalCost:
                return XCMax;
            case FlowVariant.MinimalCost:
                return XCMin;
            case FlowVariant.AverageCost:
                return AverageCostFlows;
            case FlowVariant.ZeroOneCost:
                return ZeroOneCostFlows;
            case FlowVariant.Temporary:
                return xInd.i >= 0 ? XTemp[xInd.i] : null;
            case FlowVariant.TemporaryMutating:
                return xInd.i >= 0 ? TemporaryMutatingFlows[xInd.i] : null;
            case FlowVariant.Unitary:
                return xInd.i >= 0 && xInd.j >= 0 ? XUnit[xInd.i][xInd.j] : null;
            case FlowVariant.Crossing:
                return CrossingFlows;
            case FlowVariant.Mutating:
                return MutatingFlows;
            case FlowVariant.Testing:
                return XTest;
            case FlowVariant.Augmenting:
                return AugmentingFlows;
            case FlowVariant.CostReducing:
                return XCRed;
            case FlowVariant.Perturbing:
                return PerturbingFlows;
            case FlowVariant.Composing:
                return XComp;
            case FlowVariant.Decomposing:
                return xInd.j >= 0 ? DecomposingFlows[xInd.j] : null;
            case FlowVariant.Summing:
                return XSum;
            case FlowVariant.Dividing:
                // Dividing is float-stored (see XDiv in SetFlowMatrix), so it is converted like
                // Float rather than returned directly.
                return Array.ConvertAll(XDiv, v => Array.ConvertAll(v, x => GetIntegerFlow(xRndVar, x)));
            case FlowVariant.Rounding:
                return XRnd;
            default:
                return FlowMatrix;
        };
    }

    /* Sets all particular vector elements */
    private void SetFlowMatrixVectorElement(FlowVariant xVar, FlowRoundingVariant xRndVar)
    {
        // Chooses which index combinations to build for xVar and runs the indexed overload once
        // for each. Variants that take no index get one pass with defaultFlowIndex.
        switch (xVar)
        {
            case FlowVariant.Float:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Integer:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Initial:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Optimal:
                // Optimal builds one matrix for each s below cardS, with j set to -1 because this
                // variant reads only i. For example, cardS = 2 gives passes with (0, -1) and (1,
                // -1).
                for (int s = 0; s < cardS; s++)
                {
                    FlowIndex xInd = new FlowIndex();
                    xInd.i = s;
                    xInd.j = -1;
                    SetFlowMatrixVectorElement(xVar, xRndVar, xInd);
                }
                break;
            case FlowVariant.AbsoluteExacted:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.AbsoluteRelaxed:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.DeviationExacted:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.DeviationRelaxed:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.RelativeExacted:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.RelativeRelaxed:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Maximal:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.MaximalCost:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.MinimalCost:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.AverageCost:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.ZeroOneCost:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Temporary:
                // Temporary builds cardX matrices indexed by i. This is the live cardX, which
                // SetFlowsCardinality can overwrite from the mutating count.
                for (int i = 0; i < cardX; i++)
                {
                    FlowIndex xInd = new FlowIndex();
                    xInd.i = i;
                    xInd.j = -1;
                    SetFlowMatrixVectorElement(xVar, xRndVar, xInd);
                }
                break;
            case FlowVariant.TemporaryMutating:
                // TemporaryMutating is bounded by the same cardX, not by cardXMut.
                for (int m = 0; m < cardX; m++)
                {
                    FlowIndex xInd = new FlowIndex();
                    xInd.i = m;
                    xInd.j = -1;
                    SetFlowMatrixVectorElement(xVar, xRndVar, xInd);
                }
                break;
            case FlowVariant.Unitary:
                // The unitary flows span every pair of i below cardX and j below F. That
                // gives cardX × F matrices, for example 3 × 10 = 30 full node-by-node
                // passes.
                for (int i = 0; i < cardX; i++)
                    for (int j = 0; j < F; j++)
                    {
                        FlowIndex xInd = new FlowIndex();
                        xInd.i = i;
                        xInd.j = j;
                        SetFlowMatrixVectorElement(xVar, xRndVar, xInd);
                    }
                break;
            case FlowVariant.Crossing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Mutating:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Testing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Augmenting:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.CostReducing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Perturbing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Composing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Decomposing:
                // Decomposing builds one matrix for each j below F. Its branches ignore i, so -1
                // is only a filler.
                for (int j = 0; j < F; j++)
                {
                    FlowIndex xInd = new FlowIndex();
                    xInd.i = -1;
                    xInd.j = j;
                    SetFlowMatrixVectorElement(xVar, xRndVar, xInd);
                }
                break;
            case FlowVariant.Summing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Dividing:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            case FlowVariant.Rounding:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
            // Variants without their own case build the plain FlowMatrix.
            default:
                SetFlowMatrixVectorElement(xVar, xRndVar, defaultFlowIndex);
                break;
        };
    }

    /* Sets particular matrix vector element as a function */
    public void SetFlowMatrixVectorElement(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd)
    {
        // Builds one matrix in steps whose order matters. SetFlowMatrix replaces the outer array
        // with cardV null rows, SetFlowVector then prepares row s, and only after that can
        // SetFlowElement write into that row. Calling SetFlowMatrix after the rows were prepared
        // would discard them.
        int a = 0;

        SetFlowMatrix(xVar, xInd);									// initializes matrix element

        for (int s = 0; s < cardV; s++)								// for each network node (source), s (vector element)
        {
            SetFlowVector(xVar, xInd, s);							// initializes vector element

            // Every ordered pair (s, t) is looked up, including s = t, so cardV = 4 means 16
            // FindArcIndex calls per matrix. Pairs without an arc keep whatever SetFlowVector put
            // in the row.
            for (int t = 0; t < cardV; t++)							// for each network node (target), t (matrix element)
                if (FindArcIndex(s, t, out a))						// finds an arc, a, for a pair of nodes, [s] and [t]
                    SetFlowElement(xVar, xRndVar, xInd, s, t, a);	// sets an X-flow for an arc [a], [s], [t] and [i,j]
        }
    }
	
    /* Sets particular flow matrix as a function */
    private void SetFlowMatrix(FlowVariant xVar, FlowIndex xInd)
    {
        // Allocates only the outer array of cardV rows for the chosen variant and replaces any
        // earlier matrix. The rows stay null until they are filled.
        switch (xVar)
        {
            case FlowVariant.Float:
                FloatFlows = new float[cardV][];
                break;
            case FlowVariant.Integer:
                IntegerFlows = new int[cardV][];
                break;
            case FlowVariant.Initial:
                XInit = new int[cardV][];
                break;
            case FlowVariant.Optimal:
                // The Optimal container, sized cardS, is created only on first use. Later calls
                // replace just slot i, so matrices under other indices survive, and a negative i
                // allocates nothing.
                if (xInd.i >= 0)
                {
                    if (XOpt == null)
                        XOpt = new int[cardS][][];
                    XOpt[xInd.i] = new int[cardV][];
                }
                break;
            case FlowVariant.AbsoluteExacted:
                XAbsEx = new int[cardV][];
                break;
            case FlowVariant.AbsoluteRelaxed:
                AbsoluteRelaxedFlows = new float[cardV][];
                break;
            case FlowVariant.DeviationExacted:
                XDevEx = new int[cardV][];
                break;
            case FlowVariant.DeviationRelaxed:
                DeviationRelaxedFlows = new float[cardV][];
                break;
            case FlowVariant.RelativeExacted:
                RelativeExactedFlows = new int[cardV][];
                break;
            case FlowVariant.RelativeRelaxed:
                RelativeRelaxedFlows = new float[cardV][];
                break;
            case FlowVariant.Maximal:
                XMax = new int[cardV][];
                break;
            case FlowVariant.MaximalCost:
                XCMax = new int[cardV][];
                break;
            case FlowVariant.MinimalCost:
                XCMin = new int[cardV][];
                break;
            case FlowVariant.AverageCost:
                AverageCostFlows = new int[cardV][];
                break;
            case FlowVariant.ZeroOneCost:
                ZeroOneCostFlows = new int[cardV][];
                break;
            case FlowVariant.Temporary:
                // The Temporary container is sized cardX on first use and is not resized
                // afterwards. Only slot i is replaced.
                if (xInd.i >= 0)
                {
                    if (XTemp == null)
                        XTemp = new int[cardX][][];
                    XTemp[xInd.i] = new int[cardV][];
                }
                break;
            case FlowVariant.TemporaryMutating:
                if (xInd.i >= 0)
                {
                    // TemporaryMutating follows the same first-use rule as Temporary, also sized
                    // by cardX.
                    if (TemporaryMutatingFlows == null)
                        TemporaryMutatingFlows = new int[cardX][][];
                    TemporaryMutatingFlows[xInd.i] = new int[cardV][];
                }
                break;
            case FlowVariant.Unitary:
                if (xInd.i >= 0 && xInd.j >= 0)
                {
                    // The unitary flows are nested three deep: [index i][arc j][node row]. Each
                    // outer level is created only while it is still null, with sizes cardX and
                    // F, so the existing j matrices under an i stay in place.
                    if (XUnit == null)
                        XUnit = new int[cardX][][][];
                    if (XUnit[xInd.i] == null)
                        XUnit[xInd.i] = new int[F][][];
                    XUnit[xInd.i][xInd.j] = new int[cardV][];
                }
                break;
            case FlowVariant.Crossing:
                CrossingFlows = new int[cardV][];
                break;
            case FlowVariant.Mutating:
                MutatingFlows = new int[cardV][];
                break;
            case FlowVariant.Testing:
                XTest = new int[cardV][];
                break;
            case FlowVariant.Augmenting:
                AugmentingFlows = new int[cardV][];
                break;
            case FlowVariant.CostReducing:
                XCRed = new int[cardV][];
                break;
            case FlowVariant.Perturbing:
                PerturbingFlows = new int[cardV][];
                break;
            case FlowVariant.Composing:
                XComp = new int[cardV][];
                break;
            case FlowVariant.Decomposing:
                if (xInd.j >= 0)
                {
                    // The decomposing matrices are indexed by arc j, using xInd.j and not xInd.i.
                    // Their outer array is sized F on first use.
                    if (DecomposingFlows == null)
                        DecomposingFlows = new int[F][][];
                    DecomposingFlows[xInd.j] = new int[cardV][];
                }
                break;
            case FlowVariant.Summing:
                XSum = new int[cardV][];
                break;
            case FlowVariant.Dividing:
                XDiv = new float[cardV][];
                break;
            case FlowVariant.Rounding:
                XRnd = new int[cardV][];
                break;
            // The default branch allocates FlowMatrix, the matrix that the default branches of
            // both GetFlowMatrix overloads read.
            default:
                FlowMatrix = new int[cardV][];
                break;
        };
    }
}
