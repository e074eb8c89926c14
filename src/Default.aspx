<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Telerik_Samples._Default" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Tasks</title></head>
<body>
<form id="form2" runat="server">
<telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<telerik:RadGrid ID="RadGrid1" runat="server" DataSourceID="SqlDataSource1" OnItemCommand="RadGrid1_ItemCommand" OnItemDataBound="RadGrid1_ItemDataBound" OnPreRender="RadGrid1_PreRender">
<MasterTableView>
<Columns>
<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
<telerik:GridBoundColumn DataField="Title" />
</Columns>
<EditFormSettings>
<FormTemplate>
<asp:DropDownList ID="ddlWorkTypes" runat="server" OnSelectedIndexChanged="ddlWorkTypes_SelectedIndexChanged" />
<asp:Button ID="btnAddWorkType" runat="server" CommandName="AddWorkType" Text="Add work type" />
<asp:ListBox ID="workTypeListBox" runat="server" />
<asp:ListBox ID="workTypeListBoxID" runat="server" />
<asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" />
</FormTemplate>
</EditFormSettings>
</MasterTableView>
</telerik:RadGrid>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Mono.Data.Sqlite" ConnectionString="Data Source=|DataDirectory|/Tasks.db" SelectCommand="SELECT TaskID, Title FROM Tasks" />
</form>
</body>
</html>
