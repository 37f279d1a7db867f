// Stand-in for the ObjectListView library (namespace BrightIdeasSoftware), which no registry here
// serves. It holds only the members Scanner calls: a ListView that shows one row per object, reads
// each shown column's text from the property named by the column's AspectName, groups the rows by
// AlwaysGroupByColumn, orders groups and rows by the comparers a BeforeCreatingGroups handler sets,
// and on a click on a cell shows the control a CellEditStarting handler puts in e.Control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public bool Groupable { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public bool FillsFreeSpace { get; set; }

        /// <summary>Text of the property named by AspectName on the row object.</summary>
        public string GetStringValue(object rowObject)
        {
            object value = rowObject.GetType().GetProperty(AspectName).GetValue(rowObject, null);
            return value == null ? "" : value.ToString();
        }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }

    public class OLVGroup
    {
        public OLVGroup(string header)
        {
            Header = header;
            Items = new List<OLVListItem>();
        }

        public string Header { get; private set; }
        public IList<OLVListItem> Items { get; private set; }
    }

    public class GroupingParameters
    {
        public OLVColumn PrimarySort { get; set; }
        public SortOrder PrimarySortOrder { get; set; }
        public IComparer<OLVGroup> GroupComparer { get; set; }
        public IComparer<OLVListItem> ItemComparer { get; set; }
    }

    public class CreateGroupsEventArgs : EventArgs
    {
        public CreateGroupsEventArgs(GroupingParameters parameters)
        {
            Parameters = parameters;
        }

        public GroupingParameters Parameters { get; private set; }
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(OLVColumn column, OLVListItem item, Rectangle cellBounds)
        {
            Column = column;
            RowObject = item.RowObject;
            CellBounds = cellBounds;
        }

        public OLVColumn Column { get; private set; }
        public object RowObject { get; private set; }
        public Rectangle CellBounds { get; private set; }
        public Control Control { get; set; }
    }

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode { None, SingleClickAlways }

        public enum ColumnSelectBehaviour { None }

        private readonly List<object> objects = new List<object>();

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
        }

        public List<OLVColumn> AllColumns { get; private set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseExplorerTheme { get; set; }
        public SortOrder PrimarySortOrder { get; set; }
        public OLVColumn PrimarySortColumn { get; set; }
        public OLVColumn AlwaysGroupByColumn { get; set; }
        public SortOrder AlwaysGroupBySortOrder { get; set; }

        public event EventHandler<CreateGroupsEventArgs> BeforeCreatingGroups;
        public event CellEditEventHandler CellEditStarting;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public OLVColumn GetColumn(string name)
        {
            return AllColumns.FirstOrDefault(c => c.Text == name || c.Name == name);
        }

        public void ClearObjects()
        {
            objects.Clear();
            BuildList();
        }

        public void AddObjects(ICollection modelObjects)
        {
            objects.AddRange(modelObjects.Cast<object>());
            BuildList();
        }

        /// <summary>
        /// Makes the rows anew: grouped by AlwaysGroupByColumn's text when groups are shown, groups
        /// and rows in the order of the comparers that BeforeCreatingGroups hands back.
        /// </summary>
        private void BuildList()
        {
            BeginUpdate();
            Items.Clear();
            Groups.Clear();
            List<OLVGroup> groups = new List<OLVGroup>();
            foreach (object rowObject in objects)
            {
                OLVListItem item = new OLVListItem(rowObject);
                item.Text = Columns.Count > 0 ? ((OLVColumn)Columns[0]).GetStringValue(rowObject) : "";
                for (int i = 1; i < Columns.Count; i++)
                {
                    item.SubItems.Add(((OLVColumn)Columns[i]).GetStringValue(rowObject));
                }
                string header = AlwaysGroupByColumn == null ? "" : AlwaysGroupByColumn.GetStringValue(rowObject);
                OLVGroup group = groups.FirstOrDefault(g => g.Header == header);
                if (group == null)
                {
                    group = new OLVGroup(header);
                    groups.Add(group);
                }
                group.Items.Add(item);
            }

            GroupingParameters parameters = new GroupingParameters { PrimarySort = PrimarySortColumn, PrimarySortOrder = PrimarySortOrder };
            if (BeforeCreatingGroups != null)
            {
                BeforeCreatingGroups(this, new CreateGroupsEventArgs(parameters));
            }
            // With no GroupComparer this stub keeps groups in the order their first row appeared,
            // and with no ItemComparer it keeps rows in the order they were added. ObjectListView
            // instead falls back to its own comparers on the sort column.
            if (parameters.GroupComparer != null)
            {
                groups.Sort(parameters.GroupComparer);
            }
            foreach (OLVGroup group in groups)
            {
                List<OLVListItem> rows = group.Items.ToList();
                if (parameters.ItemComparer != null)
                {
                    rows.Sort(parameters.ItemComparer);
                }
                ListViewGroup listGroup = new ListViewGroup(group.Header, group.Header);
                Groups.Add(listGroup);
                foreach (OLVListItem row in rows)
                {
                    row.Group = ShowGroups ? listGroup : null;
                    Items.Add(row);
                }
            }
            EndUpdate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ListViewHitTestInfo hit = HitTest(e.Location);
            OLVListItem item = hit.Item as OLVListItem;
            if (item == null || hit.SubItem == null || CellEditActivation == CellEditActivateMode.None)
            {
                return;
            }
            int index = item.SubItems.IndexOf(hit.SubItem);
            Rectangle bounds = index == 0 ? item.GetBounds(ItemBoundsPortion.Label) : hit.SubItem.Bounds;
            CellEditEventArgs args = new CellEditEventArgs((OLVColumn)Columns[index], item, bounds);
            if (CellEditStarting != null)
            {
                CellEditStarting(this, args);
            }
            // In this stub nothing is edited unless a CellEditStarting handler puts a control in
            // e.Control, whereas ObjectListView hands the handler its own default editor already
            // in e.Control. The value typed in the editor is never written back to the row object
            // here. The editor is simply removed and disposed when it loses focus.
            if (args.Control != null)
            {
                Control editor = args.Control;
                editor.Bounds = bounds;
                Controls.Add(editor);
                editor.LostFocus += delegate { Controls.Remove(editor); editor.Dispose(); };
                editor.Focus();
            }
        }
    }
}
