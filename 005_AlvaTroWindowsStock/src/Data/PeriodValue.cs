/*
 * Lists the period value choices: First, Last, Min, Max, Sum and Average.
 */
namespace AlvaTro.Windows.Stock.Data {
  public enum PeriodValue {
    First,
    Last,
    Min,
    Max,
    Sum,
    Average
  }
}
