/*
 * Exercises the word list class and the key tree: loading, importing, saving and pruning lists,
 * and case-insensitive lookup of words and of words built from a given set of letters. LoadList
 * writes the words to a temp file and loads them with a length range of 1 to 20, and the test
 * fails if Load reports an error, so later tests start from a known list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Studio.Windows.WordBox;
using Xunit;

namespace Studio.Tests
{
    public class WordBoxTests
    {
        static WordGenius LoadList(params string[] words)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, words);
            WordGenius genius = new WordGenius();
            Exception error;
            // Load reports failure through its return value and the out exception rather than by
            // throwing, as the missing-file case at the end shows.
            Assert.True(genius.Load(file, 1, 20, out error));
            Assert.Null(error);
            return genius;
        }

        [Fact]
        public void ImportReadsTheSystemWordList()
        {
            WordGenius genius = new WordGenius();
            // Import reads the machine's word list, so results vary by system; the asserts require
            // Progress to reach 1, lengths to stay within 3 to 5, and no word equal to its own
            // uppercase form.
            genius.Import(3, 5, true);
            Assert.Equal(1f, genius.Progress);
            Assert.NotEmpty(genius.WordList);
            Assert.All(genius.WordList, w => Assert.InRange(w.Length, 3, 5));
            Assert.DoesNotContain(genius.WordList, w => w == w.ToUpper());
            Assert.True(genius.Recognize(genius.WordList[0].ToUpper()));
        }

        [Fact]
        public void RecognizeAndPermutations()
        {
            WordGenius genius = LoadList("eel", "Lee", "eve", "tree", "el");
            Assert.True(genius.Recognize("EEL"));
            Assert.True(genius.Recognize("lee"));
            Assert.False(genius.Recognize("tre"));
            Assert.False(genius.Recognize("bee"));
            // Matches may use fewer letters: "lee" yields EEL, LEE and the shorter EL, all in
            // uppercase, while "ev" finds nothing because "eve" needs a second e.
            IList<string> found = genius.RecognizePermutation("lee");
            Assert.Equal(new[] { "EEL", "EL", "LEE" }, found.OrderBy(w => w).ToArray());
            Assert.Empty(genius.RecognizePermutation("ev"));

            // A key keeps its own data when a longer key that starts with it comes later.
            KeyTree<int> tree = new KeyTree<int>(new Dictionary<string, int> { { "el", 1 }, { "eel", 2 }, { "eels", 3 } });
            // Recognize writes the data stored for the matched key into this variable.
            int data = 0;
            Assert.True(tree.Recognize("EEL", ref data));
            Assert.Equal(2, data);
            Assert.True(tree.Recognize("el", ref data));
            Assert.Equal(1, data);
        }

        [Fact]
        public void SaveLoadAndOptimize()
        {
            WordGenius genius = LoadList("a", "cat", "NASA", "don't", "dog", "horses");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Exception error;
            // The 3 to 5 range drops "a" and "horses", while "NASA" and "don't" keep their casing
            // and apostrophe.
            Assert.True(genius.Save(file, 3, 5, out error));
            Assert.Equal(new[] { "cat", "NASA", "don't", "dog" }, File.ReadAllLines(file));

            // With 2 to 5 and true, "NASA" and "don't" are removed as well, and removed words are
            // no longer recognized.
            genius.Optimize(2, 5, true);
            Assert.Equal(new[] { "cat", "dog" }, genius.WordList.ToArray());
            Assert.False(genius.Recognize("a"));
            Assert.True(genius.Recognize("dog"));

            // Using the saved file as a folder makes Save fail and return the exception through
            // error.
            Assert.False(genius.Save(Path.Combine(file, "x", "y.txt"), 1, 5, out error));
            Assert.NotNull(error);
            Assert.False(genius.Load(file + ".missing", 1, 5, out error));
            Assert.IsType<FileNotFoundException>(error);
        }
    }
}
