/*
 * Declares nesting options that implementers store and expose: an on/off flag, an
 * edge-overdimension switch, and numeric area, thickness and hole-diameter thresholds.
 */
namespace Cnc3D
{
    public interface ICncNesting
    {
        bool Nesting { get; set; }

        bool UseEdgeMachineOverdim { get; set; }

        double MinAreaFormattingDouble { get; set; }

        double MinAreaFormattingLeave { get; set; }

        double MinAreaFormattingLeaveThk { get; set; }

        double MinThkFormattingDouble { get; set; }

        double SandwichConnHolesDia { get; set; }
    }
}
