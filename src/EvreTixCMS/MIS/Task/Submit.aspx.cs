/*
 * Code-behind for the task submit page; its load handler does nothing, so only the markup renders.
 */
using System;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_Task_Submit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
