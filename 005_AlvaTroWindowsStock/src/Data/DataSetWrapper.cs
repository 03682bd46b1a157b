/*
 * Holds a DataSet in a settable property, set at construction.
 */
using System.Data;

namespace AlvaTro.Windows.Stock.Data
{
    public class DataSetWrapper
    {
    	public DataSetWrapper(DataSet ds)
        {
            this.DataSet = ds;
        }

        public DataSet DataSet { get; set; }
    }
}
