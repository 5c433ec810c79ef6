/*
 * Reads boolean runtime flags stored as strings, either from a SetttingsGroup with a fallback
 * delegate or from a plain dictionary.
 */
using System;
using System.Collections.Generic;

namespace dalnefen.Toolkit14
{
    public static class SetttingsGroupExtensions
    {
        public static bool IsRuntimeFlagOn(this SetttingsGroup group,string flagName ,Func<bool> globalConfig)
        {
            // A flag set on the group wins over globalConfig; its text must parse as bool, so
            // "yes" throws FormatException.
            if (group != null && group.RuntimeFlags.IsNotEmptyItems() && group.RuntimeFlags.ContainsKey(flagName))
            {
                return bool.Parse(group.RuntimeFlags[flagName]);
            }

            if(globalConfig == null)
            {
                return false;
            }
            return globalConfig();
        }

        public static bool IsRuntimeFlagOn(this Dictionary<string,string> group, string flagName)
        {
            // A missing key gives false.
            return group.IsNotEmptyItems() && group.ContainsKey(flagName) && bool.Parse(group[flagName]);
        }
    }
}
