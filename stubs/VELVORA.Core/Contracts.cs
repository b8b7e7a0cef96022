// Stand-in for the maker's framework VELVORA.Core: talking to the user.
using System;
using System.Windows.Forms;
using VELVORA.Core.Contracts;
using VELVORA.Core.Extensions;

namespace VELVORA.Core.Contracts
{
    public interface IUserCommunicator
    {
        void Info(string title, string text);
        void Error(string title, string text, Exception exception);
    }

    public interface ISplashScreen
    {
        void Show();
        void Hide();
        void SetText(string text);
    }
}

namespace VELVORA.Core.Exceptions
{
    public class UserCommunicatorException : Exception
    {
        public UserCommunicatorException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}

namespace VELVORA.Core.Extensions
{
    public static class ExceptionExtensions
    {
        public static string GetMessages(this Exception exception)
        {
            var text = exception.Message;
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
                text += Environment.NewLine + inner.Message;
            return text;
        }
    }
}

namespace VELVORA.Core.Forms
{
    public class MessageBoxUserCommunicator : IUserCommunicator
    {
        public void Info(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Error(string title, string text, Exception exception)
        {
            var details = exception == null || exception.Message == text ? exception?.InnerException : exception;
            MessageBox.Show(details == null ? text : text + Environment.NewLine + Environment.NewLine + details.GetMessages(), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
