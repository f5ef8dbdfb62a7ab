/*
 * Holds a mail message's addresses, subject, body, priority and settings, and saves a plain-text
 * rendering of it to a file. The constructor starts the recipient lists empty. ToString renders
 * only From, the To list and Body, and SaveAs writes exactly that text, so no other field affects
 * the saved file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Studio.Network.Mail
{
    #region ENUMS
    #region EmailPriority
    /// <summary>
    /// Normal is listed first, so it is the zero value and the priority of every new Email until
    /// Priority is set.
    /// </summary>
    public enum EmailPriority { Normal, Low, High }
    #endregion
    #region EmailElements
    public enum EmailElements { FROM, TO, BCC, CC, SUBJECT, BODY, ATTACHMENT, PRIORITY, UNSUPPORTED }
    #endregion
    #endregion

    public class Email
    {
        #region PRIVATE FIELDS
        private EmailAddress _from;
        private IList<EmailAddress> _to;
        private IList<EmailAddress> _bcc;
        private IList<EmailAddress> _cc;

        private EmailAddress _sender;
        private EmailAddress _replyTo;

        private EmailPriority _priority;

        private string _subject;
        private string _body;

        private string _header;

        private Encoding _subjectEncoding = Encoding.Default;
        private Encoding _bodyEncoding = Encoding.Default;
        #endregion

        #region PUBLIC PROPERTIES
        public EmailAddress Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        public EmailAddress ReplyTo
        {
            get { return _replyTo; }
            set { _replyTo = value; }
        }
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }
        public EmailAddress From
        {
            get { return _from; }
            set { _from = value; }
        }
        public IList<EmailAddress> To
        {
            get { return _to; }
            set { _to = value; }
        }
        public IList<EmailAddress> CC
        {
            get { return _cc; }
            set { _cc = value; }
        }
        public IList<EmailAddress> Bcc
        {
            get { return _bcc; }
            set { _bcc = value; }
        }
        public EmailPriority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        #endregion

        #region CTOR
        /// <summary>
        /// Only the recipient lists are created; From, Subject and Body stay null, and the To
        /// setter accepts null, which ToString cannot iterate.
        /// </summary>
        public Email()
        {
            _cc = new List<EmailAddress>();
            _bcc = new List<EmailAddress>();
            _to = new List<EmailAddress>();
        }
        #endregion

        #region PUBLIC METHODS
        public override string ToString()
        {
            string content = string.Empty;

            content += string.Format("MAIL FROM:{0}\r\n", _from);
            content += "RCPT TO:";
            for (int i = 0; i < _to.Count; i++)
            {
                content += _to[i];
                // The comma goes after every address but the last, so there is no trailing
                // separator.
                if (i != _to.Count - 1) content += ",";
            }
            content += "\r\n\r\n";
            content += _body;
            return content;
        }
        /// <summary>
        /// Failures are written to debug output and rethrown, so callers still see them.
        /// </summary>
        public void SaveAs(string file)
       {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {

                string path = Path.GetDirectoryName(file);
                // A bare file name yields an empty directory, meaning the current one, so nothing
                // is created.
                if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                    Directory.CreateDirectory(path);

                if (File.Exists(file))
                {
                    // Clearing ReadOnly first lets an existing read-only file be opened, and
                    // Truncate drops its older, possibly longer, content.
                    File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
                    fs = File.Open(file, FileMode.Truncate, FileAccess.Write);
                }
                else
                    fs = File.Open(file, FileMode.OpenOrCreate, FileAccess.Write);

                sw = new StreamWriter(fs);
                sw.Write(ToString());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                // The caller must learn that the message was not saved.
                throw;
            }
            finally
            {
                // The writer is closed first so its buffered text is flushed into the stream
                // before the stream closes.
                if (null != sw) sw.Close();
                if (null != fs) fs.Close();
            }
        }
        #endregion
    }
}
