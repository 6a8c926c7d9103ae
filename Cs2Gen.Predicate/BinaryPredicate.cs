/*
 * Joins two IPredicate instances with And or Or, so conditions nest into a tree such as And(a,
 * Or(b, c)). Each evaluation walks both branches against the same object.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class BinaryPredicate : IPredicate
    {
        private IPredicate LeftPredicate;
        private IPredicate RightPredicate;
        private PredicateOperand PredicateOperand;

        public BinaryPredicate(IPredicate leftPredicate, PredicateOperand predicateOperand, IPredicate rightPredicate)
        {
            LeftPredicate = leftPredicate;
            PredicateOperand = predicateOperand;
            RightPredicate = rightPredicate;

        }
     
        public bool PredicateMethod(object obj)
        {
            // Stays false when the operand is neither And nor Or, such as an out-of-range enum
            // value cast into PredicateOperand.
            bool  result = false;
 
            // ET
            if (PredicateOperand == PredicateOperand.And)
            {
                // && short-circuits: when the left side is false, the right predicate is never
                // run, so its property is never read.
                if (LeftPredicate.PredicateMethod(obj)  && RightPredicate.PredicateMethod(obj))
                {
                    result = true;
                }
    
            }

            // OU
            if (PredicateOperand == PredicateOperand.Or)
            {
                // || short-circuits the other way: a true left side skips the right predicate.
                if (LeftPredicate.PredicateMethod(obj) || RightPredicate.PredicateMethod(obj))
                {
                    result = true;
                }
    
            }

            return result;
       
 
        } //PredicatMethod


        
    }
}
