/*
 * Parses the device's AREPORT status line into a Report holding state, current exercise, phase,
 * density, error flag and per-exercise densities. FromString returns null when the prefix or field
 * count is wrong, while malformed numbers or phase names make the Parse calls throw. Static
 * helpers map a nullable fit factor to a colour or to text.
 */
using System;
using System.Globalization;
using System.Linq;

// ReSharper disable InconsistentNaming
namespace RenneRix
{
    public enum ExercisePhase
    {
        AP = 0,
        AS = 1,
        MP = 2,
        MS = 3
    }

    public class Report
    {
        public string State = "";
        public int CurrentExercise;
        public ExercisePhase Phase;
        public float Density;
        /// <summary>
        /// ErrorStatus reads Good only while this is exactly these eight zeros, so the default
        /// reads Good.
        /// </summary>
        public string ErrorFlag = "00000000";
        public ExerciseReport[] Exercises = Array.Empty<ExerciseReport>();

        public string ErrorStatus => ErrorFlag == "00000000" ? "Good" : "Error";

        public static Report? FromString(string str)
        {
            if (!str.StartsWith("AREPORT "))
            {
                return null;
            }

            var trimmed = str.Substring("AREPORT ".Length);
            var values = trimmed.Split(',');
            // Layout after the prefix: state, exercise number, phase, density, thirteen
            // ambient/mask pairs in fields 4 to 29, and the error flag in field 30.
            if (values.Length != 31)
            {
                return null;
            }

            // Enum.Parse accepts the phase either by name, such as MS, or by its number, such as
            // 3.
            var report = new Report
            {
                State = values[0],
                CurrentExercise = int.Parse(values[1]),
                Phase = (ExercisePhase) Enum.Parse(typeof(ExercisePhase), values[2]),
                Density = float.Parse(values[3], CultureInfo.InvariantCulture),
                ErrorFlag = values[30],
            };

            int exerciseCount;
            // Counts pairs until the first ambient value equal to -1, up to thirteen; for example,
            // fields 4 to 7 holding 12.5, 0.3, -1, 0 give one exercise. Only the ambient slot is
            // checked.
            for (exerciseCount = 0; exerciseCount < 13; ++exerciseCount)
            {
                if (float.Parse(values[4 + exerciseCount * 2], CultureInfo.InvariantCulture) == -1)
                {
                    break;
                }
            }

            report.Exercises = new ExerciseReport[exerciseCount];
            for (var i = 0; i < exerciseCount; ++i)
            {
                report.Exercises[i] = new ExerciseReport
                {
                    AmbientSampleDensity = float.Parse(values[4 + i * 2], CultureInfo.InvariantCulture),
                    MaskSampleDensity = float.Parse(values[5 + i * 2], CultureInfo.InvariantCulture),
                };
            }

            return report;
        }

        public override string ToString()
        {
            return $"{State}, {CurrentExercise}, {Phase}, {Density}, {ErrorStatus}, [{string.Join("], [", Exercises.Select(e => e.ToString()))}]";
        }

        /// <summary>
        /// A value equal to passValue counts as green; null gives gray.
        /// </summary>
        public static string FitFactorToColor(double? fitFactor, double passValue)
        {
            if (fitFactor != null)
            {
                if (fitFactor < passValue)
                {
                    return "red";
                }
                else
                {
                    return "green";
                }
            }

            return "gray";
        }

        /// <summary>
        /// Null gives "-"; a null n95 flag is treated as false.
        /// </summary>
        public static string FitFactorToString(double? fitFactor, bool? n95)
        {
            if (fitFactor != null)
            {
                return FitFactor.ToNormalizedString(fitFactor.Value, n95 ?? false);
            }
            else
            {
                return "-";
            }

        }
    }
}
