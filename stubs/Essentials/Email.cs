// Stand-in for Xamarin.Essentials' e-mail types: the message and its attachments.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Holds an e-mail's subject, body and attachment file paths.
    /// </summary>
    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public class EmailAttachment
    {
        public EmailAttachment(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
