using System;
using App.Layout;
using GarbeNo.Common.Util;
using Xunit;

namespace Tests
{
    public class UnitConverterTests
    {
        [Fact]
        public void ParseReadsTheUnitSuffixAndConvertsToPoints()
        {
            Unit unit;
            Assert.Equal(72d, UnitConverter.ParseWithUnit("1 in", Unit.Point, out unit), 6);
            Assert.Equal(Unit.Inch, unit);
            Assert.Equal(28.3464566, UnitConverter.Parse("10 mm", Unit.Point), 6);
            Assert.Equal(0.5, UnitConverter.Parse("50 %", Unit.Point), 6);
            Assert.Equal(2.8346457, UnitConverter.Parse("1000 µm", Unit.Point), 6);
        }

        [Fact]
        public void ParseRefusesAValueWithoutAUnit()
        {
            Assert.Throws<FormatException>(() => UnitConverter.Parse("12", Unit.Millimeter));
            Assert.Equal(0d, UnitConverter.Parse("", Unit.Millimeter));
        }

        [Fact]
        public void PointsRoundTripThroughEachLengthUnit()
        {
            foreach (Unit unit in new[] { Unit.Meter, Unit.Centimeter, Unit.Millimeter, Unit.Micrometer, Unit.Pica, Unit.Inch, Unit.Foot, Unit.Yard, Unit.Percent })
            {
                Assert.Equal(123.25, UnitConverter.ToPoints(UnitConverter.FromPoints(123.25, unit), unit), 6);
            }
        }
    }
}
