/*
 * Loads the program's tuning settings from appSettings into static fields, exposes them as
 * read-only properties and opens the main form. It also holds small shared helpers for random
 * permutations, array removal, enum parsing and random integers. The properties only return what
 * ReadConfiguration stored, so they hold defaults until it has run. All random helpers draw from
 * one Random instance, so they share one sequence. GetSubsetSize combines the optional
 * SubpopulationCardinality setting with that generator to choose a size, and the ArrayRandomize
 * overloads turn sizes into shuffled index arrays.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Function type whose last three arguments are passed by ref, so the callee can hand back three
/// extra results besides TResult.
/// </summary>
internal delegate TResult ThreeRefFunction<T1, T2, T3, T4, T5, T6, T7, TResult>(T1 p0, T2 p1, T3 p2, T4 p3, ref T5 p4, ref T6 p5, ref T7 p6);

/// <summary>
/// Same idea with twelve arguments, the last five of them passed by ref.
/// </summary>
internal delegate TResult FiveRefFunction<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, TResult>(T1 p0, T2 p1, T3 p2, T4 p3, T5 p4, T6 p5, T7 p6, ref T8 p7, ref T9 p8, ref T10 p9, ref T11 p10, ref T12 p11);

public class App
{
    /// <summary>
    /// One generator shared by ArrayRandomize, GetSubsetSize and GetRandValue, so successive calls
    /// continue a single sequence.
    /// </summary>
    private static Random random = new Random();

    private static decimal ver;
    private static string[] paths;

    private static bool debug;

    private static int nCard;
    private static int pCard;
    /// <summary>
    /// Null when SubpopulationCardinality is empty or absent; GetSubsetSize then picks a random
    /// size instead.
    /// </summary>
    private static int? spCard;

    private static int? lsIter;
    private static int? evoIter;
    private static int? mutProb;

    private static int? yRep;
    private static float? ySim;
    private static int? yVar;

    private static int? xCMax;
    private static int? xCMin;
    private static int? xCAvg;
    private static int? xC0_1;

    private static MaximalFlow.Algorithm maxFlowAlg;
    private static MinimalCut.Algorithm minCutAlg;
    private static MinimalCostFlow.Algorithm minCostFlowAlg;
    private static RobustMinimalCostFlow.Algorithm robMinCostFlowAlg;
    private static ShortestPath.Algorithm shPathAlg;
    private static NegativeCycle.Algorithm negCycleAlg;
    private static SimpleCycle.Algorithm simCycleAlg;

    private static RobustMinimalCostFlow.LocalSearchType lsType;

    private static bool xCroOperTypeComp;
    private static bool xMutOperTypeInit;
    private static bool xVer;

    private static Network.FlowComposingVariant xCompVar;
    private static Network.FlowRoundingVariant xRndVar;

    private static CPLEXNetwork.ProblemVariant pVar;

    private static bool apToString;
    private static bool wrToFile;
    private static bool wrToConsole;

    internal static Form1 f1;

    private static string pB1BackColor;
    private static string pB1ForeColor;
    private static int pB1Maximum;

    private static void Main(string[] args)
    {
        // Settings are loaded first so the properties already hold configured values when the form
        // is created.
        ReadConfiguration();

        f1 = new Form1();
        
        // ShowDialog blocks until the form closes, and Main returns right after, ending the
        // program.
        f1.ShowDialog();
    }

    public static decimal Ver => ver;

    public static string[] Paths => paths;

    public static bool Debug => debug;

    public static int NCard => nCard;

    public static int PCard => pCard;

    public static int? SPCard => spCard;

    public static int? LSIter => lsIter;

    public static int? EvoIter => evoIter;

    public static int? MutProb => mutProb;

    public static int? YRep => yRep;

    public static float? YSim => ySim;

    public static int? YVar => yVar;

    public static int? XCMax => xCMax;

    public static int? XCMin => xCMin;

    public static int? XCAvg => xCAvg;

    public static int? XC0_1 => xC0_1;

    public static MaximalFlow.Algorithm MaxFlowAlg => maxFlowAlg;

    public static MinimalCut.Algorithm MinCutAlg => minCutAlg;

    public static MinimalCostFlow.Algorithm MinCostFlowAlg => minCostFlowAlg;

    public static RobustMinimalCostFlow.Algorithm RobMinCostFlowAlg => robMinCostFlowAlg;

    public static ShortestPath.Algorithm ShPathAlg => shPathAlg;
    public static NegativeCycle.Algorithm NegCycleAlg => negCycleAlg;
    public static SimpleCycle.Algorithm SimCycleAlg => simCycleAlg;

    public static RobustMinimalCostFlow.LocalSearchType LSType => lsType;

    /// <summary>
    /// The only setting with a setter; ReadConfiguration never assigns it, so it stays false until
    /// set.
    /// </summary>
    public static bool XCroOperTypeComp { get => xCroOperTypeComp; set => xCroOperTypeComp = value; }

    public static bool XMutOperTypeInit => xMutOperTypeInit;

    public static bool XVer => xVer;

    public static Network.FlowComposingVariant XCompVar => xCompVar;

    public static Network.FlowRoundingVariant XRndVar => xRndVar;

    public static CPLEXNetwork.ProblemVariant PVar => pVar;

    public static bool ApToString => apToString;

    public static bool WrToFile => wrToFile;

    public static bool WrToConsole => wrToConsole;

    public static Form1 MainForm => f1;

    public static string PB1BackColor => pB1BackColor;

    public static string PB1ForeColor => pB1ForeColor;

    public static int PB1Maximum => pB1Maximum;

    /// <summary>
    /// Builds a random permutation of 0..setSize-1 by sorting the indices on random keys; returns
    /// true exactly when the array is non-empty. For example, setSize 4 might give {2,0,3,1}.
    /// </summary>
    public static bool ArrayRandomize(out int[] array, int setSize)
    {
        // Sizes below one give an empty array and false rather than an exception, so the out
        // parameter is always assigned.
        if (setSize < 1)
            return (array = new int[0]).Length != 0;

        return (array = Enumerable.Range(0, setSize).OrderBy(index => random.Next()).ToArray()).Length != 0;
    }

    /// <summary>
    /// Keeps the first subsetSize items of such a shuffle, so the indices are distinct; setSize 5
    /// with subsetSize 2 might give {3,0}.
    /// </summary>
    public static bool ArrayRandomize(out int[] array, int setSize, int subsetSize)
    {
        // Empty array and false when either size is below one or the subset would be larger than
        // the set.
        if (setSize < 1 || 
            subsetSize < 1 || 
            setSize < subsetSize)
            return (array = new int[0]).Length != 0;

        return (array = Enumerable.Range(0, setSize).OrderBy(index => random.Next()).Take(subsetSize).ToArray()).Length != 0;
    }

    /// <summary>
    /// Arrays cannot shrink in place, so the items go through a List and the caller's reference is
    /// replaced by a new array; returns how many items matched.
    /// </summary>
    public static int ArrayRemoveAll<T>(ref T[] array, Predicate<T> match)
    {
        var list = new List<T>(array); int removeCount = list.RemoveAll(match); array = list.ToArray();

        return removeCount;
    }

    /// <summary>
    /// Same copy-and-replace approach; List.RemoveRange throws when index and count leave the
    /// bounds, and the caller's array then stays as it was because the assignment is never reached.
    /// </summary>
    public static void ArrayRemoveRange<T>(ref T[] array, int index, int count)
    {
        var list = new List<T>(array); list.RemoveRange(index, count); array = list.ToArray();
    }

    /// <summary>
    /// Chooses a subset size. With SubpopulationCardinality set, a value below 1 becomes 1 and a
    /// value above setSize becomes setSize: spCard 10 with setSize 4 gives 4.
    /// </summary>
    public static int GetSubsetSize(int setSize)
    {
        int _subsetSize = 0;

        if (spCard.HasValue)
        {
            if (spCard.Value < 1) _subsetSize = 1;
            else if (spCard.Value > setSize) _subsetSize = setSize;
            else _subsetSize = spCard.Value;
        }
        else
        {
            // Without the setting, sizes below 1 give 1 and sizes 1 or 2 give themselves; larger
            // sets draw from random.Next(2, setSize), whose upper bound is exclusive, so setSize 5
            // yields 2, 3 or 4 and never the whole set.
            if (setSize < 1) _subsetSize = 1;
            else if (setSize <= 2) _subsetSize = setSize;
            else _subsetSize = random.Next(2, setSize); 
        }

        return _subsetSize;
    }

    /// <summary>
    /// Converts a number without checking that it names a defined member. The runtime check rejects
    /// types such as int, which the constraint alone would admit.
    /// </summary>
    public static TEnum GetEnumValue<TEnum>(int intValue) where TEnum : struct, IConvertible
    {
        var enumType = typeof(TEnum); if (!enumType.IsEnum) throw new Exception("Current Type does not represent an enumeration!");

        return (TEnum)Enum.ToObject(enumType, intValue);
    }

    /// <summary>
    /// Case-sensitive parse; a null, empty or unknown name returns the enum's zero value instead of
    /// throwing.
    /// </summary>
    public static TEnum GetEnumValue<TEnum>(string strValue) where TEnum : struct, IConvertible
    {
        var enumType = typeof(TEnum); if (!enumType.IsEnum) throw new Exception("Current Type does not represent an enumeration!");

        return Enum.TryParse(strValue, false, out TEnum enumValue) ? enumValue : default;
    }

    /// <summary>
    /// Lower bound inclusive, upper bound exclusive, as with Random.Next.
    /// </summary>
    public static int GetRandValue(int minValue, int maxValue)
    {
        return random.Next(minValue, maxValue);
    }

    /// <summary>
    /// Draws from minValue..maxValue-2 and moves draws at or above exValue up by one to skip it.
    /// With min 0, max 5 and ex 2, range is 4, the draw is 0..3, and the results are 0, 1, 3 or 4.
    /// </summary>
    public static int GetRandValue(int minValue, int maxValue, int exValue)
    {
        // When at most one value lies in [minValue, maxValue), the method returns 0 whatever
        // minValue is.
        int range = maxValue - minValue - 1; if (range <= 0) return 0;

        int randValue = minValue + random.Next(range);

        if (randValue < exValue) return randValue; else { randValue++; return randValue; }
    }

    /// <summary>
    /// Reads every appSettings key into the static fields. For a missing key, Convert gives 0 or
    /// false rather than throwing. Nullable settings treat a missing or empty value as unset, and
    /// enum settings fall back to their zero member through GetEnumValue.
    /// </summary>
    internal static void ReadConfiguration()
    {
        string value = ConfigurationManager.AppSettings["Version"];
        // Parsed with the current culture's number format.
        ver = Convert.ToDecimal(value);

        // Splits on CRLF, tab, space or semicolon and drops empty entries, so "a; b" gives two
        // paths. Unlike the other keys, Paths must be present, because Split is called on the
        // value directly.
        value = ConfigurationManager.AppSettings["Paths"]; paths = value.Split(new string[] { "\r\n", "\t", " ", ";" }, StringSplitOptions.RemoveEmptyEntries);

        value = ConfigurationManager.AppSettings["Debug"];
        debug = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["NeighborhoodCardinality"];
        nCard = Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["PopulationCardinality"];
        pCard = Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["SubpopulationCardinality"];
        spCard = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["LocalSearchIterations"];
        lsIter = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["EvolutionIterations"];
        evoIter = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["MutationProbability"];
        mutProb = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["SolutionRepetitions"];
        yRep = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["SolutionSimilarity"];
        // Float parse, also using the current culture's decimal separator.
        ySim = string.IsNullOrEmpty(value) ? null : Convert.ToSingle(value);

        value = ConfigurationManager.AppSettings["SolutionVariability"];
        yVar = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["MaximalCostFlow"];
        xCMax = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["MinimalCostFlow"];
        xCMin = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["AverageCostFlow"];
        xCAvg = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["ZeroOneCostFlow"];
        xC0_1 = string.IsNullOrEmpty(value) ? null : Convert.ToInt32(value);

        value = ConfigurationManager.AppSettings["MaximalFlowAlgorithm"];
        maxFlowAlg = GetEnumValue<MaximalFlow.Algorithm>(value);

        value = ConfigurationManager.AppSettings["MinimalCutAlgorithm"];
        minCutAlg = GetEnumValue<MinimalCut.Algorithm>(value);

        value = ConfigurationManager.AppSettings["MinimalCostFlowAlgorithm"];
        minCostFlowAlg = GetEnumValue<MinimalCostFlow.Algorithm>(value);

        value = ConfigurationManager.AppSettings["RobustMinimalCostFlowAlgorithm"];
        robMinCostFlowAlg = GetEnumValue<RobustMinimalCostFlow.Algorithm>(value);

        value = ConfigurationManager.AppSettings["ShortestPathAlgorithm"];
        shPathAlg = GetEnumValue<ShortestPath.Algorithm>(value);

        value = ConfigurationManager.AppSettings["NegativeCycleAlgorithm"];
        negCycleAlg = GetEnumValue<NegativeCycle.Algorithm>(value);

        value = ConfigurationManager.AppSettings["SimpleCycleAlgorithm"];
        simCycleAlg = GetEnumValue<SimpleCycle.Algorithm>(value);

        value = ConfigurationManager.AppSettings["LocalSearchType"];
        lsType = GetEnumValue<RobustMinimalCostFlow.LocalSearchType>(value);

        value = ConfigurationManager.AppSettings["FlowMutatingOperationTypeInitialization"];
        xMutOperTypeInit = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["FlowVerifying"];
        xVer = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["FlowComposingVariant"];
        xCompVar = GetEnumValue<Network.FlowComposingVariant>(value);

        value = ConfigurationManager.AppSettings["FlowRoundingVariant"];
        xRndVar = GetEnumValue<Network.FlowRoundingVariant>(value);

        value = ConfigurationManager.AppSettings["ProblemVariant"];
        pVar = GetEnumValue<CPLEXNetwork.ProblemVariant>(value);

        value = ConfigurationManager.AppSettings["AppendToString"];
        apToString = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["WriteToFile"];
        wrToFile = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["WriteToConsole"];
        wrToConsole = Convert.ToBoolean(value);

        value = ConfigurationManager.AppSettings["ProgressBar1BackColor"];
        // Colors are kept as the raw configured strings; no conversion happens here.
        pB1BackColor = value;

        value = ConfigurationManager.AppSettings["ProgressBar1ForeColor"];
        pB1ForeColor = value;

        value = ConfigurationManager.AppSettings["ProgressBar1Maximum"];
        pB1Maximum = Convert.ToInt32(value);
    }
}
