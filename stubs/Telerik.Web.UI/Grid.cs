// Stand-in for the grid library Telerik.Web.UI, which no registry serves: only the members that
// src/Default.aspx and its code-behind use, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Imitates the parts of Telerik's RadGrid that a page uses: bound rows are kept in view state
    /// as strings, a single edit or insert form is rebuilt from view state on postback, and command
    /// links post back as name$argument, then open or close the form before rebinding.
    /// </summary>
    public class RadScriptManager : ScriptManager { }

    public class GridColumn
    {
        public string UniqueName { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GridEditCommandColumn : GridColumn { }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
    }

    public class GridEditFormSettings
    {
        public ITemplate FormTemplate { get; set; }
    }

    public class GridTableView
    {
        readonly RadGrid grid;

        internal GridTableView(RadGrid grid) { this.grid = grid; }

        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridEditFormSettings EditFormSettings { get; } = new GridEditFormSettings();
        public bool IsItemInserted { get { return grid.FormAt == -1; } }

        public GridColumn GetColumn(string uniqueName) { return Columns.Find(c => c.UniqueName == uniqueName); }

        public void ClearEditItems() { if (grid.FormAt >= 0) grid.OpenForm(null); }
    }

    public class GridItem : Control, INamingContainer
    {
        public GridTableView OwnerTableView { get; internal set; }
        public bool IsInEditMode { get { return this is GridEditFormItem; } }
    }

    public class GridEditFormItem : GridItem { }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, string commandName, object argument) : base(commandName, argument) { Item = item; }
        public GridItem Item { get; }
        public bool Canceled { get; set; }
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItem Item { get; internal set; }
    }

    public class RadGrid : DataBoundControl, INamingContainer, IPostBackEventHandler
    {
        public const string EditCommandName = "Edit", InitInsertCommandName = "InitInsert", RebindGridCommandName = "RebindGrid", CancelCommandName = "Cancel";

        public RadGrid() { MasterTableView = new GridTableView(this); }

        public event EventHandler<GridCommandEventArgs> ItemCommand;
        public event EventHandler<GridItemEventArgs> ItemDataBound;
        public GridTableView MasterTableView { get; }

        /// <summary>Where the form is open: the edited row's index, -1 for insert, null for none.</summary>
        internal int? FormAt
        {
            get { return (int?)ViewState["FormAt"]; }
            set { ViewState["FormAt"] = value; }
        }

        /// <summary>
        /// Only one form can be open at a time here, unlike RadGrid, which can keep several rows in
        /// edit mode when multi-row editing is allowed.
        /// </summary>
        internal void OpenForm(int? at)
        {
            Controls.Clear();
            FormAt = at;
            if (at == null) return;
            var form = new GridEditFormItem { ID = "Form" };
            MasterTableView.EditFormSettings.FormTemplate.InstantiateIn(form);
            Controls.Add(form);
        }

        public void Rebind() { DataBind(); }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            OpenForm(FormAt);
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            var rows = new ArrayList();
            foreach (object dataItem in data)
                rows.Add(MasterTableView.Columns.ConvertAll(c => c is GridBoundColumn ? Convert.ToString(DataBinder.Eval(dataItem, ((GridBoundColumn)c).DataField)) : null).ToArray());
            ViewState["Rows"] = rows;
            if (FormAt != null) ItemDataBound?.Invoke(this, new GridItemEventArgs { Item = (GridItem)Controls[0] });
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            string[] command = eventArgument.Split('$');
            OnCommand(new GridItem { OwnerTableView = MasterTableView }, command[0], command[1]);
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var command = args as CommandEventArgs;
            if (command != null) OnCommand((GridItem)Controls[0], command.CommandName, command.CommandArgument);
            return command != null;
        }

        void OnCommand(GridItem item, string commandName, object argument)
        {
            var e = new GridCommandEventArgs(item, commandName, argument);
            ItemCommand?.Invoke(this, e);
            if (e.Canceled) return;
            if (commandName == EditCommandName) OpenForm(int.Parse((string)argument));
            else if (commandName == InitInsertCommandName) OpenForm(-1);
            else if (commandName == CancelCommandName || commandName == RebindGridCommandName) OpenForm(null);
            else return;
            Rebind();
        }

        /// <summary>
        /// Writes a bare table with no header row, paging or client script, unlike RadGrid, which
        /// shows a header row by default.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table><tr><td colspan=\"9\">{0} {1}</td></tr>", Link("InitInsert$", "Add new record"), Link("RebindGrid$", "Refresh"));
            if (FormAt == -1) RenderForm(writer);
            var rows = (ArrayList)ViewState["Rows"];
            for (int i = 0; i < rows.Count; i++)
            {
                writer.Write("<tr>");
                for (int j = 0; j < MasterTableView.Columns.Count; j++)
                {
                    GridColumn column = MasterTableView.Columns[j];
                    if (column.Visible) writer.Write("<td>{0}</td>", column is GridBoundColumn ? HttpUtility.HtmlEncode(((string[])rows[i])[j]) : Link("Edit$" + i, "Edit"));
                }
                writer.Write("</tr>");
                if (FormAt == i) RenderForm(writer);
            }
            writer.Write("</table>");
        }

        void RenderForm(HtmlTextWriter writer)
        {
            writer.Write("<tr><td colspan=\"9\">");
            RenderChildren(writer);
            writer.Write("</td></tr>");
        }

        string Link(string argument, string text)
        {
            return "<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, argument) + "\">" + text + "</a>";
        }
    }
}
