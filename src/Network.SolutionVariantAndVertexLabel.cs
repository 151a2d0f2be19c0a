/*
 * Declares the variants that Network solutions are classified by, and a per-vertex label record.
 */
using System;
using TypeCode = System.TypeCode;

public partial class Network : ICloneable<Network>
{
    #region Enumerations
    /// <summary>
    /// Three groups of nine, Absolute, Deviation and Relative, with the same suffixes in the same
    /// order. Under the default numbering, adding 9 moves a suffix to the next group: 0 is
    /// AbsoluteApproximated, 9 DeviationApproximated and 18 RelativeApproximated.
    /// </summary>
    public enum SolutionVariant
    {
        AbsoluteApproximated,
        AbsoluteExacted,
        AbsoluteRelaxed,
        AbsoluteRelaxedRounding,
        AbsoluteOptimal,
        AbsoluteMaximalCost,
        AbsoluteMinimalCost,
        AbsoluteAverageCost,
        AbsoluteZeroOneCost,
        
        DeviationApproximated,
        DeviationExacted,
        DeviationRelaxed,
        DeviationRelaxedRounding,
        DeviationOptimal,
        DeviationMaximalCost,
        DeviationMinimalCost,
        DeviationAverageCost,
        DeviationZeroOneCost,
        
        RelativeApproximated,
        RelativeExacted,
        RelativeRelaxed,
        RelativeRelaxedRounding,
        RelativeOptimal,
        RelativeMaximalCost,
        RelativeMinimalCost,
        RelativeAverageCost,
        RelativeZeroOneCost
    }
    #endregion

    #region Structures
    public struct VertexLabel
    {
        public int? iden;
        public bool   back;
        public  int   pred;
        public char   sign;
        public  int   dist;
        public  int   temp;
    }
    #endregion
}
