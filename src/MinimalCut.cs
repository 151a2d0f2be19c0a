/// <summary>
/// Minimal cut of a network. Network creates one and App reads its algorithm from App.config;
/// nothing asks it for a cut yet.
/// </summary>
public class MinimalCut
{
    public enum Algorithm { Labelling }

    private Network G;

    public MinimalCut(Network G) { this.G = G; }
}
