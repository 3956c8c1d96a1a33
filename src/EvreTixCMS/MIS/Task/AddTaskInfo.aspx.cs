/*
 * Lets a logged-in user create or edit a task entry for a project, with a title, content, type,
 * level and a flag stored as IsElit. It follows the same flow as AddTotal: on first load, TID
 * shows the project name and ID fills every input from the stored entry. On submit, the entry is
 * rebuilt from the inputs, then updated when ID is present and inserted otherwise. Either path
 * then calls JsAlert with TaskView.aspx for the project.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using EvreTix.Common;

using EvreTix.BLL;
using EvreTix.Model;

public class MIS_Task_AddTaskInfo : System.Web.UI.Page
{
    protected Label lblName;
    protected DropDownList drType;
    protected TextBox txtTitle;
    protected TextBox txtContent;
    protected DropDownList drLevel;
    protected FileUpload files;
    protected CheckBox ckElit;
    protected Button Button1;
    protected Button concle;
    protected HtmlForm form1;

    M_Projects mpro = new M_Projects();
    B_Projects bpro = new B_Projects();
    B_MisInfo bll = new B_MisInfo();
    M_MisInfo model = new M_MisInfo();
    DataTable dt = new DataTable();
    B_User buser = new B_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Unlike AddTotal, the path given to CheckIsLogin is this page with its current TID value.
        buser.CheckIsLogin("/MIS/Task/AddTaskInfo.aspx?TID=" + Request.QueryString["TID"]);
        buser.GetLogin();
        if (!IsPostBack)
        {
            if (Request.QueryString["TID"] != null)
            {
                int tid = DataConverter.CLng(Request.QueryString["TID"]);
                mpro = bpro.SelectByID(tid);
                lblName.Text = HttpUtility.HtmlEncode(mpro.Name);
            }
            if (Request.QueryString["ID"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["ID"]);
                model = bll.SelReturnModel(id);
                txtTitle.Text = model.Title;
                txtContent.Text = model.Content;
                // The stored numbers are turned into strings, which must match the drop-down item
                // values; ASP.NET rejects a SelectedValue that is not in the list.
                drType.SelectedValue = model.Type.ToString();
                drLevel.SelectedValue = model.Level.ToString();
                // The box is checked only for a stored value of 1, so a stored 2 would show
                // unchecked and then be saved as 0.
                ckElit.Checked = model.IsElit == 1;
            }
        }
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            // Fields are created anew per request, so the stored entry is reloaded here before the
            // form values overwrite it.
            model = bll.SelReturnModel(id);
            if (model.Inputer != buser.GetLogin().UserName)
                function.JsAlert("无权修改此事件！", "TaskView.aspx?ID=" + model.ProID);
        }

        model.Title = txtTitle.Text;
        model.Content = txtContent.Text;
        // CreateTime is set to the current time on edits as well as on new entries.
        model.CreateTime = DateTime.Now;
        model.ProID = DataConverter.CLng(Request.QueryString["TID"]);
        model.MID = 0;
        model.Inputer = buser.GetLogin().UserName;
        // Type and Level come from the drop-downs' string values, converted with
        // DataConverter.CLng.
        model.Type = DataConverter.CLng(drType.SelectedValue);
        model.Level = DataConverter.CLng(drLevel.SelectedValue);
        if (ckElit.Checked)
        {
            model.IsElit = 1;
        }
        else
        {
            model.IsElit = 0;
        }
        // ID decides between update and insert, and the return stops the insert from also running.
        if (Request.QueryString["ID"] != null)
        {
            bll.UpdateByID(model);
            function.JsAlert("修改成功！", "TaskView.aspx?ID=" + model.ProID);
            return;
        }
        bll.insert(model);
        function.JsAlert("添加成功！", "TaskView.aspx?ID=" + model.ProID);
    }
}
