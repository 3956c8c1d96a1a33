/*
 * Lets a logged-in user write or edit a summary entry attached to a project. On first load, the
 * TID query value picks the project whose name is shown, and an ID value loads an existing entry's
 * content into the text box. On submit, the entry is filled from the form and titled from the
 * project name. It is updated when ID is present and inserted otherwise, and either path then
 * calls JsAlert with TaskView.aspx for the project.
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

public class MIS_Task_AddTotal : System.Web.UI.Page
{
    protected Label lblName;
    protected Label lblType;
    protected TextBox txtContent;
    protected FileUpload files;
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
        buser.CheckIsLogin("/MIS/Task/");
        buser.GetLogin();
        if (!IsPostBack)
        {
            if (Request.QueryString["TID"] != null)
            {
                int tid = DataConverter.CLng(Request.QueryString["TID"]);
                mpro = bpro.SelectByID(tid);
                // The name is HTML-encoded for display, so Button1_Click decodes the label text
                // before building the stored title.
                lblName.Text = HttpUtility.HtmlEncode(mpro.Name);
            }
            if (Request.QueryString["ID"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["ID"]);
                model = bll.SelReturnModel(id);
                txtContent.Text = model.Content;
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            // Page fields are created anew on each request, so the stored entry is loaded again
            // here before its fields are overwritten; without ID, the fresh M_MisInfo from the
            // field initializer is used.
            model = bll.SelReturnModel(id);
            if (model.Inputer != buser.GetLogin().UserName)
                function.JsAlert("无权修改此总结！", "TaskView.aspx?ID=" + model.ProID);
        }

        model.Title = HttpUtility.HtmlDecode(lblName.Text) + "总结";
        model.Content = txtContent.Text;
        model.CreateTime = DateTime.Now;
        // ProID is taken from TID in the query string, not kept from the loaded entry.
        model.ProID = DataConverter.CLng(Request.QueryString["TID"]);
        model.MID = 0;
        model.Inputer = buser.GetLogin().UserName;
        // Type is fixed at 1 here, while AddTaskInfo takes it from a drop-down.
        model.Type = 1;
        model.Level = 0;
        model.IsElit = 0;
        // The return after the update keeps the insert below from also running.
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
