/*
 * Defines the network's vertex type and the output side of Network: a tab-separated result log, a
 * debug log, writers to file and console, and printing of flow matrices. A vertex carries its
 * index, source and sink flags, a label whose dist orders vertices in sorted sets, and arrays of
 * neighbours and arcs. The static AreNetworkFlowsFeasible entry point reads each path in
 * App.Paths, builds a Network, computes flows for every solution variant, and ANDs the feasibility
 * results together. The log and debugBuilder StringBuilders are filled by the AppendToString
 * overloads and emptied only by WriteToFile and AppendToFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

public partial class Network : ICloneable<Network>, ICloneable
{
    /// <summary>
    /// A vertex has three different orderings. CompareTo and HashSetEqualityComparer look only at
    /// Index, while SortedSetComparer orders by Label.dist first.
    /// </summary>
    public class Vertex : ICloneable<Vertex>, ICloneable, IComparable<Vertex>
    {
        public int Index;
        public int IndexL1, IndexL2;
        public bool src, sink;
        public int Predecessor, PredecessorIn, p_out, Balance;
        public VertexLabel Label; public bool IsLabeled, IsUpdated, rem, del;
        public Vertex[] AdjacentVertices;
        public Arc[] a_out, InArcs;
        public ResidualNetwork.ResidualArc[] a_x_out, ResidualInArcs;

        // Copy
        public Vertex(Vertex v)
        {
            // The array fields copy references, so the copy and the original share their adjacency
            // and arc arrays. Replacing an array on one of them leaves the other unchanged, but
            // writing into an element is seen by both.
            this.Index = v.Index;
            this.IndexL1 = v.IndexL1; this.IndexL2 = v.IndexL2;
            this.src = v.src; this.sink = v.sink;
            this.Predecessor = v.Predecessor; this.PredecessorIn = v.PredecessorIn; this.p_out = v.p_out;
            this.Balance = v.Balance;
            this.Label = v.Label; this.IsLabeled = v.IsLabeled; this.IsUpdated = v.IsUpdated; this.rem = v.rem; this.del = v.del;
            this.AdjacentVertices = v.AdjacentVertices;
            this.a_out = v.a_out; this.InArcs = v.InArcs;
            this.a_x_out = v.a_x_out; this.ResidualInArcs = v.ResidualInArcs;
        }
        /// <summary>
        /// Source and sink come from position alone: with cardV = 5, vertex 0 is the source and
        /// vertex 4 is the sink. Label.dist and temp start at int.MaxValue so that any real
        /// distance compares lower. The arrays start empty rather than null, so loops over them
        /// work before any arcs are added.
        /// </summary>
        public Vertex(int i, int cardV)
        {
            this.Index = i;
            this.IndexL1 = -1; this.IndexL2 = -1;
            this.src = (i == 0); this.sink = (i == cardV - 1);
            this.Predecessor = 0; this.PredecessorIn = 0; this.p_out = 0;
            this.Balance = 0;
            this.Label = new VertexLabel() { iden = null, back = false, pred = -1, sign = '\0', dist = int.MaxValue, temp = int.MaxValue }; this.IsLabeled = false; this.IsUpdated = false; this.rem = false; this.del = false;
            this.AdjacentVertices = new Vertex[0];
            this.a_out = new Arc[0]; this.InArcs = new Arc[0];
            this.a_x_out = new ResidualNetwork.ResidualArc[0]; this.ResidualInArcs = new ResidualNetwork.ResidualArc[0];
        }

        // ICloneable
        object ICloneable.Clone() => this.MemberwiseClone();
        /// <summary>
        /// This uses the copy constructor, so it is shallow in the same way as the non-generic
        /// MemberwiseClone.
        /// </summary>
        public Vertex Clone() => new Vertex(this);

        // IComparable
        public int CompareTo(Vertex v) => this.Index.CompareTo(v.Index);

        // IEqualityComparer
        internal class HashSetEqualityComparer : IEqualityComparer<Vertex>
        {
            /// <summary>
            /// Equality ignores labels and flags, so two Vertex objects with the same Index count
            /// as one element in a HashSet.
            /// </summary>
            public bool Equals(Vertex v, Vertex w) => v.Index == w.Index;
            public int GetHashCode(Vertex v) => v.Index.GetHashCode();
        }
        internal class SortedSetComparer : IComparer<Vertex>
        {
            public int Compare(Vertex v, Vertex w)
            {
                // The same Index counts as the same element whatever its dist. Other vertices are
                // ordered by ascending dist, with ties broken by Index. For example, (dist 3,
                // index 7) and (dist 3, index 2) put index 2 first, so distinct vertices never
                // compare equal and both stay in a SortedSet.
                if (v.Index == w.Index) return 0;
                else if (v.Label.dist != w.Label.dist) return v.Label.dist.CompareTo(w.Label.dist);
                else return v.Index.CompareTo(w.Index);
            }
        }
    }
    /// <summary>
    /// Used by WriteToConsole for flow variants that are not indexed by row or by the pair (row,
    /// F).
    /// </summary>
    private static Network.FlowIndex defaultFlowIndex = new Network.FlowIndex() { i = -1, j = -1 };
    private static HeuristicVariant hVarMut = HeuristicVariant.LS1;       // - Heuristic   HeuristicVariant

        /// <summary>
        /// Writes one result row and adds the header only when the log is empty. A null solution is
        /// logged as "0", and the time is written in five forms. A "!" before the method marks a
        /// false result.
        /// </summary>
        public void AppendToString(object y, TimeSpan t)
        {
            if (this.log.Length == 0) this.log.AppendLine("Identity" + "\t" + "Solution" + "\t" + "Time" + "\t" + "Hours" + "\t" + "Minutes" + "\t" + "Seconds" + "\t" + "Milliseconds" + "\t" + "Method");
            this.log.Append(identity.ToString() + "\t");
            this.log.Append((y?.ToString() ?? "0") + "\t");
            // Time
            this.log.Append(t.ToString() + "\t");
            this.log.Append(t.TotalHours.ToString() + "\t");
            this.log.Append(t.TotalMinutes.ToString() + "\t");
            this.log.Append(t.TotalSeconds.ToString() + "\t");
            this.log.Append(t.TotalMilliseconds.ToString() + "\t");
            // Method
            if (!result) this.log.Append("!");
                         // The parameters are written with a trailing ", ", which the Replace then
                         // removes: {"a","b"} gives "Method(a, b, )" and then "Method(a, b)". The
                         // Replace runs over the whole builder, not just this row.
                         this.log.Append(method.ToString() + "(");
            for (int i = 0; i < parameters.Length; i++)
                         this.log.Append(parameters[i] + ", ");
                         this.log.AppendLine(")"); this.log.Replace(", )", ")");
            // Additional information
            if (App.ApToString)
            {
                // The extra values are added only when App.ApToString is set, and only the value
                // that matches the current method.
                if (method == Network.MethodName.SetFlow)
                    this.log.AppendLine("   FlowVal   = " + this.x.ToString() + ";");
                if (method == Network.MethodName.SetMaximalFlow)
                    this.log.AppendLine("MaxFlowVal   = " + this.xMax.ToString() + ";");
                if (method == Network.MethodName.SetMinimalCut)
                    this.log.AppendLine("MinCutCVal   = " + this.uMin.ToString() + ";");
                if (this.FlowMatrix != null)
                {
                    // Prints the cardV×cardV matrix one row per line. The first row opens with
                    // "Flow = [[", each later row ends with "],", and the last row ends with
                    // "]];".
                    for (int i = 0; i < this.cardV; i++)
                    {
                        this.log.Append(i == 0 ? "Flow         = [[" : "\t\t\t\t[");
                        for (int j = 0; j < this.cardV; j++)
                            this.log.Append(this.FlowMatrix[i][j].ToString().PadLeft(this.cellWidth) + (j == this.cardV - 1 ? "" : ", "));
                        this.log.Append(i == this.cardV - 1 ? "]];" : "],");
                        this.log.Append("\r\n");
                    }
                }
            }
        }
        /// <summary>
        /// Builds one debug line: identity, current date and time, the stopwatch's elapsed time,
        /// then "Method(params).Submethod(subparams)". The trailing comma is removed the same way
        /// as in the result log.
        /// </summary>
        public void AppendToString(string submethod, params string[] subparameters)
        {
            if (this.debugBuilder.Length == 0) this.debugBuilder.AppendLine("Identity" + "\t" + "Date       Time" + "\t\t" + "Elapsed time" + "\t\t" + "Method.Submethod");
            this.debugBuilder.Append(identity.ToString() + "\t\t\t");
            // Time
            this.debugBuilder.Append(DateTime.Now.ToString() + "\t");
            this.debugBuilder.Append(this.stopwatch.Elapsed.ToString() + "\t");
            // Method
                         this.debugBuilder.Append(method.ToString() + "(");
            for (int i = 0; i < parameters.Length; i++)
                         this.debugBuilder.Append(parameters[i] + ", ");
                         this.debugBuilder.Append(").");this.debugBuilder.Replace(", )", ")");
                         this.debugBuilder.Append(submethod + "(");
            for (int i = 0; i < subparameters.Length; i++)
                         this.debugBuilder.Append(subparameters[i] + ", ");
                         this.debugBuilder.AppendLine(")"); this.debugBuilder.Replace(", )", ")");
        }
        /// <summary>
        /// Appends to the debug file and then clears the builder, so debug lines build up across
        /// runs. The data file's extension is replaced, whatever it is, so the data stay as they are.
        /// </summary>
        public void AppendToFile() { System.IO.File.AppendAllText(System.IO.Path.ChangeExtension(path, ".log.debug"), this.debugBuilder.ToString()); this.debugBuilder.Clear(); }
        /// <summary>
        /// Unlike AppendToFile, this overwrites the file, so only the current log remains:
        /// "net.txt" becomes "net.log". It then clears the log.
        /// </summary>
        public void WriteToFile  () { System.IO.File.WriteAllText (System.IO.Path.ChangeExtension(path, ".log"      ), this.log.ToString()); this.log.Clear(); }

        /// <summary>
        /// Prints the log without clearing it, so a later WriteToFile still has the same text.
        /// </summary>
        public void WriteToConsole() => Console.WriteLine(this.log.ToString());
        /// <summary>
        /// Temporary flows are shown once per row of cardX; unitary flows are shown for each pair
        /// of cardX and F. All other variants use the default index (-1, -1).
        /// </summary>
        public void WriteToConsole(FlowVariant xVar, FlowRoundingVariant? xRndVar) { if ((xVar == FlowVariant.Temporary) || (xVar == FlowVariant.TemporaryMutating)) { for (int i = 0; i < this.cardX; i++) {       FlowIndex xInd = new FlowIndex() { i = i, j = -1 }; WriteToConsole(xVar, xRndVar, xInd); } } else
            if ( xVar == FlowVariant.Unitary)                                          { for (int i = 0; i < this.cardX; i++) { for (int j = 0; j < this.F; j++) { FlowIndex xInd = new FlowIndex() { i = i, j = j }; WriteToConsole(xVar, xRndVar, xInd); } } } else {                   this.WriteToConsole(xVar, xRndVar, Network.defaultFlowIndex); } }
        /// <summary>
        /// Same dispatch as the overload above, but for the single row x. Variants other than
        /// Temporary, TemporaryMutating and Unitary ignore x and use the default index.
        /// </summary>
        public void WriteToConsole(FlowVariant xVar, FlowRoundingVariant? xRndVar, int x) { if ((xVar == FlowVariant.Temporary) || (xVar == FlowVariant.TemporaryMutating)) {       FlowIndex xInd = new FlowIndex() { i = x, j = -1 }; WriteToConsole(xVar, xRndVar, xInd); } else
            if ( xVar == FlowVariant.Unitary)                                          { for (int j = 0; j < this.F; j++) { FlowIndex xInd = new FlowIndex() { i = x, j = j }; WriteToConsole(xVar, xRndVar, xInd); } } else {                   this.WriteToConsole(xVar, xRndVar, Network.defaultFlowIndex); } }
        /// <summary>
        /// Exactly one matrix is requested: floats when xRndVar is null, rounded integers
        /// otherwise. If GetFlowMatrix returns null, only the index line is printed.
        /// </summary>
        public void WriteToConsole(FlowVariant xVar, FlowRoundingVariant? xRndVar, FlowIndex xInd)
        {
            Console.WriteLine("FlowInd  = [" + xInd.i.ToString() + ", " + xInd.j.ToString() + "];");

            // Display floating-point flows
            float[][] X = xRndVar == null ? this.GetFlowMatrix(xVar, xInd) : null;
            // Display rounded flows
            int[][]   x = xRndVar != null ? this.GetFlowMatrix(xVar, (FlowRoundingVariant)xRndVar, xInd) : null;

            if (X != null || x != null)
            {
                for (int i = 0; i < this.cardV; i++)
                {
                    // The first row starts with the variant name. Later rows are indented with a
                    // tab and spaces instead.
                    Console.Write(i == 0 ? "" + GetFlowVariant(xVar) + " = [[" : "\t    [");
                    for (int j = 0; j < this.cardV; j++)
                    {
                        // Formatted as "F2" in the invariant culture, so the output does not
                        // depend on the culture. The extra 3 in the width leaves room for the
                        // decimal part.
                        if (X != null) Console.Write((X[i][j]).ToString("F2", System.Globalization.CultureInfo.InvariantCulture).PadLeft(this.cellWidth + 3));
                        else if (x != null) Console.Write(x[i][j].ToString().PadLeft(this.cellWidth));
                        Console.Write(j == this.cardV - 1 ? "" : ", ");
                    }
                    Console.Write(i == this.cardV - 1 ? "]];" : "],");
                    Console.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// TotalResult starts true only if there is at least one path, so an empty App.Paths gives
        /// false. The non-short-circuit &amp;= still checks and writes every path after one fails.
        /// </summary>
        public static void AreNetworkFlowsFeasible()
        {
            Network.TotalResult = App.Paths.Length > 0;
            foreach (string path in App.Paths) Network.TotalResult &= AreNetworkFlowsFeasible(path);
        }
        public static bool AreNetworkFlowsFeasible(string path)
        {
            // Identity starts at 0 and goes down by one for each of XCMax, XCMin, XCAvg and XC0_1
            // that is set, so with all four set it starts at -4.
            Network.Path = path; Network.Identity = 0;
            if (App.XCMax != null) Network.Identity--;
            if (App.XCMin != null) Network.Identity--;
            if (App.XCAvg != null) Network.Identity--;
            if (App.XC0_1 != null) Network.Identity--;
            Network.Method = MethodName.GetCPLEXNetworkFlow; Network.Parameters = new string[] { }; Network.Result = true;

            CPLEXNetwork NetCPLEX = new CPLEXNetwork(path);
            // Read is a static flag checked after construction. If reading failed, the method
            // returns false and writes no log for this path.
            if (CPLEXNetwork.Read)
            {
                Network G = new Network(NetCPLEX);

                // Compute Network's flows
                G.GetCPLEXNetworkFlow(SolutionVariant.AbsoluteExacted, G.yAbsEx, G.tAbsEx);
                G.GetCPLEXNetworkFlow(SolutionVariant.DeviationExacted, G.yDevEx, G.tDevEx);
                G.GetCPLEXNetworkFlow(SolutionVariant.RelativeExacted, G.relativeExactedSolution, G.relativeExactTime);
                G.GetCPLEXNetworkFlow(SolutionVariant.AbsoluteRelaxed, G.absoluteRelaxedSolution, G.tAbsRx);
                G.GetCPLEXNetworkFlow(SolutionVariant.DeviationRelaxed, G.deviationRelaxedSolution, G.deviationRelaxedTime);
                G.GetCPLEXNetworkFlow(SolutionVariant.RelativeRelaxed, G.relativeRelaxedSolution, G.relativeRelaxedTime);
                // The CPLEX calls above do not count toward feasibility. From here on, each result
                // is ANDed in with a non-short-circuit &=, so every later flow is still computed
                // after one returns false.
                bool feasible = true;

                // Compute Network's optimal flows
                feasible &= G.GetNetworkFlow(SolutionVariant.AbsoluteOptimal, G.GetOptimalFlowMinimalRobustCost(SolutionVariant.AbsoluteOptimal), TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.DeviationOptimal, G.GetOptimalFlowMinimalRobustCost(SolutionVariant.DeviationOptimal), TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.RelativeOptimal, G.GetOptimalFlowMinimalRobustCost(SolutionVariant.RelativeOptimal), TimeSpan.Zero);

                // Compute Network's exact robust flows
                feasible &= G.GetNetworkFlow(SolutionVariant.AbsoluteMaximalCost, G.yAbsCMax, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.DeviationMaximalCost, G.yDevCMax, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.RelativeMaximalCost, G.yRelCMax, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.AbsoluteMinimalCost, G.yAbsCMin, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.DeviationMinimalCost, G.yDevCMin, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.RelativeMinimalCost, G.yRelCMin, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.AbsoluteAverageCost, G.yAbsCAvg, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.DeviationAverageCost, G.yDevCAvg, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.RelativeAverageCost, G.relativeAverageCostSolution, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.AbsoluteZeroOneCost, G.yAbsC0_1, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.DeviationZeroOneCost, G.yDevC0_1, TimeSpan.Zero);
                feasible &= G.GetNetworkFlow(SolutionVariant.RelativeZeroOneCost, G.relativeZeroOneCostSolution, TimeSpan.Zero);

                // Compute Network's robust minimal cost flow
                feasible &= new RobustMinimalCostFlow(G).GetRobustMinimalCostFlow(NetCPLEX.FlowVal == NetCPLEX.FlowValMax);
                
                // The network is written whether or not it is feasible. App.WrToFile and
                // App.WrToConsole decide where it goes.
                WriteNetwork(G);
                return feasible;
            }
            return false;
        }
        public static void WriteNetwork(Network G)
        {
            if (App.WrToFile   ) G.WriteToFile   ();
            if (App.WrToConsole) G.WriteToConsole();
        }

        // IClonable
         object System.ICloneable.Clone() => this.MemberwiseClone();
        /// <summary>
        /// This is a shallow copy: reference fields such as the log builders and arrays are shared
        /// with the original, so appending to the clone's log also changes the original's.
        /// </summary>
        public Network Clone()            => (Network)this.MemberwiseClone();
}
