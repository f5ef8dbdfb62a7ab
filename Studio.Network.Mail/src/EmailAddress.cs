/*
 * Holds one mail address and an optional display name, checked against a regular expression. The
 * one-argument constructor takes a bare address or text with the address in angle brackets,
 * splitting off the name. ParseEmailAddress turns its failures into null, and ToString writes the
 * parts back as name<address>.
 */
using System;
using System.Text.RegularExpressions;

namespace Studio.Network.Mail
{
    public class EmailAddress
    {
        #region VALIDATE PATTERN
        public static string EMAIL_PATTERN = @"^[\w|-]+@([a-zA-Z_0-9]+?\.)+[a-zA-Z]{2,4}$";
        #endregion

        #region VALIDATE EMAIL
        public static bool Validate(string address)
        {
            Regex r = new Regex(EMAIL_PATTERN);
            return r.IsMatch(address);
        }
        #endregion

        #region PRIVATE FIELDS
        private string _address;
        private string _displayName;
        #endregion

        #region PUBLIC PROPERTIES
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
        #endregion

        #region CTOR
        public EmailAddress(string address)
        {
            if (Validate(address)) _address = address;
            else
            {
                string pattern = EMAIL_PATTERN;
                if (pattern.StartsWith(@"^[")) pattern = pattern.Remove(0, 2);
                if (pattern.EndsWith(@"$")) pattern = pattern.Substring(0, pattern.Length - 1);
                string bracketedPattern = string.Format(@"<[{0}>", pattern);
                Match m = Regex.Match(address, bracketedPattern);
                if (m.Length <= 0) throw new ArgumentException();
                _address = m.Value.Trim("<>".ToCharArray());
                _displayName = address.Replace(m.Value, "").Trim(" \r\n\t".ToCharArray());
            }
        }
        /// <summary>
        /// Any failure, including a null address rejected by the regex, is logged and yields null.
        /// </summary>
        public static EmailAddress ParseEmailAddress(string address)
        {
            try
            {
                return new EmailAddress(address);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            return null;
        }

        public EmailAddress(string address, string displayName)
        {
            if (!Validate(address)) throw new ArgumentException();
            _address = address;
            _displayName = displayName;
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Without a display name this renders as "&lt;address&gt;".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}<{1}>", _displayName, _address);
        }
        #endregion
    }
}
