/*
 * Builds indented text by putting the spaces of an internal SpaceStack, starting at depth zero, in
 * front of lines. AddSpace and RemoveSpace change the indent only for text appended afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MVCGenerator
{
    public class SpaceStackStringBuilder
    {
        private StringBuilder sb = new StringBuilder();
        private SpaceStack ss = new SpaceStack(0);

        public void AppendLine()
        {
            sb.AppendLine();
        }
        public void AppendLine(String s)
        {
            sb.AppendLine(ss.ToString() + s);
        }
        /// <summary>
        /// Writes only the indent, so a line can be built in pieces with Append and then ended with
        /// AppendLine().
        /// </summary>
        public void AppendStart()
        {
            sb.Append(ss.ToString());
        }
        public void Append(String s)
        {
            sb.Append(s);
        }
        override public String ToString()
        {
            return sb.ToString();
        }
        public void AddSpace()
        {
            ss.Add();
        }
        public void RemoveSpace()
        {
            ss.Remove();
        }
    }
}
