// Stand-in for SharpDevelop 5's conditions (ICondition, Condition, ConditionFailedAction,
// IConditionEvaluator) in ICSharpCode.Core, written from the add-in parts' evaluators and menu items.
using System;
using System.Collections.Generic;

namespace ICSharpCode.Core
{
    public enum ConditionFailedAction
    {
        Nothing,
        Exclude,
        Disable
    }

    public interface ICondition
    {
        string Name { get; }
        ConditionFailedAction Action { get; set; }
        bool IsValid(object parameter);
    }

    public interface IConditionEvaluator
    {
        bool IsValid(object parameter, Condition condition);
    }

    /// <summary>
    /// A `Condition` element of a `.addin` file: its "name" picks the evaluator, its "action"
    /// (Exclude by default) says what a failed check does.
    /// </summary>
    public class Condition : ICondition
    {
        public Condition(string name, Properties properties)
        {
            Properties = properties ?? new Properties();
            Name = Properties["name"];
            ConditionFailedAction action;
            Action = Enum.TryParse(Properties["action"], true, out action) ? action : ConditionFailedAction.Exclude;
        }

        public string Name { get; private set; }
        public Properties Properties { get; private set; }
        public ConditionFailedAction Action { get; set; }

        public string this[string key] { get { return Properties[key]; } }

        public bool IsValid(object parameter)
        {
            IConditionEvaluator evaluator;
            if (!AddInTree.ConditionEvaluators.TryGetValue(Name, out evaluator))
                throw new CoreException("Condition evaluator " + Name + " not found!");
            return evaluator.IsValid(parameter, this);
        }

        /// <summary>
        /// The strongest action among the failed conditions: Exclude over Disable over Nothing.
        /// </summary>
        public static ConditionFailedAction GetFailedAction(IEnumerable<ICondition> conditionList, object parameter)
        {
            var action = ConditionFailedAction.Nothing;
            if (conditionList == null) return action;
            foreach (var condition in conditionList)
            {
                if (condition.IsValid(parameter)) continue;
                if (condition.Action == ConditionFailedAction.Exclude) return ConditionFailedAction.Exclude;
                if (condition.Action == ConditionFailedAction.Disable) action = ConditionFailedAction.Disable;
            }
            return action;
        }
    }

    /// <summary>"Compare": valid when the parsed "string" equals the parsed "equals".</summary>
    public class CompareConditionEvaluator : IConditionEvaluator
    {
        public bool IsValid(object parameter, Condition condition)
        {
            return string.Equals(StringParser.Parse(condition["string"]), StringParser.Parse(condition["equals"]),
                                 StringComparison.OrdinalIgnoreCase);
        }
    }
}
