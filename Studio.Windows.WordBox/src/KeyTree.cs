/*
 * Stores a set of string keys as a character trie of KeyTreeNode objects and tells whether a whole
 * word is one of them. Build walks each key one character at a time, creating missing child nodes
 * and marking the final node IsLeaf; case-insensitive builds uppercase keys first. Recognize
 * always uppercases its input before walking the same path. The node-taking constructor wraps an
 * existing subtree, so callers can descend one level at a time.
 */
using System;
using System.Collections.Generic;

namespace Studio.Windows.WordBox
{
    //由KeyTreeNode组成的多叉树，带关键字查找功能
    public class KeyTree<T>
    {
        private KeyTreeNode<T> _Root;
        public KeyTreeNode<T> Root { get { return _Root; } set { _Root = value; } }

        //默认根节点大小写不敏感，能识别包括空字"“的所有词组，如""和"hello"
        public KeyTree()
        {
            _Root = new KeyTreeNode<T>();
            _Root.Data = default(T);
        }

        // 用已有子树节点创建关键码树
        public KeyTree(KeyTreeNode<T> Node)
        {
            // Keeps a reference to the given node, so this tree shares nodes with the tree it came
            // from and changes show in both.
            _Root = Node;
        }

        //默认根节点大小写不敏感
        public KeyTree(Dictionary<string, T> Keys)
        {
            Build(Keys, default(T), false);
        }

        public KeyTree(IList<string> KeysList, bool CaseSensitive)
        {
            Build(KeysList, CaseSensitive);
        }

        public KeyTree(Dictionary<string, T> Keys, T Root, bool CaseSensitive)
        {
            Build(Keys, Root, CaseSensitive);
        }

        //用Keys中的键构造查找树，由CaseSensitive确定是否区分大小写
        public void Build(IDictionary<string, T> Keys, T Root, bool CaseSensitive)
        {
            _Root = new KeyTreeNode<T>();
            _Root.Data = Root;
            foreach (string key in Keys.Keys)
            {
                T data = Keys[key];
                KeyTreeNode<T> node = _Root;
                string modKey = key;
                if (!CaseSensitive) modKey = key.ToUpper();
                for (int i = 0; i < modKey.Length; ++i)
                {
                    char curr = modKey[i];
                    // Keys sharing a prefix reuse nodes: after "HE" and "HELLO", H and E exist
                    // once, and both the E and O nodes become leaves.
                    if (null == node[curr]) node[curr] = new KeyTreeNode<T>();
                    node = node[curr];
                }
                // Only the key's own node takes its data, so a later key sharing a prefix leaves
                // the data of shorter keys alone.
                node.Data = data;
                node.IsLeaf = true;
            }
        }

        // 用Keys中的键构造查找树，由CaseSensitive确定是否区分大小写
        public void Build(IList<string> Keys, bool CaseSensitive)
        {
            _Root = new KeyTreeNode<T>();
            _Root.Data = default(T);
            foreach (string key in Keys)
            {
                T data = default(T);
                KeyTreeNode<T> node = _Root;
                string modKey = key;
                if (!CaseSensitive) modKey = key.ToUpper();
                for (int i = 0; i < modKey.Length; ++i)
                {
                    char curr = modKey[i];
                    if (null == node[curr]) node[curr] = new KeyTreeNode<T>();
                    node = node[curr];
                    // Every node on the path gets default(T), so this overload stores no per-key
                    // data.
                    node.Data = data;
                }
                node.IsLeaf = true;
            }
        }

        // Recognize只查找大写的子节点，自身忽略大小写
        public bool Recognize(string Word, ref T Result)
        {
            KeyTreeNode<T> node = _Root;
            //Exp: Word = "Hello" -> "HELLO"
            Word = Word.ToUpper();
            for (int i = 0; i < Word.Length; ++i)
            {
                // Exp: H -> E -> L -> L -> O
                char curr = Word[i];
                if (null == node[curr]) return false;
                node = node[curr];
            }
            Result = node.Data;
            // A prefix such as "HEL" reaches a node but returns false, though Result is still set
            // to that node's Data; a missing character returns false with Result unchanged.
            return node.IsLeaf;
        }

    }
}
