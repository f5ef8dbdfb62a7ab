/*
 * Holds a word list and a case-insensitive KeyTree built from it, and finds words that can be
 * spelled from a set of letters. The list comes from a reflection-created importer, from a text
 * file through Load, or from the WordList setter; Import, Load and Optimize rebuild the tree
 * afterwards, setting WordList alone does not. RecognizePermutation walks the tree depth-first,
 * using each input letter at most once per word.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Studio.Windows.IDictImporter;
using Studio.Windows.WordBox.Properties;
using System.IO;

namespace Studio.Windows.WordBox
{
    public class WordGenius
    {
        private static readonly string ImporterAssembly = Settings.Default.ImporterAssembly;

        /// <summary>
        /// The full type name is the assembly name, a dot and the class name, so the importer class
        /// must sit in a namespace named like its assembly.
        /// </summary>
        private static readonly string ImporterClass = ImporterAssembly + @"." + Settings.Default.ImporterClass;

        private KeyTree<int> _WordTree;
        private IImporter _DictImporter;
        private IList<string> _WordList;

        public KeyTree<int> WordTree { get { return _WordTree; } set { _WordTree = value; } }
        public IList<string> WordList { get { return _WordList; } set { _WordList = value; } }

        public WordGenius()
        {
            _WordList = new List<string>();
            _WordTree = new KeyTree<int>();
            _DictImporter = (IImporter)Assembly.Load(ImporterAssembly).CreateInstance(ImporterClass);
        }

        // 读取词典以建立关键码树
        public void Import(int MinLength, int MaxLength, bool NoShortWord)
        {
            _WordList = _DictImporter.Import(MinLength, MaxLength, NoShortWord);
            BuildKeyTree(false);
        }

        // 建立关键码树，由CaseSensitive确定是否区分大小写
        private void BuildKeyTree(bool CaseSensitive)
        {
            _WordTree = new KeyTree<int>(_WordList,  CaseSensitive);
        }

        // 跳进WordTree进行判定
        public bool Recognize(string Word)
        {
            int data = 0;
            return _WordTree.Recognize(Word, ref data);
        }

        // 跳进WordTree进行穷举判定
        public IList<string> RecognizePermutation(string Permutation)
        {
            IList<string> ResultList = new List<string>();
            string Word = string.Empty;
            // Input is uppercased to match the uppercased keys; Word is shared across calls and
            // holds the current path.
            RecognizeRecursion(Permutation.ToUpper(), WordTree, ref ResultList, ref Word);
            return ResultList;
        }

        // 穷举判单
        private void RecognizeRecursion(string Permutation, KeyTree<int> SubTree, ref IList<string> ResultList, ref string Word)
        {
            // Any node ending a key adds the current path, so words of every length are collected,
            // e.g. letters "TAC" yield "AT", "CAT" and "ACT" when those are in the list.
            if (SubTree.Root.IsLeaf) ResultList.Add(Word);
            for (int i = 0; i < Permutation.Length; i++)
            {
                char letter = Permutation[i];
                // Skipping a letter already tried at this position keeps repeated letters, such as
                // the two Ls of "HELLO", from producing the same word twice.
                if (Permutation.Substring(0, i).Contains(letter.ToString())) continue;
                if (null != SubTree.Root[letter])
                {
                    Word += letter.ToString().ToUpper();
                    // The used letter is removed from the remaining pool, and the child subtree is
                    // wrapped without copying.
                    RecognizeRecursion(Permutation.Remove(i, 1), new KeyTree<int>(SubTree.Root[letter]), ref ResultList, ref Word);
                }
            }
            // Each call drops the one letter its caller appended, restoring Word before the caller
            // tries its next letter; the top call starts and ends with Word empty.
            if (Word.Length > 0) Word = Word.Substring(0, Word.Length - 1);
        }

        // 以"\r\n"分隔每条词组写入文件
        // 原版词典文本
        public bool Save(string PathName, int MinLength, int MaxLength, out Exception e)
        {
            StreamWriter writer = null;
            try
            {
                FileStream WriteStream = new FileStream(PathName, FileMode.Create, FileAccess.Write, FileShare.Read);
                // Closing the writer in finally flushes and closes the file; words are written
                // ASCII-encoded, one per line, filtered by length.
                writer = new StreamWriter(WriteStream, Encoding.ASCII);
                foreach (var word in WordList)
                {
                    if (word.Length >= MinLength && word.Length <= MaxLength) writer.WriteLine(word);
                }
                e = null;
                return true;
            }
            catch (Exception exp)
            {
                // Failures are reported through e and a false return rather than thrown.
                e = exp;
                return false;
            }
            finally
            {
                if (null != writer) writer.Close();
            }
        }

        // 从文本文件读取数据
        public bool Load(string PathName, int MinLength, int MaxLength, out Exception e)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(PathName, Encoding.ASCII);
                _WordList = new List<string>();
                while (!reader.EndOfStream)
                {
                    string str = reader.ReadLine();
                    if (str.Length >= MinLength && str.Length <= MaxLength) _WordList.Add(str);
                }
                BuildKeyTree(false);
                e = null;
                return true;
            }
            catch (Exception exp)
            {
                e = exp;
                return false;
            }
            finally
            {
                if (null != reader) reader.Close();
            }
        }

        // 对读入的数据进行优化
        public void Optimize(int MinLength, int MaxLength, bool NoShortWord)
        {
            for (int i = 0; i < _WordList.Count; i++)
            {
                string Word = _WordList[i];
                if (Word.Length < MinLength || Word.Length > MaxLength)
                {
                    // After a removal, i is decremented so the element that shifted into slot i is
                    // checked next.
                    _WordList.Remove(Word);
                    i--;
                    continue;
                }
                string UpperWord = Word.ToUpper();
                // With NoShortWord set, words already entirely uppercase are dropped.
                if (NoShortWord && Word.Equals(UpperWord))
                {
                    _WordList.Remove(Word);
                    i--;
                    continue;
                }
                foreach(char character in UpperWord)
                {                   
                    // Any character outside A to Z after uppercasing, such as a digit, hyphen or
                    // apostrophe, removes the word; break stops at the first one.
                    if (character < 'A' || character > 'Z')
                    {
                        _WordList.Remove(Word);
                        i--;
                        break;
                    }
                }
            }
            BuildKeyTree(false);
        }

        // 导入词典的进度
        public float Progress { get { return _DictImporter.Progress(); } }
    }
}
