/*
 * Holds the settings of one column filter: a list of allowed item strings, plus up to two
 * condition and value pairs joined by the RelationOr flag. Nothing here evaluates these settings;
 * the class only stores them.
 */
using System.Collections.Generic;

namespace Client
{
    public class FilterExpression
    {
        public enum Condition
        {
            None, Equal, NotEqual, Contain, NotContain, StartWith, EndWith
        }
        /// <summary>
        /// Starts as an empty list rather than null, and the setter can replace it with any list.
        /// </summary>
        private List<string> allowedItems = new List<string>();
        public List<string> AllowedItems
        {
            get { return allowedItems; }
            set { allowedItems = value; }
        }
        /// <summary>
        /// Defaults to None, the enum's first member, so a new expression starts with no condition
        /// set.
        /// </summary>
        private Condition condition1;
        public Condition Condition1
        {
            get { return condition1; }
            set { condition1 = value; }
        }
        private string value1 = "";
        public string Value1
        {
            get { return value1; }
            set { value1 = value; }
        }
        private Condition condition2;
        public Condition Condition2
        {
            get { return condition2; }
            set { condition2 = value; }
        }
        private string value2 = "";
        public string Value2
        {
            get { return value2; }
            set { value2 = value; }
        }
        private bool relationOr;
        public bool RelationOr
        {
            get { return relationOr; }
            set { relationOr = value; }
        }
        public FilterExpression()
        {
        }
    }
}
