/*
 * Checks text cutting and the mail classes against literal expected strings, so the expected
 * values fix the exact output format. Cut is tested through edge cases, addresses through parsing,
 * validation and formatting, and Email through its text form and saving to disk, including CRLF
 * line ends and no space before the angle bracket.
 */
using System;
using System.IO;
using Studio.Foundation.Text;
using Studio.Network.Mail;
using Xunit;

namespace Studio.Tests
{
    public class TextTests
    {
        /// <summary>
        /// Cut's edge cases: a missing ending returns everything after the prefix ("x[ab" gives
        /// "ab"), a missing prefix returns the whole source ("xab"), and adjacent markers give an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData("x[a]y", "a")]
        [InlineData("[a]b", "a")]
        [InlineData("x[]y", "")]
        [InlineData("x[ab", "ab")]
        [InlineData("xab", "xab")]
        public void CutTakesTextBetweenPrefixAndEnding(string source, string expected)
        {
            Assert.Equal(expected, StringUtilities.Cut(source, "[", "]"));
        }
    }

    public class MailTests
    {
        /// <summary>
        /// Both spacings parse to the same name and address, and ToString writes them back without
        /// the space, so formatting does not reproduce the input.
        /// </summary>
        [Theory]
        [InlineData("John <john@example.com>")]
        [InlineData("John<john@example.com>")]
        public void DisplayNameFormGivesAddressAndName(string text)
        {
            EmailAddress address = new EmailAddress(text);
            Assert.Equal("john@example.com", address.Address);
            Assert.Equal("John", address.DisplayName);
            Assert.Equal("John<john@example.com>", address.ToString());
        }

        [Fact]
        public void BareAddressAndValidation()
        {
            Assert.True(EmailAddress.Validate("a-b@mail.example.org"));
            Assert.False(EmailAddress.Validate("a@b"));
            EmailAddress bare = new EmailAddress("john@example.com");
            Assert.Equal("john@example.com", bare.Address);
            Assert.Null(bare.DisplayName);
            // An invalid bracketed part makes ParseEmailAddress return null rather than throw,
            // while the constructor throws ArgumentException for an invalid address.
            Assert.Null(EmailAddress.ParseEmailAddress("John <not an address>"));
            Assert.Throws<ArgumentException>(() => new EmailAddress("nobody", "Nobody"));
        }

        [Fact]
        public void EmailToStringAndSaveAs()
        {
            Email email = new Email();
            email.From = new EmailAddress("me@example.com", "Me");
            email.To.Add(new EmailAddress("a@example.com"));
            email.To.Add(new EmailAddress("b@example.com", "B"));
            email.Body = "body";
            // The sender line comes first, then recipients joined by commas, with a nameless
            // address written as just <address>, then an empty line and the body.
            string expected = "MAIL FROM:Me<me@example.com>\r\nRCPT TO:<a@example.com>,B<b@example.com>\r\n\r\nbody";
            Assert.Equal(expected, email.ToString());

            // The GUID folder and its sub folder do not exist yet, so this passes only if SaveAs
            // creates the missing directories.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "sub", "mail.txt");
            email.SaveAs(file);
            Assert.Equal(expected, File.ReadAllText(file));
            // A longer old file shows that SaveAs truncates instead of leaving trailing old bytes.
            File.WriteAllText(file, new string('x', 500));
            email.SaveAs(file);
            Assert.Equal(expected, File.ReadAllText(file));
            // A folder stands where the file should go: the failure reaches the caller.
            Assert.ThrowsAny<UnauthorizedAccessException>(() => email.SaveAs(Path.GetDirectoryName(file)));
        }
    }
}
