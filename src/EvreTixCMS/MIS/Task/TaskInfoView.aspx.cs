/*
 * Shows one info entry (ID) under its task (TID), with a paged list of replies to it. Replies are
 * MisInfo rows of Type 21 whose ProID holds the entry's ID: Button_Click writes them that way, and
 * Page_Load reads them back with the same condition. lbtSet_Click lets the entry's inputer set its
 * Status to 1. GetStatus, GetLevel and GetType map stored codes to labels.
 */
using System;
using System.Data;
using EvreTix.Components;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;

public partial class MIS_Task_TaskInfoView : System.Web.UI.Page
{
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
            // TID only supplies the task name; if no task is found, lblName keeps its markup
            // value.
            if (Request.QueryString["TID"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["TID"]);
                mpro = bpro.SelectByID(id);
                if (mpro != null)
                {
                    lblName.Text = HttpUtility.HtmlEncode(mpro.Name);
                }
            }
            if (Request.QueryString["ID"] != null)
            {
                int id = DataConverter.CLng(Request.QueryString["ID"]);
                model = bll.SelReturnModel(id);
                // Record text is HTML-encoded into the labels, and Button_Click decodes lblTitle
                // again so the reply carries the original title.
                lblTitle.Text = HttpUtility.HtmlEncode(model.Title);
                lblProStatus.Text = GetStatus(model.Status);
                lblCreateTime.Text = model.CreateTime.ToString();
                lblType.Text = GetType(model.Type);
                lblLevel.Text = GetLevel(model.Level);
                lblInputer.Text = HttpUtility.HtmlEncode(model.Inputer);
                lblContent.Text = HttpUtility.HtmlEncode(model.Content);
                lblJoiner.Text = model.IsShare;
            }
            // Replies are selected by ProID equal to the entry ID together with Type 21, the same
            // pair Button_Click writes.
            dt = bll.Sel("ProID=" + DataConverter.CLng(Request.QueryString["ID"]) + " And Type=21", "");
            Page_list(dt);
        }
    }
    protected void lbtSet_Click(object sender, EventArgs e)
    {
        int id = DataConverter.CLng(Request.QueryString["ID"]);
        model = bll.SelReturnModel(id);
        // Only a user whose name equals the entry's Inputer can set Status to 1. Nothing is
        // rebound in this handler.
        if (model != null && model.Inputer == buser.GetLogin().UserName)
        {
            bll.Update("Status = 1", "ID=" + id);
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
    /// Maps levels 0 to 3 to labels, and any other value falls back to the level-0 label.
    /// </summary>
    protected string GetLevel(int level)
    {
        switch (level)
        {
            case 0:
                return "不重要不紧急";
            case 1:
                return "重要";
            case 2:
                return "紧急";
            case 3:
                return "重要且紧急";
            default:
                return "不重要不紧急";
        }
    }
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
    /// <summary>
    /// Posts a reply. When ID is present, the loaded entry is reused as the model and its fields
    /// are replaced before bll.insert. The fields become Type 21, ProID set to the entry's ID, the
    /// current user as Inputer, level 0, MID 0 and IsElit 0. The alert then sends the browser back
    /// to this page with TID and ID URL-encoded, so the list shows the new reply.
    /// </summary>
    protected void Button_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            model = bll.SelReturnModel(id);
        }
        model.Title = HttpUtility.HtmlDecode(lblTitle.Text);
        model.Content = TextProContent.Text;
        model.CreateTime = System.DateTime.Now;
        model.ProID = DataConverter.CLng(Request.QueryString["ID"]);
        model.MID = 0;
        model.Inputer = buser.GetLogin().UserName;
        model.Type = 21;
        model.Level = 0;
        model.IsShare = lblJoiner.Text;
        model.IsElit = 0;
        bll.insert(model);
        function.JsAlert("发表成功！", "TaskInfoView.aspx?TID=" + HttpUtility.UrlEncode(Request.QueryString["TID"]) + "&ID=" + HttpUtility.UrlEncode(Request.QueryString["ID"]));
    }
    /// <summary>
    /// Uses the same paging as the task list: the page comes from DropDownList1, else CurrentPage,
    /// is clamped to at least 1, and shows 15 rows per page. The links carry ID and TID,
    /// URL-encoded, so a page change reloads the same entry. For example, ID=5 and TID=2 on page 2
    /// of 3 give a previous link with Currentpage=1 and a next link with Currentpage=3.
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
        string ids = "ID=" + HttpUtility.UrlEncode(Request["ID"]) + "&TID=" + HttpUtility.UrlEncode(Request["TID"]);
        Toppage.Text = "<a href=?Currentpage=0&" + ids + ">首页</a>";
        Prevpage.Text = "<a href=?" + ids + "&Currentpage=" + lastpage + ">上一页</a>";
        Downpage.Text = "<a href=?" + ids + "&Currentpage=" + downpage + ">下一页</a>";
        Endpage.Text = "<a href=?" + ids + "&Currentpage=" + endpage + ">尾页</a>";
        Nowpage.Text = page.ToString();
        PageCount.Text = maxpage.ToString();
        PageSize.Text = pdssOrders.PageSize.ToString();
        // Page numbers are added only on the first request, so a postback does not append them
        // again.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= maxpage; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    
}
