/*
 * Creates or edits a task record (an M_Projects row with TypeID 1) for the logged-in user. On the
 * first load, Page_Load fills the form from the record named by the ID query value. Button_Click
 * rebuilds the model from the posted form and calls getFilePath to store any attached file. It
 * then either updates that record or inserts a new one after a duplicate-name check. The mps field
 * carries the record loaded by ID into the save, so the update keeps its key.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.Model;
using EvreTix.BLL;

public partial class MIS_Task_AddTasj : System.Web.UI.Page
{
    EvreTix.BLL.B_User buser = new B_User();
    /// <summary>
    /// Starts as an empty model for inserts and is replaced by the loaded record when an ID is
    /// present.
    /// </summary>
    M_Projects mps = new M_Projects();
    B_Projects bps = new B_Projects();

    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin("/MIS/Task/AddTasj.aspx");
        buser.GetLogin();
        // Prefilling only on the first request keeps a postback from overwriting the values the
        // user just typed before Button_Click reads them.
        if (!IsPostBack && Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            mps = bps.SelectByID(id);
            TextProName.Text = mps.Name;
            TextProContent.Text = mps.Requirements;
            TextEndDate.Text = mps.CompletionTime.ToString();
            DrProLevel.SelectedValue = mps.ProjectLevel.ToString();
            TextInputer.Text = mps.Leader;
            TextJoiner.Text = mps.WebCoding;
        }

    }
    protected void Button_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            mps = bps.SelectByID(id);
            if (mps.UserID != buser.GetLogin().UserID)
                function.JsAlert("无权修改此任务！", "Default.aspx");
        }
        mps.Name = Request.Form["TextProName"];
        // These fixed values are written on both paths. An edit therefore resets TypeID, Price,
        // AuditStatus, ProStatus, IsSystem, UserInfo and Rating, and reassigns UserID and
        // BeginTime as well.
        mps.TypeID = 1;
        mps.Price = 0;
        mps.UserID = buser.GetLogin().UserID;
        mps.Requirements = Request.Form["TextProContent"];
        mps.BeginTime = System.DateTime.Now;
        mps.Leader = TextInputer.Text;
        mps.CompletionTime = DataConverter.CDate(TextEndDate.Text);
        mps.ProjectLevel = DataConverter.CLng(DrProLevel.SelectedValue);
        mps.AuditStatus = 1;
        mps.ProStatus = 0;
        mps.IsSystem = false;
        mps.UserInfo = "";
        mps.WebCoding = TextJoiner.Text;
        mps.Rating = 0;
        // Any attached file is saved before the record is written.
        getFilePath();
        if (Request.QueryString["ID"] != null)
        {
            bps.GetUpdate(mps);
            function.JsAlert("修改成功！", "Default.aspx");
        }
        else
        {
            if (TextProName.Text.Trim() != null && TextProName.Text.Trim() != "")
            {
                // SelByName looks for existing rows with the trimmed title, and any match stops
                // the insert with a message instead.
                DataTable dt = bps.SelByName(TextProName.Text.Trim());
                if (dt.Rows.Count > 0)
                {
                    LblMessage.Text = "<font color=red>此任务已存在，请重新输入！</font>";
                    return;
                }
                else
                {
                    mps.Name = Request.Form["TextProName"];
                    // ApplicationTime is set only on this insert path, so an edit keeps the stored
                    // value.
                    mps.ApplicationTime = System.DateTime.Now;
                    int a = bps.GetInsert(mps);
                    if (a > 0)
                    {
                        // After GetInsert reports a positive result, the title is queried again,
                        // and the success script is written only if the new row is found.
                        DataTable dt1 = bps.SelByName(TextProName.Text.Trim());
                        if (dt1 != null && dt1.Rows.Count > 0)
                        {
                            Response.Write("<script>alert('添加成功！！！');location.href='Default.aspx';</script>");
                            LblMessage.Text = "";
                        }
                    }
                }
            }
            else
            {
                LblMessage.Text = "<font color=red>请输入任务标题</font>";
            }
        }
    }
    /// <summary>
    /// Saves the posted Files upload under UploadDir/MIS/ and returns its site-relative path. The
    /// lowercased extension must equal one of the '|'-separated UploadFileExts entries with a dot
    /// prefixed: with "jpg|png", "A.PNG" gives ".png" and matches. A file over 512000 bytes (500 ×
    /// 1024) returns "" before anything is saved. filepath is filled as soon as a file is present,
    /// so a disallowed extension still returns the path while lbMsg reports the refusal; with no
    /// file it returns "".
    /// </summary>
    public string getFilePath()
    {
        bool ok = false;
        string filepath = "";
        string fileext = "";
        string uppath = Server.MapPath("/" + SiteConfig.SiteOption.UploadDir + "/MIS/");
        string exp = SiteConfig.SiteOption.UploadFileExts;
        string[] tempchar = exp.Split('|');
        if (Files.HasFile)
        {
            fileext = Path.GetExtension(Files.FileName).ToLower();
            filepath = "/" + SiteConfig.SiteOption.UploadDir + "/MIS/" + Files.FileName;
            for (int i = 0; i < tempchar.Length; i++)
            {
                if (fileext == "." + tempchar[i])
                {
                    ok = true;
                }
            }
            int size = 512000;//1k=1024 1m=1048576
            if (Files.PostedFile.ContentLength > size)
            {
                lbMsg.Text = "你的文件过大,单个附件小于 500KB";
                return "";
            }
        }
        if (ok == true)
        {
            try
            {
                // The target folder is created before SaveAs, and the file keeps the name the
                // client sent.
                FileSystemObject.CreateFileFolder(uppath, HttpContext.Current);
                Files.PostedFile.SaveAs(uppath + Files.FileName);
            }
            catch (Exception ex)
            {
                lbMsg.Text = "文件不符合,只能上传 " + SiteConfig.SiteOption.UploadFileExts + "类型的附件" + ex.Message;
            }
        }
        else
        {
            // An empty fileext means no file was posted, so nothing is reported.
            if (fileext != "")
                lbMsg.Text = "该类型文件不能上传或者该文件不可用";
        }
        return filepath;
    }
}
