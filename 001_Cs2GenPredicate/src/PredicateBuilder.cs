using System;

namespace Cs2Gen.Predicate
{
    public class PredicateBuilder<T>
    {
        static IPredicate innerPredicate;
        
        /// <summary>
        /// Wraps an IPredicate as a Predicate&lt;T&gt;, for use with List&lt;T&gt;.FindAll and
        /// similar calls.
        /// </summary>
        public static Predicate<T> MakePredicate(IPredicate predicate)
        {
            innerPredicate = predicate;

            return new Predicate<T>(Predicate);
        }

        /// <summary>
        /// Reads innerPredicate each time it is invoked, not when the delegate was made.
        /// </summary>
        static bool Predicate(T item)
        { 
           return innerPredicate.PredicateMethod(item);
        }


       
    }
}
