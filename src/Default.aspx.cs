/*
 * Code-behind for a page whose RadGrid edit form holds a work-type dropdown and two list boxes.
 * RadGrid1_ItemCommand stores the command name in gstr_buttonClickedID, toggles the edit column
 * and, for most commands, rebinds the grid. The rebind raises RadGrid1_ItemDataBound, which uses
 * that stored name to either fill the dropdown from CreateDataSource or append the selection kept
 * by ddlWorkTypes_SelectedIndexChanged to both list boxes. These fields are instance fields of the
 * page, so a value stored in one handler is only seen by handlers that run later on the same page
 * object.
 */
using System;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace Telerik_Samples
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Set by ItemCommand and cleared at the end of the edit-form branch of ItemDataBound, so
        /// only the first edit-form bind after a command acts on it.
        /// </summary>
        string gstr_buttonClickedID;

        string gddlSelectedText;
        string gddlSelectedValue;
        /// <summary>
        /// A value of -1 means no dropdown selection is waiting; ItemDataBound adds text and value
        /// only when this differs from -1, then resets it.
        /// </summary>
        int gddlSelectedIndex = -1;

        private void DisplayMessage(bool isError, string text)
        {
            // When isError is true, the text goes to Label1; when it is false, it goes to Label2.
            Label label = isError ? Label1 : Label2;
            label.Text = text;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void RadGrid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            gstr_buttonClickedID = e.CommandName;

            // The edit column stays hidden while the insert form is open, and the Edit and Cancel
            // branches below show it again.
            if (e.CommandName == RadGrid.InitInsertCommandName) 
            {     
                GridEditCommandColumn editColumn = (GridEditCommandColumn)RadGrid1.MasterTableView.GetColumn("EditCommandColumn");
                editColumn.Visible = false;
                    
            }
            else if (e.CommandName == RadGrid.RebindGridCommandName && e.Item.OwnerTableView.IsItemInserted)
            {
               // While an insert item is open, a rebind command is cancelled.
               e.Canceled = true;
            }
            else if (e.CommandName == RadGrid.EditCommandName) 
            {
                GridEditCommandColumn editColumn = (GridEditCommandColumn)RadGrid1.MasterTableView.GetColumn("EditCommandColumn");
                if (!editColumn.Visible) editColumn.Visible = true;
            }
            else
            {   
                // Every other command, such as AddWorkType, clears DataSource and rebinds, which
                // raises ItemDataBound for an open edit form.
                if (e.CommandName == RadGrid.CancelCommandName) RadGrid1.MasterTableView.GetColumn("EditCommandColumn").Visible = true;
                RadGrid1.DataSource = null;
                RadGrid1.Rebind();
           }

        }

        protected void RadGrid1_PreRender(object sender, System.EventArgs e)
        {
            // On the first request, any edit items are cleared before the grid is bound.
            if(!this.Page.IsPostBack)
            {
                RadGrid1.MasterTableView.ClearEditItems();
                RadGrid1.Rebind();
            }
        }

        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
            {
                GridEditFormItem item = (GridEditFormItem)e.Item;
               
                DropDownList ddl = (DropDownList)item.FindControl("ddlWorkTypes");

                if (gstr_buttonClickedID == "Edit" )  
                {
                    // The dropdown is filled only after an "Edit" command, with the three fixed
                    // rows.
                    ddl.DataSource = CreateDataSource();
                    ddl.DataTextField = "TextField";
                    ddl.DataValueField = "ValueField";
                    ddl.DataBind();
                }
                else if (gstr_buttonClickedID == "AddWorkType")  
                {
                    ListBox workTypeListBox = (ListBox)item.FindControl("workTypeListBox");                    
                    ListBox workTypeListBoxId= (ListBox)item.FindControl("workTypeListBoxID");
              
                    if (gddlSelectedIndex != -1)
                    {
                        workTypeListBox.Items.Add(gddlSelectedText);
                        workTypeListBoxId.Items.Add(gddlSelectedValue);
                        // The list boxes keep their added items because they have no DataSource.
                        workTypeListBox .DataBind();
                        workTypeListBoxId.DataBind();
                        ddl.DataBind();
                        gddlSelectedIndex = -1;
                    }
                   
                }
                gstr_buttonClickedID = "";
            }
         }

        private System.Data.DataView CreateDataSource()
        {
            System.Data.DataTable dtbl = new System.Data.DataTable();

            dtbl.Columns.Add(new System.Data.DataColumn("TextField", typeof(string)));
            dtbl.Columns.Add(new System.Data.DataColumn("ValueField", typeof(string)));

            dtbl.Rows.Add(CreateRow("Hard", "h", dtbl));
            dtbl.Rows.Add(CreateRow("Medium", "m", dtbl));
            dtbl.Rows.Add(CreateRow("Easy", "e", dtbl));

            return new System.Data.DataView(dtbl);
        }
        
        private System.Data.DataRow CreateRow(string Text, string Value, System.Data.DataTable dt)
        {
            System.Data.DataRow dr = dt.NewRow();

            // Values are set by position, so index 0 must stay TextField and index 1 must stay
            // ValueField, matching the column order in CreateDataSource.
            dr[0] = Text;
            dr[1] = Value;
            return dr;
        }

        protected void ddlWorkTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DropDownList ddlworkTypes = (DropDownList)sender;
            gddlSelectedText = ddlworkTypes.SelectedItem.Text;
            gddlSelectedValue = ddlworkTypes.SelectedItem.Value;
            gddlSelectedIndex = ddlworkTypes.SelectedIndex;
       }
    }
}
