/// <summary>
/// "...{0}...".F(args) is string.Format("...{0}...", args).
/// </summary>
public static class StringExtensions
{
    public static string F(this string format, params object[] args)
    {
        return string.Format(format, args);
    }
}
