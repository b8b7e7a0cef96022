// Stand-in for the maker's GEObüro libraries (VELVORA.GEObüro): the grid column initializer and the mail program.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using Autofac;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace VELVORA.GEObüro.XtraGrid
{
    public class AutoGridColumnInitializer
    {
        private GridControl gridControl;

        public AutoGridColumnManager AutoGridColumnManager { get; } = new AutoGridColumnManager();

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                gridControl = value;
                gridControl.DataSourceChanged += (_, __) => AddMissingColumns();
            }
        }

        // Plain: one read-only column for each item value property the view lacks; foreign keys stay numbers.
        private void AddMissingColumns()
        {
            var view = (GridView)gridControl.MainView;
            foreach (PropertyDescriptor property in gridControl.ItemProperties)
                if ((property.PropertyType.IsValueType || property.PropertyType == typeof(string)) && view.Columns.All(c => c.FieldName != property.Name))
                    view.Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.Name, Visible = true, VisibleIndex = view.Columns.Count, OptionsColumn = { ReadOnly = true } });
        }
    }

    public class AutoGridColumnManager
    {
        public Dictionary<string, string> ForeignKeyColumnNames { get; } = new Dictionary<string, string>();
        public ContainerBuilder ContainerBuilder { get; } = new ContainerBuilder();
    }
}

namespace VELVORA.GEObüro.Forms.Mail
{
    public enum MailSenderType
    {
        Outlook,
        SimpleMAPI,
    }

    public class MailSenderAttachment
    {
        public MailSenderAttachment(string path, bool deleteAfterSend)
        {
            Path = path;
        }

        public string Path { get; }
    }

    // Plain stand-in for the mail program: the mail is written as an .eml file into a folder under the temp folder.
    public class MailSender
    {
        public MailSender(MailSenderType type)
        {
        }

        public static bool IsOutlookStandard => false;

        public static string MailFolder => Path.Combine(Path.GetTempPath(), "GEObüro-Mail");

        public string Send(string to, string subject, string body, IEnumerable<MailSenderAttachment> attachments, bool showDialog)
        {
            const string boundary = "GEObuero-Mail-Boundary";
            var mail = new StringBuilder()
                .Append($"To: {to}\r\nSubject: {subject}\r\nX-Unsent: 1\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"{boundary}\"\r\n\r\n")
                .Append($"--{boundary}\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n{body}\r\n");
            foreach (var attachment in attachments)
                mail.Append($"--{boundary}\r\nContent-Type: application/octet-stream; name=\"{Path.GetFileName(attachment.Path)}\"\r\n")
                    .Append($"Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"{Path.GetFileName(attachment.Path)}\"\r\n\r\n")
                    .Append(Convert.ToBase64String(File.ReadAllBytes(attachment.Path), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            mail.Append($"--{boundary}--\r\n");
            Directory.CreateDirectory(MailFolder);
            var path = Path.Combine(MailFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
            File.WriteAllText(path, mail.ToString());
            return path;
        }
    }
}
