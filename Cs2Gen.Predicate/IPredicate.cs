/*
 * Contract each condition class implements: take any object and answer true or false.
 */
using System;

namespace Cs2Gen.Predicate
{
    public interface IPredicate
    {
        bool PredicateMethod(object  obj);
    }
}
