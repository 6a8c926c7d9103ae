/*
 * Tests the text of an object's property, read by name, against Value using the rule Condition
 * selects. The property is turned into text with Convert.ToString, so non-string properties such
 * as numbers are compared through their default formatting. Value is a pattern for IsMatch and a
 * number in text for Length.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cs2Gen.Predicate
{
    public class stringPredicate : IPredicate
    {

        private string Value;
         
        private string Property;
      
        private stringCondition Condition;

        public stringPredicate(stringCondition Condition, string Property, string Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;


        }
         

   
        public bool PredicateMethod(object obj)
        {
            // Convert.ToString turns a null property value into an empty string, so the cases
            // below work on "" rather than null.
            string objProperty = Convert.ToString(PredicateUtils.GetValue(obj, this.Property));

            switch (Condition)
            {
                case stringCondition.Contains:
                    // Case-sensitive substring search.
                    if (objProperty.Contains(Value))
                    {
                        return true;
                    }
                    return false;
                    
                case stringCondition.EndWith:
                    // Case-insensitive by lowercasing both sides with the current culture.
                    if (objProperty.ToLower().EndsWith(Value.ToLower()))
                    {
                        return true;
                    }
                    return false;
                    
                case stringCondition.EndWithMatchCase:
                    if (objProperty.EndsWith(Value))
                    {
                        return true;
                    }
                    return false;
                 
                case stringCondition.Equals:
                    // Ordinal and case-sensitive: "abc" does not equal "ABC".
                    if (objProperty.Equals(Value))
                    {
                        return true;
                    }
                    return false;
            
                case stringCondition.Length:
                    // Value is parsed on every call, and the test is strictly longer: limit "3"
                    // accepts "abcd" but not "abc".
                    if (objProperty.Length > Convert.ToInt32(Value))
                    {
                        return true;
                    }
                    return false;
            
                case stringCondition.StartsWith:
                    if (objProperty.ToLower().StartsWith(Value.ToLower()))
                    {
                        return true;
                    }
                    return false;
                                 
                case stringCondition.StartsWithMatchCase:
                    if (objProperty.StartsWith(Value))
                    {
                        return true;
                    }
                    return false;
                   
                case stringCondition.IsMatch:
                   // The pattern is compiled on each call. It matches anywhere in the text unless
                   // it is anchored with ^ or $.
                   Regex regexp = new Regex(Value);
                    if (regexp.IsMatch(objProperty))
                    {
                        return true;
                    }
                    return false;
                   
                default:
                    return false;

            }


        }

    }
}
