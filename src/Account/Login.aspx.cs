/*
 * Points the register link at the register page and passes the incoming ReturnUrl query value
 * along.
 */
using System;
using System.Web.UI;

namespace SamplePanelbar.Account
{
    public partial class Login : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + System.Web.HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
