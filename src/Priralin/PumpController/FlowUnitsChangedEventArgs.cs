/*
 * Three immutable event payloads, each wrapping a single boolean set by its constructor. None has
 * a parameterless constructor, so the sender must always supply the flag. The private setters keep
 * receivers from changing it.
 */
namespace Priralin.PumpController
{
  public class FlowUnitsChangedEventArgs
  {
    public FlowUnitsChangedEventArgs(bool unitsChanged)
    {
      UnitsChanged = unitsChanged;
    }

    public bool UnitsChanged { get; private set; }
  }

  public class CycleModeChangedEventArgs
  {
    public CycleModeChangedEventArgs(bool cycleChanged)
    {
      CycleChanged = cycleChanged;
    }

    public bool CycleChanged { get; private set; }
  }

  public class ScheduleChangedEventArgs
  {
    public ScheduleChangedEventArgs(bool writtenToPump)
    {
      WrittenToPump = writtenToPump;
    }

    public bool WrittenToPump { get; private set; }
  }
}
