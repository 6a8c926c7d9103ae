/*
 * Tests whether a bool property, read by name, is true or false. Unlike the other predicates, it
 * exposes Condition and Property as settable properties and has a parameterless constructor, so it
 * can be filled in after creation.
 */
using System;

namespace Cs2Gen.Predicate
{
    public   class boolPredicate : IPredicate
    {
        boolCondition _Condition;
 
       

        public boolCondition Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        string _Property;

        public string  Property
        {
            get { return _Property; }
            set { _Property = value; }
        }

        /// <summary>
        /// Leaves Condition at isTrue and Property null, so Property must be set before
        /// PredicateMethod runs.
        /// </summary>
        public boolPredicate() { }

        public boolPredicate(boolCondition Condition,string Property)
        {
            this.Condition = Condition;

            this.Property = Property;
        }

        #region IPredicate Members

        public bool PredicateMethod(object obj)
        {
           
            bool result = false;
            // The property must be a bool or null. With null, both lifted comparisons below are
            // false, so the result stays false for either condition.
            bool? o = (bool?)PredicateUtils.GetValue(obj, Property);


            switch (Condition)
            {
                case boolCondition.isTrue:
                    if (o==true )
                        result = true;
                    break;

                case boolCondition.isFalse:
                    if (o==false)
                        result = true;
                    break;

            }

            return result;
          

        }

        #endregion
    }
}
