/*
 * Tests one int property, read by name through PredicateUtils, against a value, a list, or an
 * inclusive range chosen through the constructor overloads. The range constructor fills Value and
 * Value2, the array constructor fills Values, and the other fills Value. PredicateMethod switches
 * on Condition and reads only what that condition needs.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class intPredicate : IPredicate
    {

        int Value;
        int Value2;
         
        string Property;
        int[] Values;

        intCondition Condition;


        /// <summary>
        /// Condition is not checked; Values stays null and Value2 stays 0.
        /// </summary>
        public intPredicate(intCondition Condition, string Property, int Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;

        }

        public intPredicate(intCondition Condition, string Property, int[] Values)
        {

            // Only In may be paired with an array; anything else throws.
            if (Condition != intCondition.In)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Values = Values;


        }
        public intPredicate(intCondition Condition, string Property,int lowValue, int highValue)
        {

            // Only Between may be given two bounds; anything else throws.
            if (Condition != intCondition.Between)
                throw new Exception();

            this.Condition = Condition;

            this.Property = Property;
            this.Value = lowValue;
            this.Value2 = highValue;


        }

        #region IPredicate Members

        public bool PredicateMethod(object obj)
        {
            // The property must box as int or be null; a long, short or decimal property makes the
            // unboxing cast throw. A null value fails every case except NotEquals.
            int? objProperty = (int?)PredicateUtils.GetValue(obj, this.Property);

            switch (Condition)
            {
                case intCondition.Between:
                    // Inclusive: with bounds 1 and 5, both 1 and 5 match. With bounds 5 and 1,
                    // nothing matches.
                    if (objProperty >= Value && objProperty <= Value2)
                    {
                        return true;
                    }
                    return false;
                    
                case intCondition.Equals:
                    if (objProperty.Equals(this.Value))
                    {
                        return true;
                    }
                    return false;
                    
                case intCondition.In:
                    // Stops at the first element equal to the property; an empty array gives
                    // false.
                    foreach (int v in Values)
                    {
                        if (objProperty.Equals(v))
                        {
                            return true;
                        }
                    }
                    return false;

                case intCondition.Inf:
                    // Strict: with Value 5, a property of 5 gives false and 4 gives true.
                    if (objProperty < Value)
                    {
                        return true;
                    }
                    return false;
                   
                case intCondition.NotEquals:
                    if (objProperty.Equals(Value) == false)
                    {
                        return true;
                    }
                    return false;
                    
                case intCondition.Sup:
                    // Strict: with Value 5, a property of 5 gives false and 6 gives true.
                    if (objProperty > Value)
                    {
                        return true;
                    }
                    return false;
                    
                default:
                    return false;

            }

            #endregion
        }
    }
}
