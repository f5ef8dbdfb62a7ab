using System;
using Studio.Foundation.Text;
using Studio.Network.Mail;
using Studio.Windows.WordBox;

namespace Studio.Examples
{
    // One short example a library part: Studio.Examples.exe <part> <arguments>
    class Program
    {
        static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "text":    // text <source> <prefix> <ending>
                    Console.WriteLine(StringUtilities.Cut(args[1], args[2], args[3]));
                    return 0;
                case "mail":    // mail <from> <body> <to>...
                    Email email = new Email();
                    email.From = new EmailAddress(args[1]);
                    email.Body = args[2];
                    for (int i = 3; i < args.Length; i++) email.To.Add(new EmailAddress(args[i]));
                    Console.WriteLine("From: address {0}, display name {1}", email.From.Address, email.From.DisplayName);
                    Console.WriteLine(email);
                    return 0;
                case "words":   // words <letters>: the listed words spelled from those letters
                    WordGenius genius = new WordGenius();
                    genius.Import(2, args[1].Length, true);
                    Console.WriteLine(string.Join(" ", genius.RecognizePermutation(args[1])));
                    return 0;
            }
            Console.WriteLine("usage: Studio.Examples.exe text|mail|words ...");
            return 1;
        }
    }
}
