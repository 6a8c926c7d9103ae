/*
 * Adapts an IPredicate tree to the framework's Predicate<T> delegate, so it can be passed to
 * methods such as List<T>.FindAll or Array.FindAll.
 */
using System;

namespace Cs2Gen.Predicate
{
    public class PredicateBuilder<T>
    {
        IPredicate innerPredicate;
        
        /// <summary>
        /// Each call creates a fresh builder to hold the predicate. The returned delegate is bound
        /// to that instance and keeps it alive.
        /// </summary>
        public static Predicate<T> MakePredicate(IPredicate predicate)
        {
            PredicateBuilder<T> builder = new PredicateBuilder<T>();
            builder.innerPredicate = predicate;

            return new Predicate<T>(builder.Predicate);
        }

        /// <summary>
        /// Evaluates the predicate this builder was made with.
        /// </summary>
        bool Predicate(T item)
        { 
           return innerPredicate.PredicateMethod(item);
        }


       
    }
}
