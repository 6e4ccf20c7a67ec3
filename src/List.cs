/// <summary>
/// Empty internal generic class with two type parameters and no members.
/// </summary>
internal class List<T1, T2>
{
}
