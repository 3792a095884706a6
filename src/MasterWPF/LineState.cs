/*
 * Keeps a static registry of line states: each new instance adds itself to a shared list, and
 * getLineState scans it in creation order, returning the first whose line equals the given shape,
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;

namespace MasterWPF
{
    public class LineState
    {
        public static LineState getLineState(Line l)
        {
            foreach (LineState c in intances)
            {
                if (c.line.Equals(l))
                {
                    return c;
                }
            }
            return null;
            
        }
        private static List<LineState> intances = new List<LineState>();

        public LineState()
        {
            // The private list only ever grows, so each instance stays findable for the process
            // lifetime.
            intances.Add(this);
        }
        

        public Line line { get; set; }
        public String triggerActStart { get; set; }
        public String triggerActEnd { get; set; }

    }
}
