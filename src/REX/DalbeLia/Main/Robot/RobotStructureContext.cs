/*
 * Holds bar number maps between Robot and LT numbering, plus per-prefix counters that produce
 * numbered label names.
 */
using System.Collections.Generic;

namespace REX.DalbeLia.Main.Robot
{
    class RobotStructureContext
    {
        public Dictionary<int, int> robotBar2LTBar = new Dictionary<int, int>();
        public Dictionary<int, int> LTBar2RobotBar = new Dictionary<int, int>();
        public Dictionary<int, int> LTSuperbar2RobotBar = new Dictionary<int, int>();
        public List<int> robotBarIsSuperbar = new List<int>();

        Dictionary<string, int> prefixesUsageCount = new Dictionary<string, int>();

        /// <summary>
        /// Appends the next counter value for this prefix, starting at 1. For example "A" gives
        /// "A1", then "A2", while "B" gives "B1".
        /// </summary>
        internal string GetNextRDimLabel(string prefix)
        {
            string label = prefix;
            if (prefixesUsageCount.ContainsKey(prefix))
            {
                label += ++prefixesUsageCount[prefix];
            }               
            else
            {
                prefixesUsageCount.Add(prefix, 0);
                label += ++prefixesUsageCount[prefix];
            }
                
            return label;
        }
    }
}
