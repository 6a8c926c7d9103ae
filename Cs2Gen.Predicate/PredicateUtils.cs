/*
 * Reads a public property of an object by name through reflection; each leaf predicate gets its
 * compared value from here.
 */
using System;
using System.Reflection;
 

namespace Cs2Gen.Predicate
{
    public class PredicateUtils 
    {
 
        public static object GetValue(object obj, string Property)
        {

            
            // A name with no matching public property gives a null pi, so the next line throws. A
            // null obj throws here.
            PropertyInfo pi = obj.GetType().GetProperty(Property);
            return pi.GetValue(obj, null);
        }
    }
}
