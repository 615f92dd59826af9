using System;
using System.Collections.Generic;

namespace COLSTray
{
    /// <summary>
    /// Orders user names alphabetically, ignoring case.
    /// </summary>
    public class stringCmp : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return String.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
