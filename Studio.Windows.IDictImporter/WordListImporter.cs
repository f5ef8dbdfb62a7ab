/*
 * Reads the whole word list, trims each line and keeps words whose length lies between MinLength
 * and MaxLength inclusive. With NoShortWord, words equal to their own upper case, like NASA, are
 * dropped.
 */
using System.Collections.Generic;
using System.IO;

namespace Studio.Windows.IDictImporter
{
    // Imports the system word list, one word a line.
    public class WordListImporter : IImporter
    {
        private static readonly string WordListFile = "/usr/share/dict/words";

        private float _Progress;

        public IList<string> Import(int MinLength, int MaxLength, bool NoShortWord)
        {
            _Progress = 0;
            string[] lines = File.ReadAllLines(WordListFile);
            IList<string> words = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                string word = lines[i].Trim();
                if (word.Length >= MinLength && word.Length <= MaxLength && !(NoShortWord && word.Equals(word.ToUpper())))
                    words.Add(word);
                _Progress = (float)(i + 1) / lines.Length;
            }
            // For an empty file the loop never runs, so this line is what reports completion.
            _Progress = 1;
            return words;
        }

        public float Progress()
        {
            return _Progress;
        }
    }
}
