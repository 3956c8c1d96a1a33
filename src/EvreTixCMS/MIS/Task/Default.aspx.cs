/*
 * Lists the logged-in user's tasks (non-system projects with TypeID 1) in pages of 15, and below
 * them the user's own info entries on those tasks. Page_Load binds both lists on the first
 * request. sech_Click rebuilds the task filter from the status, keyword and role controls and
 * rebinds through the same Page_list. The Mid query value is kept in the id field only so
 * Page_list can carry it in every paging link.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class MIS_Task_Default : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Projects bll = new B_Projects();
    /// <summary>
    /// Holds the latest query result, which Page_Load and sech_Click pass to Page_list.
    /// </summary>
    DataTable dt = new DataTable();
    private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin(Request.Url.LocalPath);
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty (Request["Mid"])){
                id = DataConverter.CLng(Request["Mid"]);}
            dt = bll.Sel("IsSystem=0 And TypeID=1 And UserID=" + buser.GetLogin().UserID, "ID desc");
            // Page_list is skipped when no tasks come back, leaving Repeater1 and the pager
            // unbound.
            if (dt != null && dt.Rows.Count > 0)
            {
                Page_list(dt);
            }
            bind2();
        }
    }
    /// <summary>
    /// Binds one page of Cll to Repeater1 and sets up the pager. The page number comes from the
    /// posted DropDownList1 first, else from the CurrentPage query value, and anything at or below
    /// 0 becomes 1. Example: 40 rows give PageCount 3. On page 3 the next link stays at 3 and is
    /// disabled; on page 1 the previous link points to 0 and is disabled.
    /// </summary>
    public void Page_list(DataTable Cll)
    {
        int page;
        int currentpage = 0;
        if (Request.Form["DropDownList1"] != null)
        {
            currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            // Request.QueryString matches keys without regard to case, so the "Currentpage" keys
            // written in the links below are read here.
            currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        page = currentpage;
        if (page <= 0)
        {
            page = 1;
        }
        PagedDataSource pdssOrders = new PagedDataSource();
        pdssOrders.DataSource = Cll.DefaultView;
        pdssOrders.AllowPaging = true;
        pdssOrders.PageSize = 15;
        pdssOrders.CurrentPageIndex = page - 1;
        Repeater1.DataSource = pdssOrders;
        Repeater1.DataBind();
        Allnum.Text = Cll.DefaultView.Count.ToString();
        int maxpage = pdssOrders.PageCount;
        int lastpage = page - 1;
        int downpage = page + 1;
        int endpage = maxpage;
        if (maxpage <= page)
        {
            downpage = maxpage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (lastpage <= 0)
        {
            lastpage = 0;
            Prevpage.Enabled = false;
        }
        else
        {
            Prevpage.Enabled = true;
        }
        // The first-page link uses 0, which the clamp above turns into page 1.
        Toppage.Text = "<a href=?Currentpage=0&Mid=" + id + ">首页</a>";
        Prevpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + lastpage + ">上一页</a>";
        Downpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + downpage + ">下一页</a>";
        Endpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + endpage + ">尾页</a>";
        Nowpage.Text = page.ToString();
        PageCount.Text = maxpage.ToString();
        PageSize.Text = pdssOrders.PageSize.ToString();
        // Page numbers are added only on the first request, so later postbacks do not append a
        // second set.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= maxpage; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    /// <summary>
    /// Falls back to a fixed placeholder label when no user is found or the user's name is null.
    /// </summary>
    protected string GetUName(int uid)
    {
        M_UserInfo m = buser.SeachByID(uid);
        if (m != null && m.UserName != null)
            return m.UserName;
        return "匿";
    }
    /// <summary>
    /// Maps status codes -3 to 3 to labels, and any other value gets the same label as 0.
    /// </summary>
    protected string GetStatus(int Sta)
    {
        string Str = "";
        switch (Sta)
        {
            case -3:
                Str = "待接收"; break;
            case -2:
                Str = "已拒绝"; break;
            case -1:
                Str = "待分派"; break;
            case 0:
                Str = "进行中"; break;
            case 1:
                Str = "待审核"; break;
            case 2:
                Str = "已完成"; break;
            case 3:
                Str = "已撤销"; break;
            default:
                Str = "进行中";
                break;
        }
        return Str;
    }
    /// <summary>
    /// All three parameters are always passed to Sel, but the SQL text references only those whose
    /// filters are active. An empty status choice adds no condition, and neither does a keyword
    /// that is empty or equals the box's hint text. The role choice adds owner-is-current-user (1),
    /// Leader equals the user name (2), or WebCoding contains it (3); 0 or empty adds none. Unlike
    /// Page_Load, the owner condition is added only for choice 1.
    /// </summary>
    protected void sech_Click(object sender, EventArgs e)
    {
        SqlParameter[] ps ={new SqlParameter("ProStatus", drSta.SelectedValue)
                            ,new SqlParameter("Name", "%"+key.Text.Trim()+"%")
                            ,new SqlParameter("UName", "")
        };
        string strSql = "IsSystem=0 And TypeID=1";
        if (drSta.SelectedValue != ""){strSql += " And  ProStatus = @ProStatus ";}
        if (key.Text != "" && key.Text != "输入名称过滤"){strSql += " And  Name like @Name ";}
        if (drJor.SelectedValue != "0" && drJor.SelectedValue != "")
        {
            switch (drJor.SelectedValue)
            {
                case "1":
                    strSql += " And UserID=" + buser.GetLogin().UserID;
                    break;
                case "2":
                    ps[2].Value = buser.GetLogin().UserName ?? "";
                    strSql += " And Leader=@UName";
                    break;
                case "3":
                    ps[2].Value = "%" + buser.GetLogin().UserName + "%";
                    strSql += " And WebCoding like @UName";
                    break;
                default:
                    break;
            }
        }
        dt = bll.Sel( strSql, "ID desc",ps);
        Page_list(dt);
    }
    /// <summary>
    /// Binds Repeater2 with info entries that meet three conditions, newest CreateTime first. The
    /// Inputer must be the current user name, the Type one of 0, 2, 4 or 6 to 10, and the ProID one
    /// of the user's own tasks. A null user name is sent as an empty string.
    /// </summary>
    protected void bind2()
    {
        SqlParameter[] ps = { new SqlParameter("Inputer", buser.GetLogin().UserName ?? "") };
        dt = new B_MisInfo().Sel("Inputer=@Inputer And Type in (0,2,4,6,7,8,9,10) And ProID in(select ID from ZL_Projects where IsSystem=0 And  TypeID=1 And UserID=" + buser.GetLogin().UserID + ") "
            , " CreateTime desc", ps);
        Repeater2.DataSource = dt;
        Repeater2.DataBind();
    }
}
