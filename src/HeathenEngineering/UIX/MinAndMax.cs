namespace HeathenEngineering.UIX
{
    /// <summary>
    /// Which of a rect's width and height is taken: the smaller or the larger.
    /// </summary>
    public enum MinAndMax
    {
        Minimum,
        Maximum
    }
}
