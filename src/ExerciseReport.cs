// ReSharper disable InconsistentNaming
namespace RenneRix
{
    /// <summary>
    /// Keeps one exercise's ambient and mask densities, parsed by Report.FromString from a pair of
    /// fields.
    /// </summary>
    public class ExerciseReport
    {
        public float AmbientSampleDensity;
        public float MaskSampleDensity;

        public override string ToString()
        {
            return $"{AmbientSampleDensity}, {MaskSampleDensity}";
        }
    }
}
