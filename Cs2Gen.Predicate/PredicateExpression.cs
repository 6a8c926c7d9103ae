/*
 * Static factory that hides the predicate constructors behind short names, grouped by property
 * type, plus And and Or to join the results into a tree. Overloads share names such as Eq, In,
 * Between and Not, and C# picks among them only by the type of the value argument. The literal you
 * write therefore decides which predicate class, and which unboxing cast, runs at evaluation time.
 * Property names are not checked here; they are looked up only when a predicate is evaluated.
 */
using System;
using System.Linq;

namespace Cs2Gen.Predicate
{
    public class PredicateExpression
    {

        #region String Predicate

        /// <summary>
        /// Case-sensitive substring test on the property's text.
        /// </summary>
        public static stringPredicate Contains(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.Contains, propertyName, value);
        }

        /// <summary>
        /// Case-insensitive suffix test: both sides are lowercased before comparing.
        /// </summary>
        public static stringPredicate EndWith(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.EndWith, propertyName, value);
        }

        /// <summary>
        /// Same suffix test but case-sensitive: "Report.PDF" ends with ".pdf" under EndWith, but
        /// not here.
        /// </summary>
        public static stringPredicate EndWithMatchCase(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.EndWithMatchCase, propertyName, value);
        }

        /// <summary>
        /// Picked when the value is a string; the comparison is case-sensitive.
        /// </summary>
        public static stringPredicate Eq(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.Equals, propertyName, value);
        }

        /// <summary>
        /// The value is a number written as text and parsed at each evaluation. Length("Name", "3")
        /// matches "abcd" (4 &gt; 3) but not "abc". Non-numeric text throws only when the predicate
        /// runs.
        /// </summary>
        public static stringPredicate Length(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.Length, propertyName, value);
        }

        /// <summary>
        /// Case-insensitive prefix test; StartsWithMatchCase below is the case-sensitive form.
        /// </summary>
        public static stringPredicate StartsWith(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.StartsWith, propertyName, value);
        }

        public static stringPredicate StartsWithMatchCase(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.StartsWithMatchCase, propertyName, value);
        }

        /// <summary>
        /// The value is a regular expression pattern. It is compiled at every evaluation, so an
        /// invalid pattern throws then, not here.
        /// </summary>
        public static stringPredicate IsMatch(string propertyName, string value)
        {
            return new stringPredicate(stringCondition.IsMatch, propertyName, value);
        }

        #endregion


        #region int  Predicate

        /// <summary>
        /// Plain integer literals choose this group. Between("Qty", 1, 5) builds an intPredicate
        /// even when Qty is decimal, and evaluation then fails on the int cast. Use 1m, 1.0 or 1f
        /// to reach the other types. Both bounds are inclusive.
        /// </summary>
        public static intPredicate Between(string propertyName, int lowValue, int highValue)
        {
            return new intPredicate(intCondition.Between, propertyName, lowValue,highValue);
        }

        public static intPredicate Eq(string propertyName, int value)
        {
            return new intPredicate(intCondition.Equals, propertyName,value);
        }

        /// <summary>
        /// Matches when the property equals any element; an empty array matches nothing.
        /// </summary>
        public static intPredicate In(string propertyName, int[] values)
        {
            return new intPredicate(intCondition.In, propertyName,values);
        }
        
        public static intPredicate Inf(string propertyName, int value)
        {
            return new intPredicate(intCondition.Inf, propertyName,value);
        }
         
        /// <summary>
        /// Not means not equal; a null property value also counts as not equal and matches.
        /// </summary>
        public static intPredicate Not(string propertyName, int value)
        {
            return new intPredicate(intCondition.NotEquals, propertyName,value);
        }

        /// <summary>
        /// Strict: Sup("Qty", 5) rejects 5 and accepts 6.
        /// </summary>
        public static intPredicate Sup(string propertyName, int value)
        {
            return new intPredicate(intCondition.Sup, propertyName,value);
        }
      
        #endregion

        #region double  Predicate

        /// <summary>
        /// Needs double arguments such as 0.0; a float or decimal property will not unbox as
        /// double.
        /// </summary>
        public static DoublePredicate Between(string propertyName, double lowValue, double highValue)
        {
            return new DoublePredicate(DoubleCondition.Between, propertyName, lowValue, highValue);
        }

        public static DoublePredicate Eq(string propertyName, double value)
        {
            return new DoublePredicate(DoubleCondition.Equals, propertyName, value);
        }

        public static DoublePredicate Sup(string propertyName, double value)
        {
            return new DoublePredicate(DoubleCondition.Sup, propertyName, value);
        }

        public static DoublePredicate Not(string propertyName, double value)
        {
            return new DoublePredicate(DoubleCondition.NotEquals, propertyName, value);
        }

        /// <summary>
        /// The array's element type selects the overload: new[] { 1.5, 2.5 } is double[] and lands
        /// here.
        /// </summary>
        public static DoublePredicate In(string propertyName, double[] values)
        {
            return new DoublePredicate(DoubleCondition.In, propertyName, values);
        }

        public static DoublePredicate Inf(string propertyName, double value)
        {
            return new DoublePredicate(DoubleCondition.Inf, propertyName, value);
        }

      
        #endregion

        #region Single  Predicate

        /// <summary>
        /// float arguments need the f suffix, as in Between("Ratio", 0f, 1f). Without it, the
        /// literals pick the int or double overloads.
        /// </summary>
        public static SinglePredicate Between(string propertyName, float lowValue, float highValue)
        {
            return new SinglePredicate(SingleCondition.Between, propertyName, lowValue, highValue);
        }

        public static SinglePredicate Eq(string propertyName, float value)
        {
            return new SinglePredicate(SingleCondition.Equals, propertyName, value);
        }

        public static SinglePredicate Sup(string propertyName, float value)
        {
            return new SinglePredicate(SingleCondition.Sup, propertyName, value);
        }

        public static SinglePredicate Not(string propertyName, float value)
        {
            return new SinglePredicate(SingleCondition.NotEquals, propertyName, value);
        }

        public static SinglePredicate In(string propertyName, float[] values)
        {
            return new SinglePredicate(SingleCondition.In, propertyName, values);
        }

        public static SinglePredicate Inf(string propertyName, float value)
        {
            return new SinglePredicate(SingleCondition.Inf, propertyName, value);
        }


        #endregion

        #region Decimal  Predicate

        /// <summary>
        /// decimal arguments need the m suffix, as in Eq("Price", 9.99m). Without it, 9.99 would
        /// pick the double overload.
        /// </summary>
        public static DecimalPredicate Between(string propertyName, decimal lowValue, decimal highValue)
        {
            return new DecimalPredicate(DecimalCondition.Between, propertyName, lowValue, highValue);
        }

        public static DecimalPredicate Eq(string propertyName, decimal value)
        {
            return new DecimalPredicate(DecimalCondition.Equals, propertyName, value);
        }

        public static DecimalPredicate Sup(string propertyName, decimal value)
        {
            return new DecimalPredicate(DecimalCondition.Sup, propertyName, value);
        }

        public static DecimalPredicate Not(string propertyName, decimal value)
        {
            return new DecimalPredicate(DecimalCondition.NotEquals, propertyName, value);
        }

        public static DecimalPredicate In(string propertyName, decimal[] values)
        {
            return new DecimalPredicate(DecimalCondition.In, propertyName, values);
        }

        public static DecimalPredicate Inf(string propertyName, decimal value)
        {
            return new DecimalPredicate(DecimalCondition.Inf, propertyName, value);
        }

     
        #endregion

        #region DateTime  Predicate

        /// <summary>
        /// Picked by DateTime arguments; the range includes both ends.
        /// </summary>
        public static DateTimePredicate Between(string propertyName, DateTime lowValue, DateTime highValue)
        {
            return new DateTimePredicate(DateTimeCondition.Between, propertyName, lowValue, highValue);
        }

        public static DateTimePredicate Eq(string propertyName, DateTime value)
        {
            return new DateTimePredicate(DateTimeCondition.Equals, propertyName, value);
        }

        public static DateTimePredicate Sup(string propertyName, DateTime value)
        {
            return new DateTimePredicate(DateTimeCondition.Sup, propertyName, value);
        }

        public static DateTimePredicate Not(string propertyName, DateTime value)
        {
            return new DateTimePredicate(DateTimeCondition.NotEquals, propertyName, value);
        }

        public static DateTimePredicate In(string propertyName, DateTime[] values)
        {
            return new DateTimePredicate(DateTimeCondition.In, propertyName, values);
        }

        public static DateTimePredicate Inf(string propertyName, DateTime value)
        {
            return new DateTimePredicate(DateTimeCondition.Inf, propertyName, value);
        }

        #endregion


        #region bool Predicate

        /// <summary>
        /// A null property value matches neither IsFalse nor IsTrue.
        /// </summary>
        public static boolPredicate IsFalse(string propertyName)
        {
            return new boolPredicate(boolCondition.isFalse, propertyName);
        }

        public static boolPredicate IsTrue(string propertyName)
        {
            return new boolPredicate(boolCondition.isTrue, propertyName);
        }

        #endregion


        /// <summary>
        /// Or and And accept any IPredicate, so they nest over the factories above and over each
        /// other: And(IsTrue("Active"), Or(Eq("Code", "A"), Eq("Code", "B"))).
        /// </summary>
        public static BinaryPredicate Or(IPredicate leftPredicate, IPredicate rightPredicate)
        {

            return new BinaryPredicate(leftPredicate, PredicateOperand.Or, rightPredicate);

        }
         
        /// <summary>
        /// The left side runs first; the right runs only when the left is true.
        /// </summary>
        public static BinaryPredicate And(IPredicate leftPredicate, IPredicate rightPredicate)
        {
            return new BinaryPredicate(leftPredicate, PredicateOperand.And, rightPredicate);
        }

 

    }
}
