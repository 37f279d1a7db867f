/*
 * Holds one device parameter row as an unchangeable record and supplies two ObjectListView
 * comparers for those rows. Both comparers read Index through RowObject, so every row must be a
 * DevInfoNode. ParameterGroupComparer orders groups by the first row of each group, and
 * ParameterItemComparer orders the rows themselves. Each one negates its result for a descending
 * sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Scanner
{
    public class DevInfoNode
    {
        public int Index { get; private set; }
        public string Category { get; private set; }
        public string Name { get; private set; }
        public string Value { get; private set;  }
        public string Description { get; private set; }

        /// <summary>
        /// Values are stored as given, without null checks, and private setters keep them fixed
        /// outside the class.
        /// </summary>
        public DevInfoNode(string category, int index, string name, string value, string description)
        {
            Category = category;
            Index = index;
            Name = name;
            Value = value;
            Description = description;
        }
    }

    public class ParameterGroupComparer : IComparer<BrightIdeasSoftware.OLVGroup>
    {
        private SortOrder sortOrder;

        public ParameterGroupComparer(SortOrder order)
	{
            sortOrder = order;
	}

        public int Compare(BrightIdeasSoftware.OLVGroup x, BrightIdeasSoftware.OLVGroup y)
        {
            DevInfoNode nodeX = x.Items[0].RowObject as DevInfoNode;
            DevInfoNode nodeY = y.Items[0].RowObject as DevInfoNode;

            int result = String.Compare(x.Header, y.Header, StringComparison.CurrentCultureIgnoreCase);

            // Only groups whose headers differ get an order, and it comes from the first rows'
            // Index, not the header text: first-row indexes 5 and 2 give 3, so y sorts first.
            // Headers equal apart from case give 0.
            if (result != 0)
            {
                result = nodeX.Index - nodeY.Index;
            }

            if (sortOrder == SortOrder.Descending)
            {
                result = (-result);
            }

            return result;
        }
    }

    public class ParameterItemComparer : IComparer<BrightIdeasSoftware.OLVListItem>
    {
        private BrightIdeasSoftware.OLVColumn column;
        private SortOrder sortOrder;

        public ParameterItemComparer(BrightIdeasSoftware.OLVColumn col, SortOrder order)
        {
            column = col;
            sortOrder = order;
        }

        public int Compare(BrightIdeasSoftware.OLVListItem x, BrightIdeasSoftware.OLVListItem y)
        {
            DevInfoNode nodeX = x.RowObject as DevInfoNode;
            DevInfoNode nodeY = y.RowObject as DevInfoNode;

            // The order is the difference of the indexes: 7 and 3 give 4, and a descending sort
            // turns this into -4.
            int result = nodeX.Index - nodeY.Index;

            if (sortOrder == SortOrder.Descending)
            {
                result = (-result);
            }

            return result;
        }
    }
}
