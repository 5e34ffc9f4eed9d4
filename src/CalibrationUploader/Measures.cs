/*
 * Holds the calibration table's rows, starting as an empty list.
 */
using System.Collections.Generic;

namespace CalibrationUploader
{
  public class Measures
  {
    private List<MeasureRow> rows;
    public List<MeasureRow> Rows
    {
      get { return rows; }
      set { rows = value; }
    }
    public Measures()
    {
      rows = new List<MeasureRow>();
    }
  }
}
