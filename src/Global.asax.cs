using System;

namespace DataGridVB
{
    /// <summary>
    /// Application class; each event handler here is empty, so no application or session events
    /// change any request.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        #region Component Designer Generated Code

        /// <summary>
        /// Builds the component container before any event runs.
        /// </summary>
        public Global()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }

        //Required by the Component Designer
        private System.ComponentModel.IContainer components;

        //注意: 以下过程是组件设计器的必需过程
        //可以使用组件设计器修改此过程。
        //不要使用代码编辑器修改它。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Nothing is set up at start, so every page reads its connection string from the app
        /// settings on each request.
        /// </summary>
        public void Application_Start(object sender, EventArgs e)
        {
            // Fires when the application is started
        }

        public void Session_Start(object sender, EventArgs e)
        {
            // Fires when the session is started
        }

        public void Application_BeginRequest(object sender, EventArgs e)
        {
            // Fires at the beginning of each request
        }

        public void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // Fires upon attempting to authenticate the use
        }

        /// <summary>
        /// Errors are not handled here, so unhandled page exceptions go to the default ASP.NET
        /// error handling.
        /// </summary>
        public void Application_Error(object sender, EventArgs e)
        {
            // Fires when an error occurs
        }

        public void Session_End(object sender, EventArgs e)
        {
            // Fires when the session ends
        }

        public void Application_End(object sender, EventArgs e)
        {
            // Fires when the application ends
        }
    }
}
