/*
 * Tests one decimal property of an object, read by name through PredicateUtils, against a single
 * value, a list, or an inclusive range. Which constructor is used decides whether Value, Values,
 * or Value and Value2 are set. PredicateMethod switches on Condition and reads only the fields
 * that condition uses.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class DecimalPredicate : IPredicate
    {
        decimal Value;
        decimal Value2;

        string Property;
        decimal[] Values;

        DecimalCondition Condition;

        /// <summary>
        /// Condition is not checked here; Values stays null and Value2 stays 0.
        /// </summary>
        public DecimalPredicate(DecimalCondition Condition, string Property, decimal Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;

        }

        public DecimalPredicate(DecimalCondition Condition, string Property, decimal[] Values)
        {

            // Only In may be paired with an array; anything else throws.
            if (Condition != DecimalCondition.In)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Values = Values;


        }
        public DecimalPredicate(DecimalCondition Condition, string Property, decimal lowValue, decimal highValue)
        {

            // Only Between may be given two bounds; anything else throws.
            if (Condition != DecimalCondition.Between)
                throw new Exception();

            this.Condition = Condition;

            this.Property = Property;
            this.Value = lowValue;
            this.Value2 = highValue;


        }
        #region IPredicate Members

        public bool PredicateMethod(object obj)
        {
            // The property must be a decimal or null; a boxed int or double makes this unboxing
            // cast throw. A null value makes every case false except NotEquals.
            decimal? objProperty = (decimal?)PredicateUtils.GetValue(obj, this.Property);

            switch (Condition)
            {
                case DecimalCondition.Between:
                    // Inclusive range: with bounds 10 and 20, a value of 20 matches and 20.01 does
                    // not. A low bound above the high bound matches nothing.
                    if (objProperty >= Value && objProperty <= Value2)
                    {
                        return true;
                    }
                    return false;
                    
                case DecimalCondition.Equals:
                    // decimal equality compares numeric value, not scale, so 2.50m equals 2.5m.
                    if (objProperty.Equals(this.Value))
                    {
                        return true;
                    }
                    return false;
                    
                case DecimalCondition.In:
                    // Returns at the first equal element; an empty array gives false.
                    foreach (decimal v in Values)
                    {
                        if (objProperty.Equals(v))
                        {
                            return true;
                        }
                    }
                    return false;
                    
                case DecimalCondition.Inf:
                    // Strict: a property equal to Value gives false.
                    if (objProperty < Value)
                    {
                        return true;
                    }
                    return false;
                   
                case DecimalCondition.NotEquals:
                    if (objProperty.Equals(Value) == false)
                    {
                        return true;
                    }
                    return false;
                    
                case DecimalCondition.Sup:
                    // Strict: with Value 100, a property of 100 gives false and 100.01 gives true.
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
