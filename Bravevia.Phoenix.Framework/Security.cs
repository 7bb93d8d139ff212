using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The security rule in force for the running program. RT is the registration-time rule: the
    /// registration has run out, and modules that watch the rule (CNCPortHost) are told so.
    /// </summary>
    public enum SecurityRules
    {
        None,
        RT,
    }

    public class SecurityRulesEventArgs : EventArgs
    {
        public SecurityRulesEventArgs(SecurityRules oldValue, SecurityRules newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public SecurityRules OldValue { get; private set; }

        public SecurityRules NewValue { get; private set; }
    }

    /// <summary>
    /// Holds the synchronised security rule; setting another rule raises SyncSecurityRuleChanged
    /// with SecurityRulesEventArgs.
    /// </summary>
    public static class Security
    {
        private static SecurityRules syncSecurityRule = SecurityRules.None;

        public static event EventHandler SyncSecurityRuleChanged;

        public static SecurityRules SyncSecurityRule
        {
            get { return syncSecurityRule; }
            set
            {
                if (value == syncSecurityRule) return;
                var e = new SecurityRulesEventArgs(syncSecurityRule, value);
                syncSecurityRule = value;
                SyncSecurityRuleChanged?.Invoke(null, e);
            }
        }
    }
}
