namespace App.Support
{
    /// <summary>
    /// Pass-through helpers the code calls where it localises text or hands an object away.
    /// </summary>
    internal static class StubHelpers
    {
        public static string Echo(string text)
        {
            return text;
        }

        public static void Discard(object value)
        {
        }
    }
}
