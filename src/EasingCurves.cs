/// <summary>
/// Easing curves: a value that goes from start to start + change over a duration.
/// </summary>
public static class EasingCurves
{
    public enum Curve
    {
        QuadEaseInOut
    }

    /// <summary>
    /// The curve's value at time t of the duration. QuadEaseInOut speeds up quadratically over the
    /// first half and slows down the same way over the second.
    /// </summary>
    public static double Evaluate(Curve curve, double t, double start, double change, double duration)
    {
        t /= duration / 2;
        if (t < 1)
        {
            return change / 2 * t * t + start;
        }
        t--;
        return -change / 2 * (t * (t - 2) - 1) + start;
    }
}
