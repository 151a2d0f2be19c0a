using System;
using System.Linq;

/// <summary>Defines the general model of the problem of the universum of the evolution of <i><b>RMCF</b></i>.</summary>
public partial class Network:ICloneable<Network>
{

    /// <summary>Defines the particular vector solution obtained from a flow variant <paramref name="xVar"/>, evaluation method <paramref name="yVar"/>, in a specified index <paramref name="xInd"/>.</summary>
    /// <param name="xVar">Flow variable set to compute the evaluation result.</param>
    /// <param name="yVar">Solution vector type: <b>AbsoluteApproximated</b> means<para>Get absolute approximated coverage;</para> <b>DeviationApproximated</b> means<para>Get average deviation approximated coverage;</para> <b>RelativeApproximated</b> means<para>Get relative approximated coverage.</para></param>
    public void SetApproximatedSolution(FlowVariant xVar, FlowIndex xInd, SolutionVariant yVar)
    {
        // Each branch stores into both solution and the field for its variant, so solution always
        // holds the last computed result whatever variant was asked for.
        switch (yVar)
        {
            // Any unlisted variant falls through to the absolute case.
            default:
            case SolutionVariant.AbsoluteApproximated:

                // With no minimum-product valuation the result is zero, not left unset.
                if (yProdMin == null)
                {
                    solution = yAbsAx = 0;

                }
                else if (yProdMin == int.MinValue || yProdMin == int.MaxValue)
                {

                    // A valuation sitting at either int limit is recomputed through
                    // GetMaximalProductSolution instead of being cast directly.
                    solution = yAbsAx = (Int32)GetMaximalProductSolution(xVar, xInd, yVar);
                }
                else
                {

                    solution = yAbsAx = (Int32)yProdMin;
                }
                break;

            case SolutionVariant.DeviationApproximated:


                if (yProdMin == null)
                {
                    solution = yDevAx = 0;
                }
                else if (yProdMin == int.MinValue || yProdMin == int.MaxValue)
                {

                    solution = yDevAx = (Int32)GetMaximalProductSolution(xVar, xInd, yVar);
                }
                else
                {

                    solution = yDevAx = (Int32)yProdMin;
                }

                break;

            case SolutionVariant.RelativeApproximated:

                if (yProdMin == null)
                {
                    solution = relativeApproximation = 0;
                }
                else if ((yProdMin == float.MinValue) || (yProdMin == float.MaxValue))
                {

                    solution = relativeApproximation = (float)GetMaximalProductSolution(xVar, xInd, yVar);
                }
                else
                {

                    // The valuation is narrowed to float here, while the other two variants cast
                    // to Int32.
                    solution = relativeApproximation = (float)yProdMin;
                }
                break;


        }

    }


}
