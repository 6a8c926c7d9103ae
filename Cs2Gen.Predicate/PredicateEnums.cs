/*
 * Enumerations that select the comparison each predicate class performs. The numeric and DateTime
 * condition sets share the same members.
 */
using System;

namespace Cs2Gen.Predicate
{
    /// <summary>
    /// Used by BinaryPredicate to combine two predicates.
    /// </summary>
    public  enum PredicateOperand
    {
        And,
        Or
    }

    public enum stringCondition
    { 
        Contains,
        EndWith,
        EndWithMatchCase,
        Equals,
        /// <summary>
        /// As stringPredicate implements it, Length means the text is longer than the given number.
        /// </summary>
        Length,
        StartsWith,
        StartsWithMatchCase,
        IsMatch
    }

    public enum intCondition
    { 
        Between,
        Equals,
        In,
        /// <summary>
        /// Inf and Sup are implemented as strict less-than and greater-than.
        /// </summary>
        Inf,
        NotEquals,
        Sup
    }

    public enum DoubleCondition
    { 
        Between,
        Equals,
        In,
        Inf,
        NotEquals,
        Sup
    }

    public enum SingleCondition
    { 
        Between,
        Equals,
        In,
        Inf,
        NotEquals,
        Sup
    }

    public enum DecimalCondition
    { 
        Between,
        Equals,
        In,
        Inf,
        NotEquals,
        Sup
    }

    public enum DateTimeCondition
    {
        Between,
        Equals,
        In,
        Inf,
        NotEquals,
        Sup
    }

    /// <summary>
    /// A boolPredicate made with its parameterless constructor starts at isTrue, the first member.
    /// </summary>
    public enum boolCondition
    {
        isTrue,
        isFalse   
    }

}
