/*
 * Holds one grid column's field name, width and visibility; the parameterless constructor leaves
 * all three at defaults, while the other sets them together.
 */
using System;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public class ColumnSetting
    {

        public string Fieldname;
        public bool Visible;
        public double Width;

        public ColumnSetting()
        {
        }

        public ColumnSetting(String fieldName, double width, bool visible)
        {
            Fieldname = fieldName;
            Width = width;
            Visible = visible;
        }
    }

}
