/*
 * Three value axis modes: linear, stacked and stacked to 100 percent.
 */
namespace AlvaTro.Windows.Stock.Primitives {
  public enum ValueAxisType {
    Linear,
    Stacked,
    Stacked100Percent
  }
}
