using System;

namespace Cs2Gen.Predicate
{
    /// <summary>
    /// Tests a float property. The property must be declared float or float?, because unboxing to
    /// float? fails for any other type, double included.
    /// </summary>
    public class SinglePredicate : IPredicate
    {
        float  Value;
        float  Value2;

        string Property;
        float[] Values;

        SingleCondition Condition;

        /// <summary>
        /// Between and In need the other constructors. This one leaves Value2 at 0 and Values null.
        /// </summary>
        public SinglePredicate(SingleCondition Condition, string Property, float Value)
        {
            this.Condition = Condition;

            this.Property = Property;
            this.Value = Value;

        }

        public SinglePredicate(SingleCondition Condition, string Property, float[] Values)
        {

            // Rejects every condition but In, so Values is filled whenever In reads it.
            if (Condition != SingleCondition.In)
                throw new Exception();

            this.Condition = Condition;
            this.Property = Property;
            this.Values = Values;


        }
        public SinglePredicate(SingleCondition Condition, string Property, float lowValue, float highValue)
        {

            // Rejects every condition but Between, so both bounds are set together.
            if (Condition != SingleCondition.Between)
                throw new Exception();

            this.Condition = Condition;

            this.Property = Property;
            this.Value = lowValue;
            this.Value2 = highValue;


        }



        #region IPredicate Members



        public bool PredicateMethod(object obj)
        {
            // A null property makes Between, Inf and Sup false, because lifted comparisons with
            // null are false. It makes NotEquals true, because Equals on an empty nullable matches
            // only null.
            float? objProperty = (float?)PredicateUtils.GetValue(obj, this.Property);
            
            switch (Condition)
            {
                case SingleCondition.Between:
                    // Both bounds are inclusive: Between(1f, 2f) matches 1 and 2. A low bound
                    // above the high bound matches nothing.
                    if (objProperty >= Value && objProperty <= Value2)
                    {
                        return true;
                    }
                    return false;
                    
                case SingleCondition.Equals:
                    if (objProperty.Equals(this.Value))
                    {
                        return true;
                    }
                    return false;
                    
                case SingleCondition.In:
                    // An empty array matches nothing. Duplicates are harmless.
                    foreach (float  v in Values)
                    {
                        if (objProperty.Equals(v))
                        {
                            return true;
                        }
                    }
                    return false;
                   
                case SingleCondition.Inf:
                    if (objProperty < Value )
                    {
                        return true;
                    }
                    return false;
                    
                case SingleCondition.NotEquals:
                    if (objProperty.Equals(Value)==false)
                    {
                        return true;
                    }
                    return false;
                    
                case SingleCondition.Sup:
                    if (objProperty > Value )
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
