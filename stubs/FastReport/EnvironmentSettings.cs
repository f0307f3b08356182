// Stand-in for FastReport's EnvironmentSettings and the settings it carries (designer, e-mail,
// preview, report). Only the preview's window text and icon are used by this stand-in.
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using FastReport.Design;
using FastReport.Export.Email;
using FastReport.Utils;

namespace FastReport
{
    public class EnvironmentSettings : Component
    {
        /// <summary>
        /// These settings live on this instance only in this stub; FastReport's EnvironmentSettings
        /// keeps them, like PreviewSettings, in its static Config, shared by every instance.
        /// </summary>
        public DesignerSettings DesignerSettings { get; set; } = new DesignerSettings();
        public EmailSettings EmailSettings { get; set; } = new EmailSettings();
        public ReportSettings ReportSettings { get; set; } = new ReportSettings();
        public UIStyle UIStyle { get; set; }

        public PreviewSettings PreviewSettings
        {
            get { return Config.PreviewSettings; }
            set { Config.PreviewSettings = value ?? new PreviewSettings(); }
        }
    }

    public class PreviewSettings
    {
        public Icon Icon { get; set; }
        public string Text { get; set; } = "";
    }

    public class ReportSettings
    {
    }

    internal static class Config
    {
        public static PreviewSettings PreviewSettings = new PreviewSettings();
    }
}

namespace FastReport.Design
{
    public class DesignerSettings
    {
        public DbConnection ApplicationConnection { get; set; }
        public Font DefaultFont { get; set; }
        public Icon Icon { get; set; }
        public DesignerRestrictions Restrictions { get; set; } = new DesignerRestrictions();
        public string Text { get; set; } = "";
    }

    public class DesignerRestrictions
    {
    }
}

namespace FastReport.Export.Email
{
    public class EmailSettings
    {
        public string Address { get; set; } = "";
        public string Host { get; set; } = "";
        public string MessageTemplate { get; set; } = "";
        public string Name { get; set; } = "";
        public string Password { get; set; } = "";
        public string UserName { get; set; } = "";
    }
}
