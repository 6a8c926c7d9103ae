/*
 * Checks that PredicateExpression conditions, built from a property name and a value, become
 * working System.Predicate<T> delegates through PredicateBuilder<T>.MakePredicate, for use with
 * List Find and FindAll. Items supplies three fixed items whose counts are 1, 5 and 10 and whose
 * names mix case, and Names returns the names of the items a condition keeps.
 */
using System.Collections.Generic;
using Cs2Gen.Predicate;
using EntLibRepositoryGen.Data;
using Xunit;

namespace EntLibRepositoryGen.Tests
{
    public class PredicateTests
    {
        class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        static List<Item> Items()
        {
            // "beta" is lowercase while the other names are capitalised, which lets the case-rule
            // tests tell the matching modes apart.
            return new List<Item> { new Item { Name = "Alpha", Count = 1 }, new Item { Name = "beta", Count = 5 }, new Item { Name = "Gamma", Count = 10 } };
        }

        static List<string> Names(IPredicate predicate)
        {
            return Items().FindAll(PredicateBuilder<Item>.MakePredicate(predicate)).ConvertAll(i => i.Name);
        }

        [Fact]
        public void FindsAProcedureParameterByNameAsFEditCommandDoes()
        {
            SqlProcedure procedure = new SqlProcedure("GetCustomer", "dbo");
            procedure.InputParameters.Add(new SqlProcedureParameter("CustomerId", "int", System.Data.ParameterDirection.Input, 4));
            procedure.InputParameters.Add(new SqlProcedureParameter("Name", "varchar", System.Data.ParameterDirection.Input, 50));

            // Looks up a parameter by name in the same way FEditCommand does. The match is the
            // Name parameter, whose size is 50.
            SqlProcedureParameter found = procedure.InputParameters.Find(PredicateBuilder<SqlProcedureParameter>.MakePredicate(PredicateExpression.Eq("ParameterName", "Name")));

            Assert.Equal(50, found.ParameterSize);
        }

        [Fact]
        public void APredicateKeepsItsConditionWhenAnotherIsMade()
        {
            System.Predicate<Item> big = PredicateBuilder<Item>.MakePredicate(PredicateExpression.Sup("Count", 3));
            // A second predicate with the opposite condition is built for the same type. The first
            // delegate must still select Count > 3, which is beta and Gamma, not Alpha.
            PredicateBuilder<Item>.MakePredicate(PredicateExpression.Inf("Count", 3));

            Assert.Equal(new[] { "beta", "Gamma" }, Items().FindAll(big).ConvertAll(i => i.Name));
        }

        [Fact]
        public void BetweenIsInclusiveWhileInfAndSupAreStrict()
        {
            // Between 1 and 5 keeps both ends, Alpha with 1 and beta with 5, while Inf 5 and Sup 5
            // drop the item whose count is exactly 5.
            Assert.Equal(new[] { "Alpha", "beta" }, Names(PredicateExpression.Between("Count", 1, 5)));
            Assert.Equal(new[] { "Alpha" }, Names(PredicateExpression.Inf("Count", 5)));
            Assert.Equal(new[] { "Gamma" }, Names(PredicateExpression.Sup("Count", 5)));
        }

        [Fact]
        public void StringConditionsFollowTheirCaseRules()
        {
            // Eq compares with case, so "alpha" matches nothing. StartsWith and EndWith ignore
            // case, while their MatchCase forms do not. Contains also keeps case, so "ALP" finds
            // nothing.
            Assert.Empty(Names(PredicateExpression.Eq("Name", "alpha")));
            Assert.Equal(new[] { "beta" }, Names(PredicateExpression.StartsWith("Name", "BE")));
            Assert.Empty(Names(PredicateExpression.StartsWithMatchCase("Name", "BE")));
            Assert.Equal(new[] { "beta" }, Names(PredicateExpression.EndWith("Name", "TA")));
            Assert.Empty(Names(PredicateExpression.EndWithMatchCase("Name", "TA")));
            Assert.Empty(Names(PredicateExpression.Contains("Name", "ALP")));
        }

        [Fact]
        public void AndNeedsBothSidesAndOrEither()
        {
            IPredicate big = PredicateExpression.Sup("Count", 3);
            IPredicate startsWithA = PredicateExpression.StartsWith("Name", "a");

            // Count > 3 keeps beta and Gamma, and a name starting with "a" in any case keeps only
            // Alpha. And therefore keeps none of the items, while Or keeps all three.
            Assert.Empty(Names(PredicateExpression.And(big, startsWithA)));
            Assert.Equal(new[] { "Alpha", "beta", "Gamma" }, Names(PredicateExpression.Or(big, startsWithA)));
        }
    }
}
