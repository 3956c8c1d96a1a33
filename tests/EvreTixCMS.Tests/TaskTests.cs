/*
 * Drives the task pages end to end with Browser objects against one Site that serves the whole
 * class. AddTask and AddEvent post the add forms and read the new row's ID from a link on a list
 * page, so later steps can open, edit or view that row. Names carry site.Run so rows from other
 * runs on the same database are not matched. Each test signs in its own new user and checks the
 * returned HTML or queries the database through site.Query.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTixCMS.Tests
{
    public class TaskTests : IClassFixture<Site>
    {
        readonly Site site;

        /// <summary>
        /// xUnit builds one Site for the class and hands it to each test instance here.
        /// </summary>
        public TaskTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Adds a task through AddTasj.aspx and returns its ID from the task list.</summary>
        string AddTask(Browser b, string name, string fields = "")
        {
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=" + name + "&Button1=1" + fields);
            Assert.Contains("添加成功", b.Html);
            // The list page is loaded so LinkID can find the link text. If the name is not listed,
            // the returned ID is empty.
            b.Get("MIS/Task/");
            return b.LinkID(name);
        }

        /// <summary>Adds an event to the task through AddTaskInfo.aspx and returns its ID from TaskEvent.aspx.</summary>
        string AddEvent(Browser b, string tid, string title, string fields = "")
        {
            b.Post("MIS/Task/AddTaskInfo.aspx?TID=" + tid, "txtTitle=" + title + "&txtContent=正文" + title + "&Button1=1" + fields);
            // A saved event is confirmed by a redirect script to that task's TaskView.aspx in the
            // response body; Browser does not run the script.
            Assert.Contains("location.href='TaskView.aspx?ID=" + tid + "'", b.Html);
            b.Get("MIS/Task/TaskEvent.aspx?TID=" + tid);
            return b.LinkID(title);
        }

        [Fact]
        public void SignInReturnsToThePageAsked()
        {
            var b = new Browser(site.Base);
            b.Get("MIS/Task/AddTasj.aspx");
            // Without a sign-in, the request ends on the sign-in page, with the asked path
            // URL-encoded in ReturnUrl.
            Assert.Contains("/User/Login.aspx?ReturnUrl=%2fMIS%2fTask%2fAddTasj.aspx", b.Url);
            // An empty name keeps the browser on the sign-in page with the text checked below.
            b.Post(b.Url, "TxtUserName=&BtnLogin=1");
            Assert.Contains("请输入用户名", b.Html);
            // b.Url is still the sign-in URL with its ReturnUrl, so signing in leads back to
            // AddTasj.aspx.
            b.Post(b.Url, "TxtUserName=u" + site.Run + "&BtnLogin=1");
            Assert.EndsWith("/MIS/Task/AddTasj.aspx", b.Url);
            Assert.Contains("TextProName", b.Html);
            b = new Browser(site.Base);
            // A ReturnUrl that does not start with a single '/' is ignored, and the default page,
            // the task list, is used instead.
            b.Post("User/Login.aspx?ReturnUrl=http://localhost:1/", "TxtUserName=u" + site.Run + "&BtnLogin=1");
            Assert.EndsWith("/MIS/Task/", b.Url);
        }

        [Fact]
        public void AddTaskListsItAndRefusesAnEmptyOrUsedTitle()
        {
            var b = site.NewUser();
            string name = "新任务" + site.Run;
            AddTask(b, name);
            // After AddTask, b.Html is the list, whose row shows the name, an empty cell and the
            // user's name.
            Assert.Contains(name + "</a></td><td></td><td>" + b.Name + "<", b.Html);
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=&Button1=1");
            Assert.Contains("请输入任务标题", b.Html);
            // The same title is refused a second time, so the count below stays at 1.
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=" + name + "&Button1=1");
            Assert.Contains("此任务已存在", b.Html);
            b.Get("MIS/Task/");
            Assert.Contains("<span id=\"Allnum\">1</span>", b.Html);
        }

        [Fact]
        public void EditTaskShowsAndSavesItsValues()
        {
            var b = site.NewUser();
            string id = AddTask(b, "改前" + site.Run, "&TextProContent=内容甲&TextEndDate=2027-03-04&TextInputer=甲&TextJoiner=乙&DrProLevel=2");
            b.Get("MIS/Task/AddTasj.aspx?ID=" + id);
            Assert.Contains("value=\"甲\" name=\"TextInputer\"", b.Html);
            Assert.Contains("value=\"乙\" name=\"TextJoiner\"", b.Html);
            Assert.Contains("内容甲</textarea>", b.Html);
            Assert.Contains("selected=\"selected\" value=\"2\"", b.Html);
            b.Post("MIS/Task/AddTasj.aspx?ID=" + id, "TextProName=改后" + site.Run + "&TextInputer=丙&DrProLevel=3&Button1=1");
            Assert.Contains("修改成功", b.Html);
            b.Get("MIS/Task/AddTasj.aspx?ID=" + id);
            Assert.Contains("value=\"改后" + site.Run + "\" name=\"TextProName\"", b.Html);
            Assert.Contains("value=\"丙\" name=\"TextInputer\"", b.Html);
            Assert.Contains("selected=\"selected\" value=\"3\"", b.Html);
            // An edit posted by another user to the same ID must not change the stored Name, which
            // is checked in the database itself.
            site.NewUser().Post("MIS/Task/AddTasj.aspx?ID=" + id, "TextProName=他人" + site.Run + "&Button1=1");
            Assert.Equal("改后" + site.Run, site.Query("select Name from ZL_Projects where ID=" + id));
        }

        [Fact]
        public void AttachmentOfAnAllowedTypeIsUploaded()
        {
            var b = site.NewUser();
            string folder = Path.Combine(site.Root, "src/EvreTixCMS/UploadFiles/MIS/");
            // The third argument names the uploaded file, whose size defaults to 2 bytes.
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=附件" + site.Run + "&Button1=1", site.Run + ".txt");
            Assert.True(File.Exists(folder + site.Run + ".txt"));
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=附件二" + site.Run + "&Button1=1", site.Run + ".exe");
            Assert.Contains("该类型文件不能上传", b.Html);
            Assert.False(File.Exists(folder + site.Run + ".exe"));
            // A file of 600000 bytes with an allowed extension must still not be saved.
            b.Post("MIS/Task/AddTasj.aspx", "TextProName=附件三" + site.Run + "&Button1=1", "big" + site.Run + ".txt", 600000);
            Assert.False(File.Exists(folder + "big" + site.Run + ".txt"));
        }

        [Fact]
        public void ListFiltersByStatusNameAndRoleAndPages()
        {
            var b = site.NewUser();
            // The user has 16 tasks and the first page shows 15. Page 2's first link is the
            // earliest task added, so the list puts the newest tasks first.
            for (int i = 1; i <= 15; i++)
                AddTask(b, "列表" + i + "号" + site.Run);
            // This task names the user in TextInputer and among the joiners, so role filters 2 and
            // 3 below each return it alone.
            AddTask(b, "我负责" + site.Run, "&TextInputer=" + b.Name + "&TextJoiner=甲," + b.Name);
            Assert.Contains("<span id=\"Allnum\">16</span>", b.Html);
            Assert.Equal(15, Regex.Matches(b.Html, "TaskView.aspx").Count);
            b.Get("MIS/Task/?CurrentPage=2");
            Assert.Equal("列表1号" + site.Run, Regex.Match(b.Html, "TaskView.aspx\\?ID=\\d+\">(.*?)<").Groups[1].Value);
            // Each post changes one part of this search. Its key holds site.Run, so only this
            // run's tasks are counted.
            string search = "drSta=&drJor=0&key=" + site.Run + "&Button1=1";
            b.Post("MIS/Task/", search.Replace("key=", "key=列表2号"));
            Assert.Contains("<span id=\"Allnum\">1</span>", b.Html);
            // drSta=0 matches all 16 new tasks and drSta=2 matches none; drJor=1 also keeps all
            // 16.
            b.Post("MIS/Task/", search.Replace("drSta=", "drSta=0"));
            Assert.Contains("<span id=\"Allnum\">16</span>", b.Html);
            b.Post("MIS/Task/", search.Replace("drSta=", "drSta=2"));
            Assert.Contains("<span id=\"Allnum\">0</span>", b.Html);
            b.Post("MIS/Task/", search.Replace("drJor=0", "drJor=1"));
            Assert.Contains("<span id=\"Allnum\">16</span>", b.Html);
            foreach (string role in new[] { "2", "3" })
            {
                b.Post("MIS/Task/", search.Replace("drJor=0", "drJor=" + role));
                Assert.Contains("<span id=\"Allnum\">1</span>", b.Html);
                Assert.Contains("我负责" + site.Run, b.Html);
            }
        }

        [Fact]
        public void TaskViewShowsTheTaskAndItsImportantEvents()
        {
            var b = site.NewUser();
            // The requirements text holds '<', so the view must show it HTML-encoded.
            string tid = AddTask(b, "查看" + site.Run, "&TextProContent=要求<1甲&TextInputer=乙");
            // Both events have type 2, but only the first sets ckElit, and the view lists only
            // that one.
            AddEvent(b, tid, "重要事件", "&drType=2&ckElit=on");
            AddEvent(b, tid, "平常事件", "&drType=2");
            b.Get("MIS/Task/TaskView.aspx?ID=" + tid);
            Assert.Contains("<span id=\"lblName\">查看" + site.Run + "</span>", b.Html);
            Assert.Contains("<span id=\"lblLeader\">乙</span>", b.Html);
            Assert.Contains("<span id=\"lblRequirements\">要求&lt;1甲</span>", b.Html);
            Assert.Contains("<td>计划</td><td><a href=\"TaskInfoView.aspx?TID=" + tid + "&ID=", b.Html);
            Assert.Contains(">重要事件</a>", b.Html);
            Assert.DoesNotContain("平常事件", b.Html);
        }

        [Fact]
        public void AddAndEditAnEvent()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "事件" + site.Run);
            // drType 7 and drLevel 2 are read back below as the selected options.
            string id = AddEvent(b, tid, "汇报甲", "&drType=7&drLevel=2&ckElit=on");
            // An edit posted by another user must leave the event as it was, which the checks
            // below confirm.
            site.NewUser().Post("MIS/Task/AddTaskInfo.aspx?TID=" + tid + "&ID=" + id, "txtTitle=他人&Button1=1");
            b.Get("MIS/Task/AddTaskInfo.aspx?TID=" + tid + "&ID=" + id);
            Assert.Contains("name=\"ckElit\" checked=\"checked\"", b.Html);
            Assert.Contains("selected=\"selected\" value=\"7\"", b.Html);
            Assert.Contains("selected=\"selected\" value=\"2\"", b.Html);
            Assert.Contains("正文汇报甲</textarea>", b.Html);
            // Posting back to the edit URL saves the change, after which both the event list and
            // the task list show the new title.
            b.Post(b.Url, "txtTitle=汇报乙&drType=8&drLevel=1&Button1=1");
            Assert.Contains("修改成功", b.Html);
            b.Get("MIS/Task/TaskEvent.aspx?TID=" + tid);
            Assert.Contains("<td>日志</td><td><a href=\"TaskInfoView.aspx?TID=" + tid + "&ID=" + id + "\">汇报乙</a>", b.Html);
            b.Get("MIS/Task/");
            Assert.Contains("TaskInfoView.aspx?TID=" + tid + "&ID=" + id + "\">汇报乙</a>", b.Html);
        }

        [Fact]
        public void EventListKeepsToTypeStatusAndWords()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "筛选" + site.Run);
            string done = AddEvent(b, tid, "计划一", "&drType=2");
            AddEvent(b, tid, "待办二", "&drType=4");
            // Posting __EVENTTARGET=lbtSet raises the lbtSet control and changes the first event's
            // status, so sta=1 matches it and sta=0 matches the other event.
            b.Post("MIS/Task/TaskInfoView.aspx?TID=" + tid + "&ID=" + done, "__EVENTTARGET=lbtSet");
            string list = "MIS/Task/TaskEvent.aspx?TID=" + tid;
            // Type, sta and keys must each, on their own, keep the first event and drop the
            // second.
            foreach (string query in new[] { "&Type=2", "&sta=1", "&keys=划" })
            {
                b.Get(list + query);
                Assert.Contains("计划一", b.Html);
                Assert.DoesNotContain("待办二", b.Html);
            }
            b.Get(list + "&Type=4&sta=0&keys=办");
            Assert.Contains("待办二", b.Html);
        }

        [Fact]
        public void SummaryIsSavedAndEdited()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "总结" + site.Run);
            b.Post("MIS/Task/AddTotal.aspx?TID=" + tid, "txtContent=第一版&Button1=1");
            Assert.Contains("添加成功", b.Html);
            // The summary is found through its stored row: Type 1, the task ID and a title made
            // from the task name plus a fixed suffix.
            string id = site.Query("select ID from ZL_MisInfo where Type=1 and ProID=" + tid + " and Title='总结" + site.Run + "总结'");
            b.Get("MIS/Task/AddTotal.aspx?TID=" + tid + "&ID=" + id);
            Assert.Contains("第一版</textarea>", b.Html);
            b.Post(b.Url, "txtContent=第二版&Button1=1");
            Assert.Equal("第二版", site.Query("select Content from ZL_MisInfo where ID=" + id));
            // A post from another user to the same edit URL must leave the content unchanged.
            site.NewUser().Post(b.Url, "txtContent=他人&Button1=1");
            Assert.Equal("第二版", site.Query("select Content from ZL_MisInfo where ID=" + id));
        }

        [Fact]
        public void EventViewShowsWhatWasSaved()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "详情" + site.Run);
            b.Get("MIS/Task/TaskInfoView.aspx?TID=" + tid + "&ID=" + AddEvent(b, tid, "求助甲", "&drType=6&drLevel=3"));
            // Each span must hold exactly the saved title, content and user name, or the text
            // shown for the type, level and status.
            foreach (string label in new[] { "lblTitle\">求助甲", "lblType\">求助", "lblLevel\">重要且紧急", "lblProStatus\">进行中", "lblInputer\">" + b.Name, "lblContent\">正文求助甲" })
                Assert.Contains("<span id=\"" + label + "</span>", b.Html);
        }

        [Fact]
        public void MarkAnEventDone()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "完成" + site.Run);
            string view = "MIS/Task/TaskInfoView.aspx?TID=" + tid + "&ID=" + AddEvent(b, tid, "待办甲");
            // The other user's post must leave the status as it was, and only b's post below
            // changes it.
            site.NewUser().Post(view, "__EVENTTARGET=lbtSet");
            b.Get(view);
            Assert.Contains("lblProStatus\">进行中<", b.Html);
            b.Post(view, "__EVENTTARGET=lbtSet");
            b.Get(view);
            Assert.Contains("lblProStatus\">已完成<", b.Html);
            b.Get("MIS/Task/TaskEvent.aspx?TID=" + tid);
            Assert.Contains("<td>已完成</td>", b.Html);
        }

        [Fact]
        public void CommentReturnsToTheEventWhichListsIt()
        {
            var b = site.NewUser();
            string tid = AddTask(b, "评论" + site.Run);
            string view = "TaskInfoView.aspx?TID=" + tid + "&ID=" + AddEvent(b, tid, "记录甲");
            // The comment form is posted on the event view itself, and the reply's script points
            // back to that same view.
            b.Post("MIS/Task/" + view, "TextProContent=评论一&Button1=1");
            Assert.Contains("location.href='" + view + "'", b.Html);
            b.Get("MIS/Task/" + view);
            Assert.Contains("<span id=\"Allnum\">1</span>", b.Html);
            Assert.Contains("<br />评论一", b.Html);
            b.Get("MIS/Task/TaskEvent.aspx?TID=" + tid);
            // A single TaskInfoView link shows the comment was not listed as an event of its own.
            Assert.Single(Regex.Matches(b.Html, "TaskInfoView.aspx"));
        }
    }
}
