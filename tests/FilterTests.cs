using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using App.Interop;
using Xunit;

namespace Tests
{
    public class FilterTests
    {
        private static readonly Dictionary<object, object> Record = new Dictionary<object, object>
        {
            { "Size", "10" }, { "Name", "Report.txt" }, { "Flag", "True" }, { "Missing", null }, { "Text", "abc" }
        };

        private static object Map(object key)
        {
            return Record[key];
        }

        [Theory]
        [InlineData(NumericFilter.ComparisonOperator.Equal, 10, true)]
        [InlineData(NumericFilter.ComparisonOperator.NotEqual, 10, false)]
        [InlineData(NumericFilter.ComparisonOperator.GreaterThan, 9, true)]
        [InlineData(NumericFilter.ComparisonOperator.GreaterThanOrEqual, 11, false)]
        [InlineData(NumericFilter.ComparisonOperator.LessThan, 10, false)]
        [InlineData(NumericFilter.ComparisonOperator.LessThanOrEqual, 10, true)]
        public void NumericFilterComparesTheMappedValueAsANumber(NumericFilter.ComparisonOperator comparison, long value, bool expected)
        {
            var filter = new NumericFilter { MappingKey = "Size", Comparison = comparison, ComparisonValue = value };

            Assert.Equal(expected, filter.Matches(Map));
        }

        [Fact]
        public void NumericFilterTakesNullAsZeroAndRejectsText()
        {
            var filter = new NumericFilter { MappingKey = "Missing", ComparisonValue = 0 };

            Assert.True(filter.Matches(Map));
            filter.MappingKey = "Text";
            Assert.Throws<FormatException>(() => filter.Matches(Map));
        }

        [Theory]
        [InlineData(StringFilter.StringOperation.Contains, "port", true)]
        [InlineData(StringFilter.StringOperation.StartsWith, "report", false)]
        [InlineData(StringFilter.StringOperation.EndsWith, ".txt", true)]
        public void StringFilterAppliesItsOperationCaseSensitively(StringFilter.StringOperation operation, string value, bool expected)
        {
            var filter = new StringFilter { MappingKey = "Name", Operation = operation, Value = value };

            Assert.Equal(expected, filter.Matches(Map));
        }

        [Fact]
        public void TextFiltersSeeNullAsEmptyText()
        {
            Assert.True(new StringFilter { MappingKey = "Missing", Value = "" }.Matches(Map));
            Assert.True(new RegexFilter { MappingKey = "Missing", Regex = new Regex("^$") }.Matches(Map));
            Assert.False(new RegexFilter { MappingKey = "Name", Regex = new Regex("^$") }.Matches(Map));
        }

        [Fact]
        public void BooleanFilterConvertsAndTreatsAFailedConversionAsNoMatch()
        {
            Assert.True(new BooleanFilter { MappingKey = "Flag" }.Matches(Map));
            Assert.False(new BooleanFilter { MappingKey = "Missing" }.Matches(Map));
            Assert.False(new BooleanFilter { MappingKey = "Text" }.Matches(Map));
        }

        [Fact]
        public void NullAndDelegateFiltersSeeTheRawMappedValue()
        {
            Assert.True(new NullFilter { MappingKey = "Missing" }.Matches(Map));
            Assert.False(new NullFilter { MappingKey = "Text" }.Matches(Map));
            Assert.True(new DelegateFilter { MappingKey = "Size", Predicate = value => "10".Equals(value) }.Matches(Map));
        }

        [Fact]
        public void NegatedExpressionInvertsItsOperand()
        {
            var negated = new NegatedExpression { Operand = new NullFilter { MappingKey = "Missing" } };

            Assert.False(negated.Matches(Map));
        }

        [Fact]
        public void UnsetPartsFailWithTheirOwnMessage()
        {
            Assert.Equal("FilterDelegate can't be null",
                Assert.Throws<NullReferenceException>(() => new DelegateFilter { MappingKey = "Text" }.Matches(Map)).Message);
            Assert.Equal("RegExpToMatch can't be null",
                Assert.Throws<NullReferenceException>(() => new RegexFilter { MappingKey = "Text" }.Matches(Map)).Message);
            Assert.Equal("ExpressionToInvert can't be null",
                Assert.Throws<NullReferenceException>(() => new NegatedExpression().Matches(Map)).Message);
        }

        [Fact]
        public void ConstantValueIgnoresItsInput()
        {
            ValueTransform constant = new ConstantValue { Value = 42 };

            Assert.Equal(42, constant.Transform("input"));
        }
    }
}
