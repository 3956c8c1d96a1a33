/*
 * Lists the info entries of one task, given by the TID query value. Optional filters by type,
 * status and title keyword come from the Type, sta and keys request values. Only types 0, 2, 4 and
 * 6 to 10 are shown, and GetStatus and GetType turn the stored codes into labels for the repeater.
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
public partial class MIS_Task_TaskEvent : System.Web.UI.Page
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
        // Binding happens only when function.IsNumeric accepts TID; otherwise Repeater1 stays
        // empty.
        if (!IsPostBack && function.IsNumeric(Request.QueryString["TID"]))
        {
            bind();
        }
    }

    protected void bind()//添加参数
    {
        // Every parameter is created even when its filter is off. An empty keys value gives the
        // pattern "%%", but the Title condition is then not added.
        SqlParameter[] ps ={ 
        new SqlParameter("ProID", Request.QueryString["TID"])
        ,new SqlParameter("Type", Request["Type"])
        ,new SqlParameter("Status", Request["sta"])
        ,new SqlParameter("Title", "%"+Request["keys"]+"%")
        };
        string strSql = "ProID=@ProID And Type in (0,2,4,6,7,8,9,10)";
        if (!string.IsNullOrEmpty(Request["Type"]))
        {
            strSql += " And Type=@Type";
        }
        if (!string.IsNullOrEmpty(Request["sta"]))
        {
            strSql += " And  Status =@Status ";
        }
        if (!string.IsNullOrEmpty(Request["keys"]))
        {
            strSql += " And  Title like @Title";
        }
        dt = binfo.Sel(strSql, "ID desc", ps);
        if (dt != null && dt.Rows.Count > 0)
        {
            Repeater1.DataSource = dt;
            Repeater1.DataBind();
        }
    }
    protected string GetStatus(int Sta)
    {
        switch (Sta)
        {
            case 0:
                return "进行中";
            case 1:
                return "已完成";
            default:
                return "进行中";
        }
    }
    /// <summary>
    /// Labels exactly the codes the filter admits, and any other code gets the label of 0.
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
