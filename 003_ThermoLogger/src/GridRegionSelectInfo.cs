/*
 * Plain value bundle of four region-selection flags and three integer positions, with no
 * behaviour.
 */
namespace ThermoLogger
{
  public struct GridRegionSelectInfo
  {
    public bool IsSetRegion;
    public bool HasSetRegion;
    public bool IsRegionMove;
    public bool ResetOldRegion;
    public int MovementStart;
    public int SelectedRegionStart;
    public int SelectedRegionEnd;
  }
}
