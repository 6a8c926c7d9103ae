/*
 * Tests one DateTime property of an object, read by name through PredicateUtils, against a single
 * value, a list, or an inclusive range. The constructor that is called decides which fields are
 * filled: the single-value one sets Value, the array one sets Values, and the range one sets Value
 * and Value2. PredicateMethod then switches on Condition and reads only the fields that condition
 * needs.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class DateTimePredicate : IPredicate
    {

        DateTime Value;
        DateTime Value2;

        string Property;
        DateTime[] Values;

        DateTimeCondition Condition;

        /// <summary>
        /// Condition is not checked here, so Values and Value2 keep their defaults.
        /// </summary>
        public DateTimePredicate(DateTimeCondition Condition, string Property, DateTime Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;

        }

        public DateTimePredicate(DateTimeCondition Condition, string Property, DateTime[] Values)
        {

            // Only In may be paired with an array; any other condition throws a plain Exception.
            if (Condition != DateTimeCondition.In)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Values = Values;


        }
        public DateTimePredicate(DateTimeCondition Condition, string Property, DateTime lowValue, DateTime highValue)
        {

            // Only Between may be given two bounds; any other condition throws.
            if (Condition != DateTimeCondition.Between)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Value = lowValue;
            this.Value2 = highValue;


        }
        #region IPredicate Members

        public bool PredicateMethod(object obj)
        {
            // The property must hold a DateTime or null, because unboxing a value of another type
            // throws. When it is null, the lifted comparisons and Equals calls below are all
            // false, so only NotEquals returns true.
            DateTime? objProperty = (DateTime?)PredicateUtils.GetValue(obj, this.Property);

            switch (Condition)
            {
                case DateTimeCondition.Between:
                    // Inclusive at both ends. With bounds 1 Jan 00:00 and 31 Jan 00:00, a value of
                    // 31 Jan 00:00 matches, but 31 Jan 12:00 does not.
                    if (objProperty >= Value && objProperty <= Value2)
                    {
                        return true;
                    }
                    return false;
                    
                case DateTimeCondition.Equals:
                    // DateTime equality compares ticks, so the Kind of either value plays no part.
                    if (objProperty.Equals(this.Value))
                    {
                        return true;
                    }
                    return false;
                    
                case DateTimeCondition.In:
                    // Returns on the first equal entry; an empty array gives false.
                    foreach (DateTime v in Values)
                    {
                        if (objProperty.Equals(v))
                        {
                            return true;
                        }
                    }
                    return false;
                   
                case DateTimeCondition.Inf:
                    // Strictly earlier: a value equal to Value gives false.
                    if (objProperty < Value)
                    {
                        return true;
                    }
                    return false;
                    
                case DateTimeCondition.NotEquals:
                    if (objProperty.Equals(Value) == false)
                    {
                        return true;
                    }
                    return false;
                    
                case DateTimeCondition.Sup:
                    // Strictly later: a value equal to Value gives false.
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
