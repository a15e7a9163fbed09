// Stand-in for the program's hidden string table. It decodes nothing: GetString gives back the
// id's decimal text, and the licence and feature flags answer false unless a test switches one on.
using System.Collections.Generic;
using System.Globalization;

namespace ResourceLookup
{
    public static class StringTable
    {
        private static readonly HashSet<int> switchedOn = new HashSet<int>();

        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static bool Ee(int id)
        {
            return switchedOn.Contains(id);
        }

        public static bool IsAvailable(int id)
        {
            return switchedOn.Contains(id);
        }

        public static bool IsEnabled(int id)
        {
            return switchedOn.Contains(id);
        }

        /// <summary>For tests only: switches one flag on or off.</summary>
        public static void SetFlag(int id, bool value)
        {
            if (value) switchedOn.Add(id); else switchedOn.Remove(id);
        }
    }
}
