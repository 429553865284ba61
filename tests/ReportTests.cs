/*
 * Checks Report parsing of AREPORT lines and the report's formatting helpers. A valid line has 31
 * fields: state, current exercise, phase, density, 13 ambient/mask density pairs, and an error
 * flag.
 */
using System;
using Xunit;

namespace RenneRix.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The fourth pair is -1,7. Its ambient -1 ends the exercise list at three even though its
        /// mask value is not -1.
        /// </summary>
        private const string ThreeExercises = "AREPORT RUNNING,2,MS,1250.5,1200,4.5,1180,6,1215,5,-1,7,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,00000000";

        [Fact]
        public void FromStringReadsFieldsAndCutsAtFirstAmbientMinusOne()
        {
            var report = Report.FromString(ThreeExercises);

            Assert.Equal("RUNNING", report.State);
            Assert.Equal(2, report.CurrentExercise);
            Assert.Equal(ExercisePhase.MS, report.Phase);
            Assert.Equal(1250.5f, report.Density);
            Assert.Equal("00000000", report.ErrorFlag);
            Assert.Equal(3, report.Exercises.Length);
            Assert.Equal(1215f, report.Exercises[2].AmbientSampleDensity);
            Assert.Equal(5f, report.Exercises[2].MaskSampleDensity);
        }

        [Fact]
        public void FromStringKeepsAll13ExercisesWithoutMinusOne()
        {
            // With no -1 ambient value, all 13 pairs are kept; the last pair is 25 and 26.
            var report = Report.FromString("AREPORT DONE,13,AP,980,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,00000100");

            Assert.Equal(13, report.Exercises.Length);
            Assert.Equal(25f, report.Exercises[12].AmbientSampleDensity);
            Assert.Equal(26f, report.Exercises[12].MaskSampleDensity);
        }

        [Fact]
        public void FromStringGivesNullForWrongPrefixOrFieldCount()
        {
            Assert.Null(Report.FromString(ThreeExercises.Replace("AREPORT ", "BREPORT ")));
            // Dropping the error flag leaves 30 fields, which gives null rather than an exception.
            Assert.Null(Report.FromString(ThreeExercises.Replace(",00000000", "")));
        }

        [Fact]
        public void FromStringThrowsOnMalformedNumberOrPhase()
        {
            // A bad number or phase throws rather than returning null, unlike a wrong prefix or
            // field count.
            Assert.Throws<FormatException>(() => Report.FromString(ThreeExercises.Replace("1250.5", "12x")));
            Assert.Throws<ArgumentException>(() => Report.FromString(ThreeExercises.Replace(",MS,", ",XX,")));
        }

        [Fact]
        public void ToStringShowsFieldsExercisesAndErrorStatus()
        {
            // With whole-number densities, ToString prints 1250 and 4.
            var report = Report.FromString(ThreeExercises.Replace("1250.5", "1250").Replace("4.5", "4"));

            // Each exercise prints as [ambient, mask], and flag "00000000" shows as "Good".
            Assert.Equal("RUNNING, 2, MS, 1250, Good, [1200, 4], [1180, 6], [1215, 5]", report.ToString());
            report.ErrorFlag = "00000100";
            Assert.Equal("Error", report.ErrorStatus);
        }

        [Fact]
        public void FitFactorToStringGivesDashForNullAndTreatsNullN95AsOff()
        {
            Assert.Equal("-", Report.FitFactorToString(null, true));
            // A null n95 argument acts like false, so 250 is not capped to ">200".
            Assert.Equal("250", Report.FitFactorToString(250, null));
            Assert.Equal(">200", Report.FitFactorToString(250, true));
        }

        [Fact]
        public void FitFactorToColorIsGrayRedOrGreenWithPassValueGreen()
        {
            Assert.Equal("gray", Report.FitFactorToColor(null, 100));
            Assert.Equal("red", Report.FitFactorToColor(99.9, 100));
            // A value equal to the pass value counts as green; 99.9 against 100 is red.
            Assert.Equal("green", Report.FitFactorToColor(100, 100));
        }
    }
}
