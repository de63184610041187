/*
 * Code-behind for a page whose empty load handler leaves everything to markup.
 */
using System;
using System.Web.UI;

namespace SamplePanelbar.Account
{
    public partial class ChangePassword : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
