/*
 * Checks FitFactor's normalized forms. A value of Infinity plus n prints as ">n". Infinity itself
 * and long.MaxValue print as 999999. N95 mode caps the string form at ">200".
 */
using Xunit;

namespace RenneRix.Tests
{
    public class FitFactorTests
    {
        [Fact]
        public void ToNormalizedStringShowsEncodedExcess()
        {
            Assert.Equal(">150", FitFactor.ToNormalizedString(FitFactor.Infinity + 150, false));
        }

        [Fact]
        public void ToNormalizedStringGives999999ForInfinityAndLongMaxValue()
        {
            Assert.Equal("999999", FitFactor.ToNormalizedString(FitFactor.Infinity, false));
            Assert.Equal("999999", FitFactor.ToNormalizedString(long.MaxValue, true));
        }

        [Fact]
        public void ToNormalizedStringCapsN95Over200OnEncodedAndPlainValues()
        {
            // The N95 cap applies both to an encoded excess of 300 and to a plain 200.5.
            Assert.Equal(">200", FitFactor.ToNormalizedString(FitFactor.Infinity + 300, true));
            Assert.Equal(">200", FitFactor.ToNormalizedString(200.5, true));
        }

        [Fact]
        public void ToNormalizedStringRoundsHalvesAwayFromZero()
        {
            // Halves round away from zero, so 2.5 gives "3"; banker's rounding would give "2".
            Assert.Equal("3", FitFactor.ToNormalizedString(2.5, false));
        }

        [Fact]
        public void ToNormalizedIntGivesExcessOr999999AndRoundsPlainValuesWithoutN95Cap()
        {
            Assert.Equal(150, FitFactor.ToNormalizedInt(FitFactor.Infinity + 150, true));
            Assert.Equal(999999, FitFactor.ToNormalizedInt(FitFactor.Infinity, false));
            Assert.Equal(999999, FitFactor.ToNormalizedInt(long.MaxValue, false));
            // Unlike the string form, the int form has no N95 cap: 250.5 rounds to 251, and an
            // encoded excess of 150 gives 150.
            Assert.Equal(251, FitFactor.ToNormalizedInt(250.5, true));
        }
    }
}
