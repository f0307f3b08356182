// Stand-in for Microsoft.Office.Interop.Outlook (the Outlook mail program, reached through COM).
// The mail program is a host: this plain stand-in keeps every mail item it is given, so a run or a
// test can read what would have been sent (to, cc, subject, body, attachments).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

    /// <summary>
    /// The mail program. Saved items are kept in Drafts and displayed ones in Displayed, in the
    /// order they came.
    /// </summary>
    public class Application
    {
        public static readonly List<MailItem> Drafts = new List<MailItem>();
        public static readonly List<MailItem> Displayed = new List<MailItem>();

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class MailItem
    {
        public string To { get; set; }
        public string CC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void Save()
        {
            if (!Application.Drafts.Contains(this))
                Application.Drafts.Add(this);
        }

        /// <summary>
        /// Showing the mail window belongs to the mail program; the stand-in records the item.
        /// </summary>
        public void Display(object modal)
        {
            Application.Displayed.Add(this);
        }
    }

    public class Attachment
    {
        public string PathName { get; set; }
        public string DisplayName { get; set; }
        public OlAttachmentType Type { get; set; }
        public int Position { get; set; }
    }

    public class Attachments : List<Attachment>
    {
        public Attachment Add(object source, object type, object position, object displayName)
        {
            Attachment a = new Attachment
            {
                PathName = source as string,
                Type = type is OlAttachmentType ? (OlAttachmentType)type : OlAttachmentType.olByValue,
                Position = position is int ? (int)position : 0,
                DisplayName = displayName as string,
            };
            Add(a);
            return a;
        }
    }
}
