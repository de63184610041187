/*
 * Accepts the ReturnUrl query value as the wizard's continue target only when it is a local path.
 * After a user is created, it signs them in and redirects there, or to the site root otherwise.
 */
using System;
using System.Web.Security;
using System.Web.UI;

namespace SamplePanelbar.Account
{
    public partial class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            foreach (char c in url)
            {
                if (Char.IsControl(c))
                {
                    return false;
                }
            }
            // A leading '~' is dropped so app-relative paths are checked like rooted ones, e.g.
            // '~/x' becomes '/x'.
            if (url.StartsWith("~/", StringComparison.Ordinal))
            {
                url = url.Substring(1);
            }
            if (url[0] != '/')
            {
                return false;
            }
            // A lone '/' passes, but '//' and '/\' starts are rejected because browsers read them
            // as another host.
            return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // Checked again because the value could have changed since load; a null or non-local
            // value becomes the root.
            if (!IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
