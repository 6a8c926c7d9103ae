/*
 * Tests one double property, read by name through PredicateUtils, against a value, a list, or an
 * inclusive range chosen through the constructor overloads. The range constructor fills Value and
 * Value2, the array constructor fills Values, and the other fills Value. PredicateMethod switches
 * on Condition and uses only the matching fields.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class DoublePredicate : IPredicate
    {

        double Value;
        double Value2;

        string Property;
        double[] Values;

        DoubleCondition Condition;

        /// <summary>
        /// Condition is not checked; Values stays null and Value2 stays 0.
        /// </summary>
        public DoublePredicate(DoubleCondition Condition, string Property, double Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;

        }

        public DoublePredicate(DoubleCondition Condition, string Property, double[] Values)
        {

            // Only In may be paired with an array; anything else throws.
            if (Condition != DoubleCondition.In)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Values = Values;


        }
        public DoublePredicate(DoubleCondition Condition, string Property, double lowValue, double highValue)
        {

            // Only Between may be given two bounds; anything else throws.
            if (Condition != DoubleCondition.Between)
                throw new Exception();

            this.Condition = Condition;

            this.Property = Property;
            this.Value = lowValue;
            this.Value2 = highValue;


        }

        #region IPredicate Members

        public bool PredicateMethod(object obj)
        {
            // The property must box as double or be null; a float or decimal property makes the
            // cast throw. A null value fails every case except NotEquals.
            double? objProperty = (double?)PredicateUtils.GetValue(obj, this.Property);

            switch (Condition)
            {
                case DoubleCondition.Between:
                    // Inclusive at both ends: with 0.0 to 1.0, a value of 1.0 matches. A NaN
                    // property fails this test and Inf and Sup too, since every ordered comparison
                    // with NaN is false.
                    if (objProperty >= Value && objProperty <= Value2)
                    {
                        return true;
                    }
                    return false;
                    
                case DoubleCondition.Equals:
                    // Equals, unlike ==, treats NaN as equal to NaN, so a NaN Value matches a NaN
                    // property here.
                    if (objProperty.Equals(this.Value))
                    {
                        return true;
                    }
                    return false;
                    
                case DoubleCondition.In:
                    // Uses the same Equals rule per element and stops at the first match; an empty
                    // array gives false.
                    foreach (double v in Values)
                    {
                        if (objProperty.Equals(v))
                        {
                            return true;
                        }
                    }
                    return false;

                case DoubleCondition.Inf:
                    // Strictly less than Value.
                    if (objProperty < Value)
                    {
                        return true;
                    }
                    return false;
                   
                case DoubleCondition.NotEquals:
                    if (objProperty.Equals(Value) == false)
                    {
                        return true;
                    }
                    return false;
                    
                case DoubleCondition.Sup:
                    // Strictly greater than Value.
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
