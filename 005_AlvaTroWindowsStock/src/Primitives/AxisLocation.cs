/*
 * The four sides an axis can be placed on: top, bottom, left and right.
 */
namespace AlvaTro.Windows.Stock.Primitives {
  public enum AxisLocation {
    Top,
    Bottom,
    Left,
    Right
  }
}
