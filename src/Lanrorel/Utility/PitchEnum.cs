namespace Lanrorel.Utility
{
    /// <summary>
    /// The twelve notes of an octave, in German names (h is B); empty is no note.
    /// </summary>
    public enum PitchEnum
    {
        empty,
        c,
        cis,
        d,
        dis,
        e,
        f,
        fis,
        g,
        gis,
        a,
        ais,
        h
    }
}
