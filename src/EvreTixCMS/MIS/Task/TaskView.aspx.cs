/*
 * Shows one task's details, selected by the ID query value, and lists its info entries marked
 * IsElit=1 with Type 0, 2, 4 or 6 to 10, newest ID first. Text fields are HTML-encoded into
 * labels, while level, owner ID and status are shown as raw numbers. GetStatus and GetType format
 * each repeater row.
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
public partial class MIS_Task_TaskView : System.Web.UI.Page
{
    EvreTix.Model.M_Projects model = new EvreTix.Model.M_Projects();
    EvreTix.BLL.B_Projects bll = new EvreTix.BLL.B_Projects();
    DataTable dt = new DataTable();
    B_User buser = new B_User();
    M_MisInfo minfo = new M_MisInfo();
    B_MisInfo binfo = new B_MisInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin("/MIS/Task/");
        buser.GetLogin();
        // Details and entries load only on a first request that carries an ID.
        if (!IsPostBack&& Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            model = bll.SelectByID(id);
            lblName.Text = HttpUtility.HtmlEncode(model.Name);
            lblLeader.Text = HttpUtility.HtmlEncode(model.Leader);
            lblLevel.Text = model.ProjectLevel.ToString();

            lblUserID.Text = model.UserID.ToString();
            lblProStatus.Text = model.ProStatus.ToString();
            lblJoiner.Text = HttpUtility.HtmlEncode(model.WebCoding);
            lblCompletionTime.Text = model.CompletionTime.ToString();
            lblRequirements.Text = HttpUtility.HtmlEncode(model.Requirements);
            bind();
        }
    }

    protected void bind()//添加参数
    {
        // ProID is bound as the raw query string text, not the converted id.
        SqlParameter[] ps ={new SqlParameter("ProID", Request.QueryString["ID"])};
        dt = binfo.Sel("ProID=@ProID And IsElit=1 And Type in (0,2,4,6,7,8,9,10)", "ID desc", ps);
        if (dt != null && dt.Rows.Count > 0)
        {
            Repeater1.DataSource = dt;
            Repeater1.DataBind();
        }
    }
    /// <summary>
    /// Only status 1 produces a check mark with a tooltip, and every other value renders nothing.
    /// </summary>
    protected string GetStatus(int Sta)
    {
        switch (Sta)
        {
            case 0:
                return "";
            case 1:
                return "<span title='已完成'>√</span>";
            default:
                return "";
        }
    }
    /// <summary>
    /// Unknown types fall back to the label for type 0.
    /// </summary>
    protected string GetType(int type)
    {
        switch (type)
        {
            case 0:
                return "记录";
            case 2:
                return "计划";
            case 4:
                return "待办";
            case 6:
                return "求助";
            case 7:
                return "汇报";
            case 8:
                return "日志";
            case 9:
                return "消息";
            case 10:
                return "其他";
            default:
                return "记录";
        }
    }
}
