/*
 * Keeps the many flow quantities stored on each arc: it reads them, sets them, adds to them, takes
 * from them and checks them. A FlowVariant picks which Arc field is used, and a FlowIndex gives
 * the array position for the variants stored per index. The ref Arc methods do the plain
 * arithmetic, and the int-k wrappers apply it to arcs[k]. The overloads taking a
 * FlowRoundingVariant first compare the rounded current value from GetFlow with GetCapacity, or
 * with zero, and return false without changing anything if the bound would be crossed. VerifyFlow
 * passes a check on to IsFlowFeasible only when App.XVer is set and the amount is positive.
 */
using System;
using System.Windows.Forms;

    public partial class Network : ICloneable<Network>, System.ICloneable
    {
        #region Проверка потоков

        /// <summary>
        /// Checks a float amount F for the flow variant xVar. For the indexed variants, a negative
        /// index needed by that variant skips the check and returns true, so only fully indexed
        /// requests reach IsFlowFeasible.
        /// </summary>
        public bool VerifyFlow(FlowVariant xVar, FlowIndex xInd, float F)
        {
            // With App.XVer off, every call returns true. Amounts of zero or less are never
            // checked either, so this method can only reject a positive F.
            if (!App.XVer) return true;
            else if (F <= 0) return true;
            else switch (xVar)
                {
                    case FlowVariant.Default://В рамках сети заменяется на x
                    case FlowVariant.Float:
                    case FlowVariant.Integer:
                    case FlowVariant.Initial:
                    case FlowVariant.AbsoluteExacted:
                    case FlowVariant.AbsoluteRelaxed:
                    case FlowVariant.DeviationExacted:
                    case FlowVariant.DeviationRelaxed:
                    case FlowVariant.RelativeExacted:
                    case FlowVariant.RelativeRelaxed:
                    case FlowVariant.Maximal:
                    case FlowVariant.MaximalCost:
                    case FlowVariant.MinimalCost:
                    case FlowVariant.AverageCost:
                    case FlowVariant.ZeroOneCost: return IsFlowFeasible(xVar, xInd, F);

                    // Optimal, Temporary and TemporaryMutating are stored per i, so a negative i
                    // means no slot is named and the check is skipped. For example, xInd.i = -1
                    // returns true whatever F is.
                    case FlowVariant.Optimal: return xInd.i >= 0 ? IsFlowFeasible(xVar, xInd, F) : true;

                    case FlowVariant.Temporary: return xInd.i >= 0 ? IsFlowFeasible(xVar, xInd, F) : true;
                    case FlowVariant.TemporaryMutating: return xInd.i >= 0 ? IsFlowFeasible(xVar, xInd, F) : true;

                    // Unitary needs both i and j, because AddFlow and GetFlow address it as
                    // xUnit[i][j]. If either one is negative, the result is true.
                    case FlowVariant.Unitary: return xInd.i >= 0 && xInd.j >= 0 ? IsFlowFeasible(xVar, xInd, F) : true;

                    case FlowVariant.Crossing:
                    case FlowVariant.Mutating:
                    case FlowVariant.Testing:
                    case FlowVariant.Augmenting:
                    case FlowVariant.CostReducing:
                    case FlowVariant.Perturbing:
                    case FlowVariant.Composing: return IsFlowFeasible(xVar, xInd, F);

                    // Decomposing is indexed by j alone, matching DecomposingFlow[xInd.j] in the
                    // accessors below. The value of i is not looked at here.
                    case FlowVariant.Decomposing: return xInd.j >= 0 ? IsFlowFeasible(xVar, xInd, F) : true;

                    case FlowVariant.Summing:
                    case FlowVariant.Dividing:
                    case FlowVariant.Rounding: return IsFlowFeasible(xVar, xInd, F);
                }
            // Reached only for FlowVariant values that have no case above. These fall back to the
            // same IsFlowFeasible call as the plain variants.
            return IsFlowFeasible(xVar, xInd, F);
        }

        /// <summary>
        /// Integer form of the check above. It has the same gate on App.XVer and F &lt;= 0 and the
        /// same index rules, and it also passes xRndVar on to the matching IsFlowFeasible overload.
        /// </summary>
        public bool VerifyFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int F)
        {
            if (!App.XVer) return true;
            else if (F <= 0) return true;
            else switch (xVar)
                {
                    case FlowVariant.Default://В рамках сети заменяется на x
                    case FlowVariant.Float:
                    case FlowVariant.Integer:
                    case FlowVariant.Initial:
                    case FlowVariant.AbsoluteExacted:
                    case FlowVariant.AbsoluteRelaxed:
                    case FlowVariant.DeviationExacted:
                    case FlowVariant.DeviationRelaxed:
                    case FlowVariant.RelativeExacted:
                    case FlowVariant.RelativeRelaxed:
                    case FlowVariant.Maximal:
                    case FlowVariant.MaximalCost:
                    case FlowVariant.MinimalCost:
                    case FlowVariant.AverageCost:
                    case FlowVariant.ZeroOneCost: return IsFlowFeasible(xVar, xRndVar, xInd, F);

                    // As in the float form, a negative i skips the check for the per-i variants
                    // Optimal, Temporary and TemporaryMutating.
                    case FlowVariant.Optimal: return xInd.i >= 0 ? IsFlowFeasible(xVar, xRndVar, xInd, F) : true;

                    case FlowVariant.Temporary: return xInd.i >= 0 ? IsFlowFeasible(xVar, xRndVar, xInd, F) : true;
                    case FlowVariant.TemporaryMutating: return xInd.i >= 0 ? IsFlowFeasible(xVar, xRndVar, xInd, F) : true;

                    case FlowVariant.Unitary: return xInd.i >= 0 && xInd.j >= 0 ? IsFlowFeasible(xVar, xRndVar, xInd, F) : true;

                    case FlowVariant.Crossing:
                    case FlowVariant.Mutating:
                    case FlowVariant.Testing:
                    case FlowVariant.Augmenting:
                    case FlowVariant.CostReducing:
                    case FlowVariant.Perturbing:
                    case FlowVariant.Composing: return IsFlowFeasible(xVar, xRndVar, xInd, F);

                    case FlowVariant.Decomposing: return xInd.j >= 0 ? IsFlowFeasible(xVar, xRndVar, xInd, F) : true;

                    case FlowVariant.Summing:
                    case FlowVariant.Dividing:
                    case FlowVariant.Rounding: return IsFlowFeasible(xVar, xRndVar, xInd, F);
                }
            // Fallback for FlowVariant values not named in the switch. It also passes xRndVar on.
            return IsFlowFeasible(xVar, xRndVar, xInd, F);
        }
        #endregion

        #region Добавление потока

        /// <summary>
        /// Adds x to the chosen flow of arcs[k] with no capacity check, so the returned true
        /// carries no information. Use the overload that takes a FlowRoundingVariant when the
        /// capacity must hold.
        /// </summary>
        bool AddFlow(FlowVariant xVar, FlowIndex xInd, int x, int k)
        {
            // Passing arcs[k] by ref writes the change into the array element itself, not into a
            // copy.
            AddFlow(xVar, xInd, x, ref arcs[k]);
            return true;
        }

        /// <summary>
        /// Checked add. It returns false and leaves the arc unchanged when the current flow plus x
        /// would go above the capacity.
        /// </summary>
        bool AddFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int x, int k)
        {
            // The current value comes from the integer GetFlow, so fields stored as float are
            // first passed through GetIntegerFlow with xRndVar. Example: rounded flow 3, x = 2 and
            // capacity 4 give 5 > 4, so the method returns false. With capacity 5 the add goes
            // ahead.
            if ((GetFlow(xVar, xRndVar, xInd, arcs[k]) + x) > GetCapacity(xVar, xInd, arcs[k])) return false;

            // This passes xInd but not xRndVar, because the raw add in the ref overload does no
            // rounding.
            AddFlow(xVar, xInd, x, ref arcs[k]);
            return true;
        }

        /// <summary>
        /// Adds x to the one Arc field chosen by xVar. Any FlowVariant value not listed falls to
        /// the default branch and changes a.Flow. For the indexed variants, a negative index makes
        /// the call do nothing.
        /// </summary>
        public void AddFlow(FlowVariant xVar, FlowIndex xInd, int x, ref Arc a)
        {
            switch (xVar)
            {
                case FlowVariant.Default:
                default: a.Flow += x; break;
                // Float flow is capped at a.uMin after the add. Example: uMin 10, FloatFlow 8 and
                // x = 5 give 13, which is stored as 10. All other variants except Dividing have no
                // upper cap here.
                case FlowVariant.Float: a.FloatFlow += x; if (a.FloatFlow > a.uMin) a.FloatFlow = a.uMin; break;
                case FlowVariant.Integer: a.IntegerFlow += x; break;
                case FlowVariant.Initial: a.xInit += x; break;
                // A negative i leaves xOpt unchanged, with no error. This is the same rule
                // VerifyFlow uses to skip its check.
                case FlowVariant.Optimal: if (xInd.i >= 0) a.xOpt[xInd.i] += x; break;
                case FlowVariant.AbsoluteExacted: a.xAbsEx += x; break;
                case FlowVariant.AbsoluteRelaxed: a.AbsoluteRelaxedFlow += x; break;
                case FlowVariant.DeviationExacted: a.xDevEx += x; break;
                case FlowVariant.DeviationRelaxed: a.DeviationRelaxedFlow += x; break;
                case FlowVariant.RelativeExacted: a.RelativeExactedFlow += x; break;
                case FlowVariant.RelativeRelaxed: a.RelativeRelaxedFlow += x; break;
                case FlowVariant.Maximal: a.xMax += x; break;
                case FlowVariant.MaximalCost: a.xCMax += x; break;
                case FlowVariant.MinimalCost: a.xCMin += x; break;
                case FlowVariant.AverageCost: a.AverageCostFlow += x; break;
                case FlowVariant.ZeroOneCost: a.ZeroOneCostFlow += x; break;
                case FlowVariant.Temporary: if (xInd.i >= 0) a.xTemp[xInd.i] += x; break;
                case FlowVariant.TemporaryMutating: if (xInd.i >= 0) a.TemporaryMutatingFlow[xInd.i] += x; break;
                // Both indices must be non-negative. The jagged array is indexed first by i, then
                // by j.
                case FlowVariant.Unitary: if (xInd.i >= 0 && xInd.j >= 0) a.xUnit[xInd.i][xInd.j] += x; break;
                case FlowVariant.Crossing: a.CrossingFlow += x; break;
                case FlowVariant.Mutating: a.MutatingFlow += x; break;
                case FlowVariant.Testing: a.xTest += x; break;
                case FlowVariant.Augmenting: a.AugmentingFlow += x; break;
                case FlowVariant.CostReducing: a.xCRed += x; break;
                case FlowVariant.Perturbing: a.PerturbingFlow += x; break;
                case FlowVariant.Composing: a.xComp += x; break;
                // Decomposing uses only j. This matches GetFlow and SetFlow, so all four accessors
                // agree on which slot a FlowIndex names.
                case FlowVariant.Decomposing: if (xInd.j >= 0) a.DecomposingFlow[xInd.j] += x; break;
                case FlowVariant.Summing: a.xSum += x; break;
                // Dividing is capped at a.uMin in the same way as Float.
                case FlowVariant.Dividing: a.xDiv += x; if (a.xDiv > a.uMin) a.xDiv = a.uMin; break;
                case FlowVariant.Rounding: a.xRnd += x; break;
            }
        }

        #endregion

        #region Удаление потоков

        /// <summary>
        /// Unchecked removal from arcs[k]. It always returns true, even if the field goes negative.
        /// </summary>
        bool RemoveFlow(FlowVariant xVar, FlowIndex xInd, int x, int k)
        {
            RemoveFlow(xVar, xInd, x, ref arcs[k]);
            return true;
        }

        bool RemoveFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, int x, int k)
        {
            // Refuses the removal when it would take the rounded current flow below zero. Example:
            // flow 3 and x = 5 give -2, so the method returns false and nothing changes. With x =
            // 3 the result is 0 and the removal goes ahead.
            if ((GetFlow(xVar, xRndVar, xInd, arcs[k]) - x) < 0) return false;

            RemoveFlow(xVar, xInd, x, ref arcs[k]);
            return true;
        }

        /// <summary>
        /// Mirror of the ref AddFlow. Unlisted variants subtract from a.Flow, and a negative
        /// required index makes the call do nothing.
        /// </summary>
        public void RemoveFlow(FlowVariant xVar, FlowIndex xInd, int x, ref Arc a)
        {
            switch (xVar)
            {
                case FlowVariant.Default:
                default: a.Flow -= x; break;
                // Float flow is floored at 0. Example: FloatFlow 2 and x = 5 give -3, which is
                // stored as 0. Dividing is the only other variant floored here.
                case FlowVariant.Float: a.FloatFlow -= x; if (a.FloatFlow < 0) a.FloatFlow = 0; break;
                case FlowVariant.Integer: a.IntegerFlow -= x; break;
                case FlowVariant.Initial: a.xInit -= x; break;
                case FlowVariant.Optimal: if (xInd.i >= 0) a.xOpt[xInd.i] -= x; break;
                case FlowVariant.AbsoluteExacted: a.xAbsEx -= x; break;
                case FlowVariant.AbsoluteRelaxed: a.AbsoluteRelaxedFlow -= x; break;
                case FlowVariant.DeviationExacted: a.xDevEx -= x; break;
                case FlowVariant.DeviationRelaxed: a.DeviationRelaxedFlow -= x; break;
                case FlowVariant.RelativeExacted: a.RelativeExactedFlow -= x; break;
                case FlowVariant.RelativeRelaxed: a.RelativeRelaxedFlow -= x; break;
                case FlowVariant.Maximal: a.xMax -= x; break;
                case FlowVariant.MaximalCost: a.xCMax -= x; break;
                case FlowVariant.MinimalCost: a.xCMin -= x; break;
                case FlowVariant.AverageCost: a.AverageCostFlow -= x; break;
                case FlowVariant.ZeroOneCost: a.ZeroOneCostFlow -= x; break;
                case FlowVariant.Temporary: if (xInd.i >= 0) a.xTemp[xInd.i] -= x; break;
                case FlowVariant.TemporaryMutating: if (xInd.i >= 0) a.TemporaryMutatingFlow[xInd.i] -= x; break;
                case FlowVariant.Unitary: if (xInd.i >= 0 && xInd.j >= 0) a.xUnit[xInd.i][xInd.j] -= x; break;
                case FlowVariant.Crossing: a.CrossingFlow -= x; break;
                case FlowVariant.Mutating: a.MutatingFlow -= x; break;
                case FlowVariant.Testing: a.xTest -= x; break;
                case FlowVariant.Augmenting: a.AugmentingFlow -= x; break;
                case FlowVariant.CostReducing: a.xCRed -= x; break;
                case FlowVariant.Perturbing: a.PerturbingFlow -= x; break;
                case FlowVariant.Composing: a.xComp -= x; break;
                case FlowVariant.Decomposing: if (xInd.j >= 0) a.DecomposingFlow[xInd.j] -= x; break;
                case FlowVariant.Summing: a.xSum -= x; break;
                case FlowVariant.Dividing: a.xDiv -= x; if (a.xDiv < 0) a.xDiv = 0; break;
                case FlowVariant.Rounding: a.xRnd -= x; break;
            }
        }

        #endregion

        #region Перемещения потоков

        /// <summary>
        /// Moves x units from one flow variant or index to another on the same arc. It adds to
        /// xVar1/xInd1, then takes from xVar2/xInd2, with no capacity or sign checks in either
        /// step.
        /// </summary>
        void AddFlow_RemoveFlow(FlowVariant xVar1, FlowVariant xVar2, FlowIndex xInd1, FlowIndex xInd2, int x, ref Arc a)
        {
            // The add runs before the removal, so the clamps in each step are applied in that
            // order. Example: same variant Float, uMin 10, FloatFlow 9 and x = 3. The add caps 12
            // at 10, then the removal leaves 7, not 9.
            AddFlow(xVar1, xInd1, x, ref a);
            RemoveFlow(xVar2, xInd2, x, ref a);
        }

        #endregion

        #region Получение потоков

        /// <summary>
        /// Returns the chosen field as a float. The indexed variants return 0 when their required
        /// index is negative, so they never read the arrays with it.
        /// </summary>
        public float GetFlow(FlowVariant xVar, FlowIndex xInd, Arc a)
        {
            switch (xVar)
            {
                case FlowVariant.Default: return a.Flow;
                case FlowVariant.Float: return a.FloatFlow;
                case FlowVariant.Integer: return a.IntegerFlow;
                case FlowVariant.Initial: return a.xInit;
                case FlowVariant.Optimal: return xInd.i >= 0 ? a.xOpt[xInd.i] : 0;
                case FlowVariant.AbsoluteExacted: return a.xAbsEx;
                case FlowVariant.AbsoluteRelaxed: return a.AbsoluteRelaxedFlow;
                case FlowVariant.DeviationExacted: return a.xDevEx;
                case FlowVariant.DeviationRelaxed: return a.DeviationRelaxedFlow;
                case FlowVariant.RelativeExacted: return a.RelativeExactedFlow;
                case FlowVariant.RelativeRelaxed: return a.RelativeRelaxedFlow;
                case FlowVariant.Maximal: return a.xMax;
                case FlowVariant.MaximalCost: return a.xCMax;
                case FlowVariant.MinimalCost: return a.xCMin;
                case FlowVariant.AverageCost: return a.AverageCostFlow;
                case FlowVariant.ZeroOneCost: return a.ZeroOneCostFlow;
                case FlowVariant.Temporary: return xInd.i >= 0 ? a.xTemp[xInd.i] : 0;
                case FlowVariant.TemporaryMutating: return xInd.i >= 0 ? a.TemporaryMutatingFlow[xInd.i] : 0;
                case FlowVariant.Unitary: return xInd.i >= 0 && xInd.j >= 0 ? a.xUnit[xInd.i][xInd.j] : 0;
                case FlowVariant.Crossing: return a.CrossingFlow;
                case FlowVariant.Mutating: return a.MutatingFlow;
                case FlowVariant.Testing: return a.xTest;
                case FlowVariant.Augmenting: return a.AugmentingFlow;
                case FlowVariant.CostReducing: return a.xCRed;
                case FlowVariant.Perturbing: return a.PerturbingFlow;
                case FlowVariant.Composing: return a.xComp;
                case FlowVariant.Decomposing: return xInd.j >= 0 ? a.DecomposingFlow[xInd.j] : 0;
                case FlowVariant.Summing: return a.xSum;
                case FlowVariant.Dividing: return a.xDiv;
                case FlowVariant.Rounding: return a.xRnd;
            }
            // Fallback for FlowVariant values not named in the switch. The value comes from
            // a.Flow, which is the same field the add, remove and set methods use as their
            // default.
            return a.Flow;
        }

        /// <summary>
        /// Integer view of the same fields. The checked AddFlow and RemoveFlow compare against this
        /// value. Indexed variants still return 0 for a negative index.
        /// </summary>
        public int GetFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, Arc a)
        {
            switch (xVar)
            {
                case FlowVariant.Default: return a.Flow;
                // Float, AbsoluteRelaxed, DeviationRelaxed, RelativeRelaxed and Dividing go
                // through GetIntegerFlow with xRndVar. These are the same five fields that SetFlow
                // stores without rounding.
                case FlowVariant.Float: return GetIntegerFlow(xRndVar, a.FloatFlow);
                case FlowVariant.Integer: return a.IntegerFlow;
                case FlowVariant.Initial: return a.xInit;
                case FlowVariant.Optimal: return xInd.i >= 0 ? a.xOpt[xInd.i] : 0;
                case FlowVariant.AbsoluteExacted: return a.xAbsEx;
                case FlowVariant.AbsoluteRelaxed: return GetIntegerFlow(xRndVar, a.AbsoluteRelaxedFlow);
                case FlowVariant.DeviationExacted: return a.xDevEx;
                case FlowVariant.DeviationRelaxed: return GetIntegerFlow(xRndVar, a.DeviationRelaxedFlow);
                case FlowVariant.RelativeExacted: return a.RelativeExactedFlow;
                case FlowVariant.RelativeRelaxed: return GetIntegerFlow(xRndVar, a.RelativeRelaxedFlow);
                case FlowVariant.Maximal: return a.xMax;
                case FlowVariant.MaximalCost: return a.xCMax;
                case FlowVariant.MinimalCost: return a.xCMin;
                case FlowVariant.AverageCost: return a.AverageCostFlow;
                case FlowVariant.ZeroOneCost: return a.ZeroOneCostFlow;
                case FlowVariant.Temporary: return xInd.i >= 0 ? a.xTemp[xInd.i] : 0;
                case FlowVariant.TemporaryMutating: return xInd.i >= 0 ? a.TemporaryMutatingFlow[xInd.i] : 0;
                case FlowVariant.Unitary: return xInd.i >= 0 && xInd.j >= 0 ? a.xUnit[xInd.i][xInd.j] : 0;
                case FlowVariant.Crossing: return a.CrossingFlow;
                case FlowVariant.Mutating: return a.MutatingFlow;
                case FlowVariant.Testing: return a.xTest;
                case FlowVariant.Augmenting: return a.AugmentingFlow;
                case FlowVariant.CostReducing: return a.xCRed;
                case FlowVariant.Perturbing: return a.PerturbingFlow;
                case FlowVariant.Composing: return a.xComp;
                case FlowVariant.Decomposing: return xInd.j >= 0 ? a.DecomposingFlow[xInd.j] : 0;
                case FlowVariant.Summing: return a.xSum;
                case FlowVariant.Dividing: return GetIntegerFlow(xRndVar, a.xDiv);
                case FlowVariant.Rounding: return a.xRnd;
            }
            // Fallback for unlisted variants. It returns a.Flow, matching the float overload.
            return a.Flow;
        }

        #endregion

        #region Установка потоков

        /// <summary>
        /// Sets the chosen field to x instead of adding to it. Unlike AddFlow and RemoveFlow, it
        /// applies no uMin cap or zero floor, even for Float and Dividing.
        /// </summary>
        public void SetFlow(FlowVariant xVar, FlowRoundingVariant xRndVar, FlowIndex xInd, float x, ref Arc a)
        {
            switch (xVar)
            {
                case FlowVariant.Default:
                // Default and any unlisted variant store the rounded value in a.Flow. All
                // integer-held fields are written through GetIntegerFlow with xRndVar.
                default: a.Flow = GetIntegerFlow(xRndVar, x); break;
                // Float is stored as given, with no rounding. The same is true for
                // AbsoluteRelaxed, DeviationRelaxed, RelativeRelaxed and Dividing below.
                case FlowVariant.Float: a.FloatFlow = x; break;
                case FlowVariant.Integer: a.IntegerFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Initial: a.xInit = GetIntegerFlow(xRndVar, x); break;
                // A negative i skips the write, so the call does nothing, as in the add and remove
                // methods.
                case FlowVariant.Optimal: if (xInd.i >= 0) a.xOpt[xInd.i] = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.AbsoluteExacted: a.xAbsEx = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.AbsoluteRelaxed: a.AbsoluteRelaxedFlow = x; break;
                case FlowVariant.DeviationExacted: a.xDevEx = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.DeviationRelaxed: a.DeviationRelaxedFlow = x; break;
                case FlowVariant.RelativeExacted: a.RelativeExactedFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.RelativeRelaxed: a.RelativeRelaxedFlow = x; break;
                case FlowVariant.Maximal: a.xMax = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.MaximalCost: a.xCMax = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.MinimalCost: a.xCMin = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.AverageCost: a.AverageCostFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.ZeroOneCost: a.ZeroOneCostFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Temporary: if (xInd.i >= 0) a.xTemp[xInd.i] = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.TemporaryMutating: if (xInd.i >= 0) a.TemporaryMutatingFlow[xInd.i] = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Unitary: if (xInd.i >= 0 && xInd.j >= 0) a.xUnit[xInd.i][xInd.j] = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Crossing: a.CrossingFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Mutating: a.MutatingFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Testing: a.xTest = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Augmenting: a.AugmentingFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.CostReducing: a.xCRed = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Perturbing: a.PerturbingFlow = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Composing: a.xComp = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Decomposing: if (xInd.j >= 0) a.DecomposingFlow[xInd.j] = GetIntegerFlow(xRndVar, x); break;
                case FlowVariant.Summing: a.xSum = GetIntegerFlow(xRndVar, x); break;
                // Dividing keeps the float x, with no rounding and no cap. Reading it back through
                // the integer GetFlow applies the rounding.
                case FlowVariant.Dividing: a.xDiv = x; break;
                case FlowVariant.Rounding: a.xRnd = GetIntegerFlow(xRndVar, x); break;
            }
        }

        #endregion
    }
