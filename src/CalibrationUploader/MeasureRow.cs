/*
 * Holds one captioned row of numeric calibration points and renders it as display strings, a raw
 * object array or a semicolon-joined line. Setting DecimalDigits rebuilds the fixed-point format
 * used by ToArray and GetPoint. The Int variants and ToCSVString use default double formatting
 * instead. The visibility and read-only flags are plain state that callers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CalibrationUploader
{
  public class MeasureRow
  {
    private string formatString;
    private int decimalDigits;

    private string text;
    public string Text
    {
      get { return text; }
      set { text = value; }
    }

    private List<double> points = new List<double>();
    public List<double> Points
    {
      get { return points; }
      set { points = value; }
    }

    public int DecimalDigits
    {
      get { return decimalDigits; }
      // Each set rebuilds the format, e.g. 2 gives "F2", so 1.5 prints as 1.50. The constructor
      // sets 3, so a new row formats with "F3".
      set
      {        
        decimalDigits = value;
        formatString = "F" + DecimalDigits;
      }
    }

    private bool isVisible = true;
    public bool IsVisible
    {
      get { return isVisible; }
      set { isVisible = value; }
    }

    public MeasureRow()
    {
      DecimalDigits = 3;
   }
    public object[] ToArray()
    {
      List<object> data = new List<object>();
      // The first cell is the caption, so a row with n points yields n+1 entries.
      data.Add(this.Text);
      foreach (double point in Points)
	    {
        data.Add(point.ToString(formatString));		 
	    }
      return data.ToArray();
    }
    public object[] ToIntArray()
    {
      List<object> data = new List<object>();
      data.Add(this.Text);
      foreach (double point in Points)
	    {
        data.Add(point.ToString());		 
	    }
      return data.ToArray();
    }
    public string GetPoint(int index)
    {
      return points[index].ToString(formatString);
    }
    public string GetIntPoint(int index)
    {
      return points[index].ToString();
    }
    private bool isReadOnly;
    public bool IsReadOnly
    {
      get { return isReadOnly; }
      set { isReadOnly = value; }
    }


    /// <summary>
    /// Значения точек строки через ';'
    /// </summary>
    /// <returns></returns>
    public string ToCSVString()
    {
      StringBuilder s = new StringBuilder();
      int i = 0;
      foreach (double point in Points)
      {
        s.Append(point.ToString());
        i++;
        // A separator is written only between values, so three points give two semicolons and no
        // trailing one, and an empty row returns an empty string.
        if (!(i >= Points.Count))
          s.Append(';');
      }
      return s.ToString();
    }

  }
}
